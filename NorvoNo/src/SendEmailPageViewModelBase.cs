/*
 * Holds the compose-screen state shared by subclasses: compose data, default recipient, preview
 * messages, schedule and file attachments. Loading, saving, template lookup, scheduling and
 * recipient search are left abstract. The template property ties the two attachment lists
 * together: selecting a different template rebuilds SelectedFileAttachments from
 * InitialFileAttachments plus the template's own files.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;

namespace NorvoNo
{
    public abstract class SendEmailPageViewModelBase : ISelectedFileAttachmentsViewModel<EmailFileAttachment>
    {
        #region Abstract Methods

        public abstract void GetCompose();
        public abstract void SaveCompose();
        public abstract void SavePreview(EmailPreviewMessage emailPreviewMessage);
        public abstract EmailTemplate GetEmailTemplate(long templateId);
        public abstract void ScheduleSend();
        public abstract List<EmailRecipient> SearchRecipients(string query, string objectName = null);

        #endregion

        #region Public Properties

        /// <summary>
        /// Pairs each from-address with itself as both key and display text. It yields null when
        /// EmailCompose or its options are null, and builds a new list on each read.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> FromEmailOptions =>
            EmailCompose?.FROM_EMAIL_OPTIONS?.Select(x => new KeyValuePair<string, string>(x, x))?.ToList();

        public EmailCompose EmailCompose { get; protected set; }

        public EmailRecipient DefaultEmailRecipient { get; protected set; }

        public bool HasDefaultEmailRecipient => DefaultEmailRecipient != null;

        public List<EmailPreviewMessage> EmailPreviewMessages { get; protected set; }

        public EmailTemplate SelectedEmailTemplate
        {
            get => selectedEmailTemplate;
            set
            {
                // Templates are compared by TEMPLATE_ID only. A different instance with the same
                // id is ignored and the old instance stays; null to null does nothing.
                if (value?.TEMPLATE_ID != selectedEmailTemplate?.TEMPLATE_ID)
                {
                    selectedEmailTemplate = value;
                    // Switching templates drops every earlier selection, and a template with no
                    // attachments leaves only a copy of
                    // InitialFileAttachments.
                    SelectedFileAttachments = new List<EmailFileAttachment>(InitialFileAttachments);
                    if (selectedEmailTemplate?.TEMPLATE_FILE_ATTACHMENTS?.Any() == true)
                    {
                        // Template files are appended after the initial ones as new
                        // EmailFileAttachment wrappers. For example, initial [A] and a template
                        // with files X and Y give [A, X, Y].
                        SelectedFileAttachments = InitialFileAttachments.Concat(selectedEmailTemplate.TEMPLATE_FILE_ATTACHMENTS.Select(x => new EmailFileAttachment(x))).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Keys are fixed object names, and values are localized once when the view model is
        /// created.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> TemplateTypeOptions = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("Contact", ResourceName.Name_ContactObject.ToLocalized()),
            new KeyValuePair<string, string>("Lead", ResourceName.Name_LeadObject.ToLocalized()),
        };

        public IEnumerable<KeyValuePair<EmailScheduleType, string>> EmailScheduleTypeOptions = new List<KeyValuePair<EmailScheduleType, string>>
        {
            new KeyValuePair<EmailScheduleType, string>(EmailScheduleType.None, ResourceName.Label_EmailSendSchedule_None.ToLocalized()),
            new KeyValuePair<EmailScheduleType, string>(EmailScheduleType.Delay, ResourceName.Label_EmailSendSchedule_Delay.ToLocalized()),
            new KeyValuePair<EmailScheduleType, string>(EmailScheduleType.Specific, ResourceName.Label_EmailSendSchedule_Specific.ToLocalized())
        };

        public EmailSchedule EmailSchedule { get; protected set; } = new EmailSchedule();

        /// <summary>
        /// Starts empty and independent of InitialFileAttachments; it takes the initial files only
        /// once a different template is selected.
        /// </summary>
        public List<EmailFileAttachment> SelectedFileAttachments { get; protected set; } = new List<EmailFileAttachment>();

        public List<EmailFileAttachment> InitialFileAttachments { get; protected set; } = new List<EmailFileAttachment>();

        #endregion

        #region Instance Variables

        EmailTemplate selectedEmailTemplate;

        #endregion
    }
}
