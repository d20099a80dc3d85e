/*
 * Plain comment payload for a ticket: HTML body, public flag, optional author contact, a ticket
 * status text and file attachments, carried through protobuf-net under tags 1 to 5. It has no key,
 * endpoint or base class of its own.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    #region TicketComment

    [Serializable]
    [ProtoContract]
    public class TicketComment
    {
        [ProtoMember(1)]
        public bool PUBLIC_COMMENT
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public string BODY_HTML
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
        public string TICKET_STATUS
        {
            get;
            set;
        }

        [ProtoMember(5)]
        public List<FileAttachment> FILE_ATTACHMENTS
        {
            get;
            set;
        }
    }
    #endregion
}
