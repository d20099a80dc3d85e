using NorvoNo.Glider;
using ProtoBuf;
using System;

namespace NorvoNo
{
    /// <summary>
    /// This type captures information about the state of an opportunity.
    /// </summary>
    [Glider.EndPoint("OpportunityState")]
    [ProtoContract]
    public class OpportunityState
    {
        /// <summary>
        /// The ID of the opportunity associated with this record of the opportunity state.
        /// </summary>
        [ProtoMember(1)]
        public long OPPORTUNITY_ID { get; set; }

        /// <summary>
        /// The date in UTC when the change was made for this state for the opportunity.
        /// </summary>
        [ProtoMember(2)]
        public DateTime DATE_CHANGED_UTC { get; set; }

        /// <summary>
        /// The state of the related opportunity.
        /// </summary>
        [ProtoMember(3)]
        public string FOR_OPPORTUNITY_STATE { get; set; }

        /// <summary>
        /// The ID of the reason the opportunity was in the state it's in at the related DATE_CHANGED_UTC.
        /// </summary>
        [ProtoMember(4)]
        public long? STATE_REASON_ID { get; set; }

        /// <summary>
        /// The name of the reason the opportunity was in the state it's in at the related DATE_CHANGED_UTC.
        /// </summary>
        [ProtoMember(5)]
        public string STATE_REASON { get; set; }
    }
}
