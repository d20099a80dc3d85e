/*
 * Aggregate view of one ticket for its detail screen: header info; priority, contact, status, type
 * and tags as EntityRenderItem values; comments as TicketCommentDetail items; creation time; and
 * optional satisfaction data in TicketCsat.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class TicketDetail
    {
        [ProtoMember(1)]
        public long RECORD_ID
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public DetailHeaderInfo HEADER_INFO
        {
            get;
            set;
        }

        [ProtoMember(3)]
        public EntityRenderItem PRIORITY
        {
            get;
            set;
        }

        [ProtoMember(4)]
        public EntityRenderItem CONTACT
        {
            get;
            set;
        }

        [ProtoMember(5)]
        public EntityRenderItem TICKET_STATUS
        {
            get;
            set;
        }

        [ProtoMember(6)]
        public EntityRenderItem TICKET_TYPE
        {
            get;
            set;
        }

        [ProtoMember(7)]
        public EntityRenderItem TAGS
        {
            get;
            set;
        }

        /// <summary>
        /// Held separately from TICKET_COMMENTS, so it need not equal that list's Count; nothing in
        /// this class ties the two together.
        /// </summary>
        [ProtoMember(8)]
        public int TICKET_COMMENT_TOTAL_COUNT
        {
            get;
            set;
        }

        [ProtoMember(9)]
        public List<TicketCommentDetail> TICKET_COMMENTS
        {
            get;
            set;
        }

        [ProtoMember(10)]
        public DateTime DATE_CREATED_UTC
        {
            get;
            set;
        }

        [ProtoMember(11)]
        public TicketCsat TICKET_CSAT
        {
            get;
            set;
        }
    }
}
