using NorvoNo.Glider;
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [ProtoContract]
    public class ActivityDate
    {
        /// <summary>
        /// Ties this date to the ActivitySetActivity with the same ACTIVITY_ID.
        /// </summary>
        [ProtoMember(1)]
        public long ACTIVITY_ID { get; set; }

        /// <summary>
        /// Start date of the activity
        /// </summary>
        [ProtoMember(2)]
        public DateTime DATE { get; set; }
    }
}
