using NorvoNo.Glider;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    /// <summary>
    /// Compose state for one e-mail: sender and recipient choices, template and attachment picks,
    /// schedule and per-day limits. ProtoMember numbers are the binary wire identity, so existing
    /// numbers must never be renumbered or reused.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class EmailCompose
    {
        /// <summary>
        /// Identifies the compose session this state belongs to.
        /// </summary>
        [ProtoMember(1)]
        public string EMAIL_COMPOSE_SESSION_ID { get; set; }

        /// <summary>
        /// Email address options user can send from when composing new email.
        /// </summary>
        [ProtoMember(2)]
        public List<string> FROM_EMAIL_OPTIONS { get; set; }

        /// <summary>
        /// Email address to send from.
        /// </summary>
        [ProtoMember(3)]
        public string FROM_EMAIL { get; set; }

        /// <summary>
        /// Friendly name/person name to send from.
        /// </summary>
        [ProtoMember(4)]
        public string FROM_NAME { get; set; }

        /// <summary>
        /// List of To email addresses to send to.
        /// </summary>
        [ProtoMember(5)]
        public List<EmailRecipient> TO { get; set; }

        /// <summary>
        /// List of CC email addresses to send copy to.
        /// </summary>
        [ProtoMember(6)]
        public string CC { get; set; }

        /// <summary>
        /// List of BCC email addresses to send return to.
        /// </summary>
        [ProtoMember(7)]
        public string BCC { get; set; }

        /// <summary>
        /// Subject of email to send.
        /// </summary>
        [ProtoMember(8)]
        public string SUBJECT { get; set; }

        /// <summary>
        /// Body of email to send.
        /// </summary>
        [ProtoMember(9)]
        public string BODY { get; set; }

        /// <summary>
        /// Object name to switch back to.
        /// </summary>
        [ProtoMember(10)]
        public string OBJECT_NAME { get; set; }

        /// <summary>
        /// Id of the email template to use.
        /// </summary>
        [ProtoMember(11)]
        public long? TEMPLATE_ID { get; set; }

        /// <summary>
        /// Email template options user has available to pull template from.
        /// </summary>
        [ProtoMember(12)]
        public List<EmailTemplateGroup> EMAIL_TEMPLATE_OPTIONS { get; set; }

        /// <summary>
        /// File attachments of the selected template.
        /// </summary>
        [ProtoMember(13)]
        public List<FileAttachment> TEMPLATE_FILES { get; set; }

        /// <summary>
        /// Id's of attachments to add.
        /// </summary>
        [ProtoMember(14)]
        public List<long> TEMPLATE_FILE_IDS { get; set; }

        /// <summary>
        /// Filenames of attachments to upload.
        /// </summary>
        [ProtoMember(15)]
        public List<string> UPLOADED_FILES { get; set; }

        /// <summary>
        /// Email schedule options that represent frequency to repeat email on.
        /// </summary>
        [ProtoMember(16)]
        public List<KeyValue> EMAIL_SCHEDULE_OPTIONS { get; set; }

        /// <summary>
        /// Email schedule that has been selected to repeat this email.
        /// </summary>
        [ProtoMember(17)]
        public string EMAIL_SCHEDULE { get; set; }

        /// <summary>
        /// Date the email should be sent in UTC format.
        /// </summary>
        [ProtoMember(18)]
        public DateTime? SCHEDULE_DATE_UTC { get; set; }

        /// <summary>
        /// Are you allow to create scheduled emails for this object.
        /// </summary>
        [ProtoMember(19)]
        public bool ALLOW_SCHEDULE_EMAILS { get; set; }

        /// <summary>
        /// Total number of emails remaining for today. -1 == unlimited.
        /// </summary>
        [ProtoMember(20)]
        public int EMAIL_REMAINING_TODAY { get; set; }

        /// <summary>
        /// Max emails allowed per day for current SKU.
        /// </summary>
        [ProtoMember(21)]
        public int EMAIL_LIMIT_PER_DAY { get; set; }

        /// <summary>
        /// Maximum number of recipients allowed in to, cc, bcc.
        /// </summary>
        [ProtoMember(22)]
        public int MAX_RECIPIENTS_ALLOWED { get; set; }

        /// <summary>
        /// Maximum number of chars allowed for a given attachment filename.
        /// </summary>
        [ProtoMember(23)]
        public int MAX_EMAIL_ATTACHMENT_FILENAME_LENGTH { get; set; }

        /// <summary>
        /// Attachments added to email can be no larger than COLLECTIVE_ATTACHMENT_SIZE_LIMIT_MB.
        /// </summary>
        [ProtoMember(24)]
        public int COLLECTIVE_ATTACHMENT_SIZE_LIMIT_MB { get; set; }

        /// <summary>
        /// Advanced menu items available for email compose rich text body form.
        /// </summary>
        [ProtoMember(25)]
        public List<RichTextAdvancedMenuItem> ADVANCED_MENU_ITEMS { get; set; }

        /// <summary>
        /// Attachment ids to existing files that are uploaded and already exist on record.
        /// </summary>
        [ProtoMember(26)]
        public List<long> EXISTING_FILES { get; set; }
    }

}
