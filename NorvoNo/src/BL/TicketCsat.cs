/*
 * Satisfaction feedback shown on a ticket detail: the requester's comment, contact id, name and
 * avatar, a badge colour and value, and the creation time. Unlike AUTHOR_CONTACT_ID on comments,
 * REQUESTER_CONTACT_ID is not nullable, so an unset requester reads as 0.
 */
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class TicketCsat
    {
        [ProtoMember(1)]
        public string COMMENT
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public long REQUESTER_CONTACT_ID
        {
            get;
            set;
        }

        [ProtoMember(3)]
        public string REQUESTER_CONTACT_NAME
        {
            get;
            set;
        }

        [ProtoMember(4)]
        public string REQUESTER_CONTACT_AVATAR_URL
        {
            get;
            set;
        }

        [ProtoMember(5)]
        public string BADGE_COLOR
        {
            get;
            set;
        }

        [ProtoMember(6)]
        public string BADGE_VALUE
        {
            get;
            set;
        }

        [ProtoMember(7)]
        public DateTime DATE_CREATED_UTC
        {
            get;
            set;
        }
    }
}
