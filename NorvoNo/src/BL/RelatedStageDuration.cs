/*
 * Protobuf row for how long a record stayed in a pipeline stage: pipeline and stage names, whole
 * days in the stage, when the stage began and who last modified it.
 */
namespace NorvoNo.BL
{
    using System;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class RelatedStageDuration : RelatedItem
    {
        [ProtoMember(1)]
        public string PIPELINE_NAME { get; set; }

        [ProtoMember(2)]
        public string STAGE_NAME { get; set; }

        [ProtoMember(3)]
        public int DAYS_IN_STAGE { get; set; }

        [ProtoMember(4)]
        public DateTime STAGE_START_DATE { get; set; }

        [ProtoMember(5)]
        public string LAST_MODIFIED_USER { get; set; }
    }
}
