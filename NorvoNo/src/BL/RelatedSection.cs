/*
 * Describes one related-list section: its labels, the entity type it lists, whether items can be
 * added, lookup relationship details and a total item count.
 */
namespace NorvoNo.BL
{
    using ProtoBuf;

    public class RelatedSection
    {
        [ProtoMember(1)]
        public string SECTION_LABEL { get; set; }

        [ProtoMember(2)]
        public string ENTITY_LABEL { get; set; }

        [ProtoMember(3)]
        public string ENTITY_TYPE { get; set; }

        [ProtoMember(4)]
        public bool CAN_ADD { get; set; }

        [ProtoMember(5)]
        public bool IS_LOOKUP_RELATIONSHIP { get; set; }

        [ProtoMember(6)]
        public string LOOKUP_FIELD_NAME { get; set; }

        [ProtoMember(7)]
        public int TOTAL_COUNT { get; set; }
    }
}
