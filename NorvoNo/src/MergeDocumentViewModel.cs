/*
 * Carries the choices for generating a merge document for one record. Create sets the object type,
 * the record id and whether to navigate to the attachment on success, and the template selection
 * is filled in afterwards.
 */
namespace NorvoNo
{
    public class MergeDocumentViewModel
    {
        public FullObjectType FullObjectType { get; set; }

        public long EntityId { get; set; }

        public long SelectedTemplateId { get; set; }
        public long? SelectedLookupTemplateId { get; set; }
        public string SelectedTemplateText { get; set; }
        public bool SelectedIsLookupTemplate { get; set; }

        public bool NavigateToAttachmentOnSuccess { get; set; }

        public static MergeDocumentViewModel Create(FullObjectType fot, long recordId, bool navigateToAttachmentOnSuccess = true)
        {
            return new MergeDocumentViewModel { FullObjectType = fot, EntityId = recordId, NavigateToAttachmentOnSuccess = navigateToAttachmentOnSuccess };
        }

        /// <summary>
        /// Only the template id, lookup template id and lookup flag go into the request object; the
        /// record id, type and template text stay on this model.
        /// </summary>
        public BL.GenerateMergeDocument CreateObject()
        {
            return new BL.GenerateMergeDocument
            {
                DOCUMENT_TEMPLATE_ID = SelectedTemplateId,
                DOCUMENT_LOOKUP_TEMPLATE_ID = SelectedLookupTemplateId,
                IS_LOOKUP = SelectedIsLookupTemplate
            };
        }
    }
}
