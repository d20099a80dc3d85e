/*
 * Holds the state of a ticket reply: its HTML body, whether it is public, and the file attachments
 * picked for it. ToggleReplyMode and SetIsPublicComment change the public flag and announce
 * ReplyMode and PublicComment, whose localized texts follow that flag. UploadFileAttachments
 * uploads the attachments not yet uploaded and adds those already uploaded. It then rewrites
 * HtmlBody to match before returning the combined list.
 */
using NorvoNo.BL;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NorvoNo
{
    public class ReplyViewModel : INotifyPropertyChanged, ISelectedFileAttachmentsViewModel<TempFileAttachment>
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void ToggleReplyMode()
        {
            PublicComment = !PublicComment;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ReplyMode)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PublicComment)));
        }
        /// <summary>
        /// Public replies show the reply-to-and-reply-all label, and private ones the reply-to
        /// label.
        /// </summary>
        private ResourceName replyMode => PublicComment ? ResourceName.reply_to_and_reply_all : ResourceName.reply_to;

        public string ReplyMode => replyMode.ToLocalized();
        public string HtmlBody { get; set; }

        public string Placeholder => PublicComment ? ResourceName.reply_public_reply_title.ToLocalized() : ResourceName.reply_private_reply_title.ToLocalized();

        /// <summary>
        /// Setting this property directly raises no change event; the two methods above do.
        /// </summary>
        public bool PublicComment { get; set; } = true;

        public void SetIsPublicComment(bool value)
        {
            this.PublicComment = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ReplyMode)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PublicComment)));
        }

        public List<TempFileAttachment> SelectedFileAttachments { get; set; } = new List<TempFileAttachment>();

        /// <summary>
        /// New uploads come first in the result, followed by earlier uploads rebuilt from their
        /// stored id, name, content type, storage key and URL. For example, two new files and one
        /// earlier upload give three attachments in that order. When there are none, HtmlBody is
        /// left untouched and an empty list is returned.
        /// </summary>
        public List<FileAttachment> UploadFileAttachments()
        {
            List<FileAttachment> fileAttachments = new List<FileAttachment>();

            List<TempFileAttachment> fileAttachmentsToUpload = SelectedFileAttachments?.Where(x => !x.IsUploaded).ToList();
            List<TempFileAttachment> uploadedFileAttachments = SelectedFileAttachments?.Where(x => x.IsUploaded).ToList();

            if (fileAttachmentsToUpload != null && fileAttachmentsToUpload.Any())
                fileAttachments = Glider.API.UploadTicketCommentsFileAttachments(AlrivanServices.UserSettings.ApiKey, fileAttachmentsToUpload);

            if (uploadedFileAttachments != null && uploadedFileAttachments.Any())
            {
                fileAttachments.AddRange(uploadedFileAttachments.Select(x => new FileAttachment
                {
                    FILE_ID = x.FileAttachmentId,
                    FILE_NAME = x.FileName,
                    CONTENT_TYPE = x.ContentType,
                    S3_URL = new S3Url { KEY = x.UploadedUrlKey, PRESIGNED_URL = x.UploadedUrl }
                }));
            }

            if (fileAttachments.Any())
                HtmlBody = FileAttachmentHelper.SyncFileAttachments(fileAttachments, HtmlBody);

            return fileAttachments.ToList();
        }
    }
}
