/*
 * Backs the send-email wizard with server calls, each made with the API key read once from user
 * settings when the view model is built. GetCompose loads the compose session. SaveCompose first
 * sorts the selected attachments into template IDs, existing attachment IDs and uploaded URLs,
 * uploading local files as needed, then saves the compose and receives the preview messages.
 * SavePreview and ScheduleSend then refer to that session by its ID.
 */
using System.Linq;
using NorvoNo.BL;
using NorvoNo.Glider;

namespace NorvoNo
{
    public class SendEmailPageViewModel : SendEmailPageViewModelBase
    {
        /// <summary>
        /// Captured at construction, so later changes to the stored key do not reach this instance.
        /// </summary>
        System.Guid apiKey;

        public SendEmailPageViewModel(EmailRecipient emailRecipient = null, params EmailFileAttachment[] initialEmailFileAttachments)
        {
            this.apiKey = AlrivanServices.UserSettings.ApiKey;
            this.DefaultEmailRecipient = emailRecipient;

            InitialFileAttachments = initialEmailFileAttachments.ToList();

            // We made this assignment here so that it will re-render even if user navigates back and then forward to the compose page. 
            SelectedFileAttachments.AddRange(initialEmailFileAttachments);
        }

        public override void GetCompose()
        {
            EmailCompose = API.GetEmailCompose(apiKey);
        }

        public override EmailTemplate GetEmailTemplate(long templateId)
        {
            return NorvoNo.Glider.API.GetEmailTemplate(apiKey, templateId);
        }

        public override void SaveCompose()
        {
            UploadFileAttachments();
            // Attachments must be uploaded first because the save sends the lists built by
            // UploadFileAttachments.
            EmailPreviewMessages = API.SaveEmailCompose(apiKey, EmailCompose);
        }

        public override void SavePreview(EmailPreviewMessage emailPreviewMessage)
        {
            var index = EmailPreviewMessages.IndexOf(emailPreviewMessage);
            // The message's position in EmailPreviewMessages identifies it to the server within
            // the session.
            API.SaveEmailPreviewMessage(apiKey, EmailCompose.EMAIL_COMPOSE_SESSION_ID, index, emailPreviewMessage);
        }

        public override void ScheduleSend()
        {
            API.SaveAndScheduleEmail(apiKey, EmailCompose.EMAIL_COMPOSE_SESSION_ID, EmailSchedule);
        }

        public override System.Collections.Generic.List<EmailRecipient> SearchRecipients(string query, string objectName = null)
        {
            return NorvoNo.Glider.API.GetEmailRecipientsSearch(apiKey, query, objectName, 10);
        }

        void UploadFileAttachments()
        {
            // The lists are rebuilt on every save, so an attachment removed from the selection is
            // not sent again.
            EmailCompose.TEMPLATE_FILE_IDS = new System.Collections.Generic.List<long>();
            EmailCompose.UPLOADED_FILES = new System.Collections.Generic.List<string>();
            EmailCompose.EXISTING_FILES = new System.Collections.Generic.List<long>();

            if (SelectedFileAttachments?.Any() == true)
            {
                foreach (var file in SelectedFileAttachments)
                {
                    // Checks run in order: template file, existing attachment ID, already uploaded
                    // URL, then a local file to upload. A file matching none of these is left out.
                    if (file.IsTemplateFile)
                    {
                        EmailCompose.TEMPLATE_FILE_IDS.Add(file.TemplateFileId.Value);
                    }
                    else if (file.FileAttachmentId != 0)
                    {
                        EmailCompose.EXISTING_FILES.Add(file.FileAttachmentId);
                    }
                    else if (file.IsUploaded)
                    {
                        EmailCompose.UPLOADED_FILES.Add(file.UploadedUrl);
                    }
                    else if (!file.IsUploaded && file.LocalFileExists)
                    {
                        var resultUrl = NorvoNo.Glider.API.UploadEmailFileAttachment(apiKey, file.FileName, file.ContentType, file.FileBytes);
                        // The returned URL is kept on the attachment as well as being added to the
                        // upload list.
                        file.UploadedUrl = resultUrl;
                        EmailCompose.UPLOADED_FILES.Add(resultUrl);
                    }
                }
            }
        }
    }
}
