/*
 * Pairs one date with a count of calendar events, as a protobuf message.
 */
using System;
using ProtoBuf;

namespace NorvoNo.BL
{    
    [ProtoContract]
    public class CalendarStatistics
    {
        [ProtoMember(1)]
        public DateTime ACTIVITY_DATE { get; set; }

        [ProtoMember(2)]
        public int NUMBER_OF_EVENTS { get; set; }
    }
}
