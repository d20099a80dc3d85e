/*
 * Carries the settings for editing one object. The constructor takes the required full object type
 * and id; preloaded fields, the clone flag, link and reload options, file attachments and
 * preloaded validation results are optional and set later.
 */
using NorvoNo.BL;
using System.Collections.Generic;

namespace NorvoNo
{
    public class EditOptions
    {
        public EditOptions(FullObjectType fullObjectType, long objectId)
        {
            this.FullObjectType = fullObjectType;
            this.ObjectId = objectId;
        }

        public FullObjectType FullObjectType { get; set; }
        public long ObjectId { get; set; }
        public List<EntityField> PreloadedFields { get; set; }

        public bool IsClone { get; set; }
        public LinkOptions LinkOptions { get; set; }
        public ReloadOptions ReloadOptions { get; set; }
        public List<FileAttachment> FileAttachments { get; set; }
        
        /// <summary>
        /// Defaults to false, so callers must opt in to navigating to details when done.
        /// </summary>
        public bool NavigateToDetailsWhenDone { get; set; } = false;

        public List<ValidationResult> PreloadedValidationResults { get; set; }
    }
}
