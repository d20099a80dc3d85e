/*
 * Protobuf row for a ticket in a related list, with its id and number, subject, status, UTC
 * creation time, edit and delete flags and a separate link id.
 */
namespace NorvoNo.BL
{
    using System;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class RelatedTicket : RelatedItem
    {
        [ProtoMember(1)]
        public long TICKET_ID { get; set; }

        [ProtoMember(2)]
        public long TICKET_NUMBER { get; set; }

        [ProtoMember(3)]
        public string SUBJECT { get; set; }

        [ProtoMember(4)]
        public string STATUS { get; set; }

        [ProtoMember(5)]
        public DateTime DATE_CREATED_UTC { get; set; }

        [ProtoMember(6)]
        public bool CAN_EDIT { get; set; }

        [ProtoMember(7)]
        public bool CAN_DELETE { get; set; }

        [ProtoMember(8)]
        public long LINK_ID { get; set; }
    }
}
