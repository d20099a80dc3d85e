/*
 * Ticket attachment picker that creates TempFileAttachment items, rejects files above a fixed byte
 * limit and exposes the view model's current selection.
 */
using System.Collections.Generic;

using Xamarin.Forms;

namespace NorvoNo
{
    public class TicketFileAttachmentView : TempFileAttachmentView<TempFileAttachment>
    {
        public TicketFileAttachmentView(ISelectedFileAttachmentsViewModel<TempFileAttachment> viewModel, bool isEditMode) : base(viewModel, isEditMode)
        {

        }

        protected override TempFileAttachment CreateTempFileAttachment(string fileName, string contentType, byte[] fileBytes)
        {
            return new TempFileAttachment(fileName, contentType, fileBytes);
        }

        /// <summary>
        /// 20971520 is 20 × 1024 × 1024, and it is compared directly against file sizes in bytes.
        /// </summary>
        long fileAttachmentsLimitMb = 20971520L; // 20 MB in bytes

        protected override bool ExceedsAttachmentTotalSizeLimit(long newFileSize)
        {
            // Only a size strictly greater than the limit is rejected, so a file of exactly
            // 20971520 bytes passes.
            return newFileSize > fileAttachmentsLimitMb;
        }

        protected override string ExceedsLimitMessage
        {
            get
            {
                // The limit is passed into the localized format string as its raw byte count.
                return string.Format("label_total_attachment_limit_exceeded_message".ToLocalized(), fileAttachmentsLimitMb);
            }
        }

        public List<TempFileAttachment> SelectedFileAttachments {
            get {
                return viewModel.SelectedFileAttachments;
            }
        }
    }
}
