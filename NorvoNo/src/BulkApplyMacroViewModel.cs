using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.SAL;
using Newtonsoft.Json;

namespace NorvoNo
{
    /// <summary>
    /// One macro applied to every ticket in Ids: the page fills subject, status, comment and
    /// attachments from the chosen macro and the user may change them before Save sends them as
    /// fields named after MacroFields.
    /// </summary>
    public class BulkApplyMacroViewModel
    {
        public IEnumerable<long> Ids { get; set; }
        public FullObjectType FullObjectType { get; set; }
        public string Title => ResourceName.ApplyMacro.ToLocalized();
        public bool Loaded { get; private set; }
        public List<DropdownOption> StatusOptions { get; private set; } = new List<DropdownOption>();

        public long? MacroId { get; set; }
        public string Subject { get; set; }
        public string StatusId { get; set; }
        public string CommentBody { get; set; }
        public ReplyViewModel Reply { get; } = new ReplyViewModel();

        public static BulkApplyMacroViewModel Create(FullObjectType fullObjectType, List<long> ids)
        {
            return new BulkApplyMacroViewModel() { FullObjectType = fullObjectType, Ids = ids };
        }

        /// <summary>
        /// Loads the status options; a failed request throws, and Loaded stays false.
        /// </summary>
        public void Load()
        {
            var bulkApplyMacro = Glider.API.GetBulkApplyMacro(AlrivanServices.UserSettings.ApiKey, FullObjectType);
            StatusOptions = bulkApplyMacro?.TICKET_STATUS_OPTIONS ?? new List<DropdownOption>();
            Loaded = true;
        }

        public MacroFields GetMacroFields(long macroId)
        {
            return Glider.API.GetMacroFields(AlrivanServices.UserSettings.ApiKey, macroId);
        }

        /// <summary>
        /// Uploads new attachments first so the comment can refer to them. Without a chosen macro
        /// a validation error is raised instead of calling the API.
        /// </summary>
        public RequestResult Save()
        {
            if (MacroId == null)
            {
                throw new ValidationException(new List<ValidationResult> { new ValidationResult { MESSAGE = ResourceName.BulkApplyMacroChooseMacro.ToLocalized() } });
            }

            Reply.HtmlBody = CommentBody;
            var fileAttachments = Reply.UploadFileAttachments();
            var editFields = new List<EditField>
            {
                ModifiedRenderItemsTracker.CreateLookupFieldEditField("MACRO_ID", MacroId),
                new EditField { FIELD_ID = "SUBJECT", STRING_VALUE = Subject },
                new EditField { FIELD_ID = "STATUS", STRING_VALUE = StatusId },
                new EditField { FIELD_ID = Reply.PublicComment ? "PUBLIC_COMMENT" : "PRIVATE_COMMENT", STRING_VALUE = Reply.HtmlBody },
            };
            if (fileAttachments.Any())
            {
                editFields.Add(new EditField { FIELD_ID = "FILE_ATTACHMENTS", JSON_VALUE = JsonConvert.SerializeObject(fileAttachments) });
            }

            return Glider.API.SaveBulkApplyMacro(AlrivanServices.UserSettings.ApiKey, FullObjectType, Ids, editFields);
        }
    }
}
