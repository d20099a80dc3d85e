/*
 * Display-ready ticket comment: besides the body and public flag it carries resolved author data
 * (name, avatar URL, whether an agent wrote it), the channel icon name and title, attachments and
 * any bounce-back messages. TicketDetail holds a list of these.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class TicketCommentDetail
    {
        [ProtoMember(1)]
        public long RECORD_ID
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public DateTime DATE_CREATED_UTC
        {
            get;
            set;
        }

        [ProtoMember(3)]
        public long? AUTHOR_CONTACT_ID
        {
            get;
            set;
        }

        [ProtoMember(4)]
        public string AUTHOR_CONTACT_NAME
        {
            get;
            set;
        }

        [ProtoMember(5)]
        public string AUTHOR_AVATAR_URL
        {
            get;
            set;
        }

        [ProtoMember(6)]
        public bool AUTHOR_IS_AGENT
        {
            get;
            set;
        }

        [ProtoMember(7)]
        public string BODY_HTML
        {
            get;
            set;
        }

        [ProtoMember(8)]
        public bool PUBLIC_COMMENT
        {
            get;
            set;
        }

        [ProtoMember(9)]
        public string CHANNEL_ICON_NAME
        {
            get;
            set;
        }

        [ProtoMember(10)]
        public string CHANNEL_ICON_TITLE
        {
            get;
            set;
        }

        /// <summary>
        /// Uses RelatedFileAttachment, unlike TicketComment.FILE_ATTACHMENTS, which uses
        /// FileAttachment, so the two lists cannot be assigned to each other.
        /// </summary>
        [ProtoMember(11)]
        public List<RelatedFileAttachment> FILE_ATTACHMENTS
        {
            get;
            set;
        }

        [ProtoMember(12)]
        public List<string> BOUNCE_BACK_MESSAGES
        {
            get;
            set;
        }
    }
}
