/*
 * Protobuf row for one entry in a pipeline stage history, with the amount and expected revenue
 * kept as pre-formatted strings.
 */
namespace NorvoNo.BL
{
    using System;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class RelatedStageHistory : RelatedItem
    {
        [ProtoMember(1)]
        public string PIPELINE_NAME { get; set; }

        [ProtoMember(2)]
        public string AMOUNT_FORMATTED { get; set; }

        /// <summary>
        /// PROBABILITY and FORECAST_CLOSE_DATE are nullable, so an entry can lack them, while
        /// LAST_MODIFIED_DATE always holds a DateTime.
        /// </summary>
        [ProtoMember(3)]
        public short? PROBABILITY { get; set; }

        [ProtoMember(4)]
        public string EXPECTED_REVENUE_FORMATTED { get; set; }

        [ProtoMember(5)]
        public DateTime? FORECAST_CLOSE_DATE { get; set; }

        [ProtoMember(6)]
        public string PIPELINE_STAGE_NAME { get; set; }

        [ProtoMember(7)]
        public DateTime LAST_MODIFIED_DATE { get; set; }

        [ProtoMember(8)]
        public string LAST_MODIFIED_USER { get; set; }
    }
}
