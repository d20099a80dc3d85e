/*
 * Groups a calendar's events, tasks and milestones into one protobuf message. A new instance
 * starts with three empty lists rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace NorvoNo.BL
{
    [ProtoContract]
    public class CalendarItems
    {
        [ProtoMember(1)]
        public List<CalendarEventLite> EVENTS { get; set; } = new List<CalendarEventLite>();

        [ProtoMember(2)]
        public List<CalendarTaskLite> TASKS { get; set; } = new List<CalendarTaskLite>();

        [ProtoMember(3)]
        public List<CalendarMilestoneLite> MILESTONES { get; set; } = new List<CalendarMilestoneLite>();
    }
}
