/*
 * Carries the settings for opening an edit screen: what to edit, whether to show its details
 * afterwards, an optional parent/child link, and data already loaded for the screen to reuse.
 */
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.ViewModels;

namespace NorvoNo.Presentation
{
    public class NavigateToEditOptions
    {
        public RelatedObject NavigateToObject { get; set; }
        public bool NavigateToDetailsWhenDone { get; set; }
        public RelatedObject LinkParentObject { get; set; }
        public RelatedObject LinkChildObject { get; set; }
        /// <summary>
        /// True only when both ends of the link are set and IsParentEmailOrNoteLinkedToChildTask
        /// holds for the parent's type against the child's type.
        /// </summary>
        public bool IsLinkedEmailOrNote => LinkParentObject != null && LinkChildObject != null && LinkParentObject.ObjectType.IsParentEmailOrNoteLinkedToChildTask(LinkChildObject.ObjectType);
        public BaseViewModel PreloadedViewModel { get; set; }
        public List<EntityField> PreloadedFields { get; set; }
        public bool IsClone { get; set; }
        public ReloadOptions ReloadOptions { get; set; }
        public List<FileAttachment> FileAttachments { get; set; }
        public List<ValidationResult> PreloadedValidationResults { get; set; }
    }
}
