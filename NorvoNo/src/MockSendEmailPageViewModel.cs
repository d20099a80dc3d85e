/*
 * Builds fixed sample data for the email send flow in place of real service calls. GetCompose
 * fills EmailCompose with limits, two sender addresses and two template groups. GetEmailTemplate
 * searches those groups. SaveCompose checks the subject and turns the compose into one preview
 * message per Contact recipient. SearchRecipients filters a static recipient list. GetCompose must
 * run before GetEmailTemplate or SaveCompose can find data. GetCompose, SaveCompose and
 * ScheduleSend each block the calling thread for about one second.
 */
using NorvoNo;
using NorvoNo.BL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace NorvoNo
{
    public class MockSendEmailPageViewModel : SendEmailPageViewModelBase
    {
        /// <summary>
        /// Delay in milliseconds for GetCompose, SaveCompose and ScheduleSend; each waits on it
        /// synchronously, so a call from the UI thread freezes that thread for this long.
        /// </summary>
        private const int DEFAULT_DELAY_MS = 1000;

        /// <summary>
        /// Replaces EmailCompose wholesale with a new session id on every call, so any subject,
        /// body or recipients set on the previous instance are lost.
        /// </summary>
        public override void GetCompose()
        {
            Task.Delay(DEFAULT_DELAY_MS).Wait();

            this.EmailCompose = new EmailCompose
            {
                EMAIL_COMPOSE_SESSION_ID = Guid.NewGuid().ToString(),
                ALLOW_SCHEDULE_EMAILS = true,
                EMAIL_LIMIT_PER_DAY = 50,
                EMAIL_REMAINING_TODAY = 50,
                COLLECTIVE_ATTACHMENT_SIZE_LIMIT_MB = 20,
                MAX_RECIPIENTS_ALLOWED = 20,
                FROM_EMAIL_OPTIONS = new List<string> { "sender1@mail.example", "sender2@mail.example" },
                EMAIL_TEMPLATE_OPTIONS = new List<EmailTemplateGroup>
                {
                    new EmailTemplateGroup
                    {
                        GROUP_NAME = "Contact Group A",
                        OBJECT_NAME = "Contact",
                        ITEMS = new List<EmailTemplate>
                        {
                            new EmailTemplate
                            {
                                TEMPLATE_ID = 1,
                                NAME = "First Contact",
                                TEMPLATE_SUBJECT = "First Contact",
                                TEMPLATE_BODY = "Template Body text here"
                            },
                            new EmailTemplate
                            {
                                TEMPLATE_ID = 2,
                                NAME = "Template with Files",
                                TEMPLATE_SUBJECT = "Template with Files",
                                TEMPLATE_BODY = "Template Body text here. This email includes attachments.",
                                TEMPLATE_FILE_ATTACHMENTS = new List<EmailTemplateFileAttachment>
                                {
                                    new EmailTemplateFileAttachment
                                    {
                                        // The three attachments of this template add up to 900000
                                        // in FILE_SIZE units.
                                        FILE_ID = 1,
                                        CONTENT_TYPE = "application/pdf",
                                        FILE_NAME = "Template_File_1.pdf",
                                        FILE_SIZE = 200000,
                                    },
                                    new EmailTemplateFileAttachment
                                    {
                                        FILE_ID = 2,
                                        CONTENT_TYPE = "application/pdf",
                                        FILE_NAME = "Template_File_2.pdf",
                                        FILE_SIZE = 300000,
                                    },
                                    new EmailTemplateFileAttachment
                                    {
                                        FILE_ID = 3,
                                        CONTENT_TYPE = "application/pdf",
                                        FILE_NAME = "Template_File_with_super_super_duper_duper_loooong_name.pdf",
                                        FILE_SIZE = 400000,
                                    }
                                },
                            }
                        }
                    },
                    new EmailTemplateGroup
                    {
                        GROUP_NAME = "Lead Group A",
                        OBJECT_NAME = "Lead",
                        ITEMS = new List<EmailTemplate>
                        {
                            new EmailTemplate
                            {
                                // Template ids repeat across groups: this Lead template shares id
                                // 2 with "Template with Files", so GetEmailTemplate(2) returns the
                                // Contact group's entry, because that group comes first.
                                TEMPLATE_ID = 2,
                                NAME = "First Contact - Lead",
                                TEMPLATE_SUBJECT = "First Contact - Lead",
                                TEMPLATE_BODY = "Template Body text here"
                            }
                        }
                    },
                },
            };
        }

        /// <summary>
        /// Flattens every group's ITEMS in list order and returns the first template with the given
        /// id, or null when EmailCompose or its template options are null or no id matches.
        /// </summary>
        public override EmailTemplate GetEmailTemplate(long templateId)
        {
            return this.EmailCompose?.EMAIL_TEMPLATE_OPTIONS?.SelectMany(x => x.ITEMS)?.FirstOrDefault(x => x.TEMPLATE_ID == templateId);
        }

        public override void SaveCompose()
        {
            // Validation runs after the delay, so a missing subject still costs the full wait
            // before the exception reaches the caller.
            Task.Delay(DEFAULT_DELAY_MS).Wait();
            this.ValidateSaveCompose();

            // Overwrites any recipients already on the compose with the Contact entries of
            // MockRecipients (three of them); the Lead entries are left out.
            this.EmailCompose.TO = MockRecipients.Where(x => x.OBJECT_NAME == "Contact").ToList();

            // A new list is built on every save, so previews edited after an earlier save are
            // replaced.
            EmailPreviewMessages = new List<EmailPreviewMessage>();
            if (this.EmailCompose?.TO?.Any() == true)
            {
                foreach (var to in this.EmailCompose.TO)
                {
                    // One preview per recipient, each given the same CC and BCC instances and the
                    // same SUBJECT and BODY, so three Contacts give three previews that differ
                    // only in TO.
                    this.EmailPreviewMessages.Add(new EmailPreviewMessage
                    {
                        TO = to,
                        CC = this.EmailCompose.CC,
                        BCC = this.EmailCompose.BCC,
                        SUBJECT = this.EmailCompose.SUBJECT,
                        BODY = this.EmailCompose.BODY,
                    });
                }

            }
        }

        /// <summary>
        /// Only a null subject fails; an empty string passes. A null EmailCompose also yields null
        /// here and throws the same "Subject Required" error on the SUBJECT field.
        /// </summary>
        private void ValidateSaveCompose()
        {
            if (this.EmailCompose?.SUBJECT == null)
            {
                throw new SAL.ValidationException(new List<ValidationResult>
                {
                    new ValidationResult { FIELD_NAME = "SUBJECT", MESSAGE = "Subject Required" }
                });
            }
        }

        /// <summary>
        /// Does nothing, so edits made on a preview stay only on the EmailPreviewMessage object.
        /// </summary>
        public override void SavePreview(EmailPreviewMessage emailPreviewMessage)
        {
        }

        /// <summary>
        /// Only waits; no state changes.
        /// </summary>
        public override void ScheduleSend()
        {
            Task.Delay(DEFAULT_DELAY_MS).Wait();
        }

        public override List<EmailRecipient> SearchRecipients(string query, string objectName = null)
        {
            // Case-insensitive substring match on EMAIL only, so an empty query matches every
            // entry. A null objectName keeps both Contact and Lead entries; otherwise only that
            // type is kept, e.g. query "lead" with objectName "contact" returns nothing.
            return MockRecipients.Where(x => x.EMAIL.Contains(query, StringComparison.OrdinalIgnoreCase)
                && (objectName == null || x.OBJECT_NAME.Equals(objectName, StringComparison.OrdinalIgnoreCase))).ToList();
        }

        /// <summary>
        /// Static, so shared by every instance. IDs restart at 1 for each object type, so ID alone
        /// does not separate a Contact from a Lead. OBJECT_NAME holds the enum member name that
        /// SaveCompose compares with "Contact".
        /// </summary>
        private static List<EmailRecipient> MockRecipients = new List<EmailRecipient>
        {
            new EmailRecipient { ID = 1, OBJECT_NAME = Reference.ObjectType.Contact.ToString(), DISPLAY_NAME = "Contact <contact1@example.com>", EMAIL = "recipient1@example.com" },
            new EmailRecipient { ID = 2, OBJECT_NAME = Reference.ObjectType.Contact.ToString(), DISPLAY_NAME = "Contact 2 <contact2@example.com>", EMAIL = "contact2@example.com" },
            new EmailRecipient { ID = 3, OBJECT_NAME = Reference.ObjectType.Contact.ToString(), DISPLAY_NAME = "Contact 3 <contact3@example.com>", EMAIL = "contact3@example.com" },
            new EmailRecipient { ID = 1, OBJECT_NAME = Reference.ObjectType.Lead.ToString(), DISPLAY_NAME = "Lead 1 <lead1@example.com>", EMAIL = "lead1@example.com" },
            new EmailRecipient { ID = 2, OBJECT_NAME = Reference.ObjectType.Lead.ToString(), DISPLAY_NAME = "Lead 2 <lead2@example.com>", EMAIL = "lead2@example.com" },
            new EmailRecipient { ID = 3, OBJECT_NAME = Reference.ObjectType.Lead.ToString(), DISPLAY_NAME = "Lead 3 <lead3@example.com>", EMAIL = "lead3@example.com" },
        };
    }
}
