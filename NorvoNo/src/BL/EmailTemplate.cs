using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    /// <summary>
    /// Selectable template that supplies a subject, body and default attachments.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class EmailTemplate
    {
        /// <summary>
        /// Get or set the id of the template.
        /// </summary>
        [ProtoMember(1)]
        public long TEMPLATE_ID { get; set; }

        /// <summary>
        /// Get or set the name of the template.
        /// </summary>
        [ProtoMember(2)]
        public string NAME { get; set; }

        /// <summary>
        /// Get or set the subject of the template.
        /// </summary>
        [ProtoMember(3)]
        public string TEMPLATE_SUBJECT { get; set; }

        /// <summary>
        /// Get or set the body of the template.
        /// </summary>
        [ProtoMember(4)]
        public string TEMPLATE_BODY { get; set; }

        /// <summary>
        /// Get or set the file attachments of the email template.
        /// </summary>
        [ProtoMember(5)]
        public List<EmailTemplateFileAttachment> TEMPLATE_FILE_ATTACHMENTS { get; set; }

        /// <summary>
        /// The name is the display text in pickers and may be null.
        /// </summary>
        public override string ToString()
        {
            return NAME;
        }
    }
}
