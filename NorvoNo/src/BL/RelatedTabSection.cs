/*
 * One section of a related tab, exposed through ITabSection. Besides header data (render id,
 * label, record type, add permission, lookup details and total count) it has one list per kind of
 * related item: links, notes, comments, attachments, opportunity and quote line items, lookups,
 * stage history and durations, audit logs and tickets. None of the lists is initialised, and
 * protobuf writes nothing for a null list, so after deserialising, any list that was never filled
 * comes back null rather than empty.
 */
namespace NorvoNo.BL
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class RelatedTabSection : ITabSection
    {
        [ProtoMember(1)]
        public string SECTION_RENDER_ID { get; set; }

        [ProtoMember(2)]
        public string SECTION_LABEL { get; set; }

        [ProtoMember(3)]
        public string RECORD_TYPE { get; set; }

        [ProtoMember(4)]
        public bool CAN_ADD { get; set; }

        [ProtoMember(5)]
        public bool IS_LOOKUP_RELATIONSHIP { get; set; }

        [ProtoMember(6)]
        public string LOOKUP_FIELD_NAME { get; set; }

        [ProtoMember(7)]
        public int TOTAL_COUNT { get; set; }

        /// <summary>
        /// CONTACTS through LEADS all hold RelatedLink, so only the property a link sits in tells
        /// which kind of record it points to.
        /// </summary>
        [ProtoMember(8)]
        public List<RelatedLink> CONTACTS { get; set; }

        [ProtoMember(9)]
        public List<RelatedLink> ORGANISATIONS { get; set; }

        [ProtoMember(10)]
        public List<RelatedLink> OPPORTUNITIES { get; set; }

        [ProtoMember(11)]
        public List<RelatedLink> PROJECTS { get; set; }

        [ProtoMember(12)]
        public List<RelatedLink> LEADS { get; set; }

        [ProtoMember(13)]
        public List<RelatedNote> NOTES { get; set; }

        [ProtoMember(14)]
        public List<RelatedComment> COMMENTS { get; set; }

        [ProtoMember(15)]
        public List<RelatedFileAttachment> FILE_ATTACHMENTS { get; set; }

        [ProtoMember(16)]
        public List<RelatedOpportunityLineItem> OPPORTUNITY_LINE_ITEMS { get; set; }

        [ProtoMember(17)]
        public List<RelatedQuotationLineItem> QUOTE_LINE_ITEMS { get; set; }

        [ProtoMember(18)]
        public List<RelatedLookup> ENTITIES { get; set; }

        [ProtoMember(19)]
        public List<RelatedStageHistory> STAGE_HISTORY_ITEMS { get; set; }

        [ProtoMember(20)]
        public List<RelatedStageDuration> STAGE_DURATION_ITEMS { get; set; }

        [ProtoMember(21)]
        public List<RelatedSystemAuditLog> AUDIT_LOGS { get; set; }

        [ProtoMember(22)]
        public List<RelatedTicket> TICKETS { get; set; }
    }
}
