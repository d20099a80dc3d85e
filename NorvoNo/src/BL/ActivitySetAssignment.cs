/*
 * Protobuf request for applying an activity set, sent through the "ActivitySet" endpoint. It names
 * the set, a start and optional end date, and optional pipeline and stage. Per-activity
 * assignments and per-activity dates are listed, each keyed by activity id.
 */
using NorvoNo.Glider;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [ProtoContract]
    [EndPoint("ActivitySet")]
    public class ActivitySetAssignment
    {
        [ProtoMember(1)]
        public long ACTIVITY_SET_ID { get; set; }

        [ProtoMember(2)]
        public DateTime START_DATE { get; set; }

        /// <summary>
        /// Nullable, so an assignment can have a start without an end.
        /// </summary>
        [ProtoMember(3)]
        public DateTime? END_DATE { get; set; }   

        [ProtoMember(4)]
        public List<ActivityAssignment> ASSIGNMENTS { get; set; }

        [ProtoMember(5)]
        public long? PIPELINE_ID { get; set; }

        [ProtoMember(6)]
        public long? STAGE_ID { get; set; }

        /// <summary>
        /// Each entry ties one ACTIVITY_ID to its own start date.
        /// </summary>
        [ProtoMember(7)]
        public List<ActivityDate> ACTIVITY_DATES { get; set; }
    }
}
