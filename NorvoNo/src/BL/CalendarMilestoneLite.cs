/*
 * Protobuf contract for a compact milestone shown in a calendar: its due date, a responsible
 * contact given as text, and the ID and name of its project.
 */
using System;
using ProtoBuf;

namespace NorvoNo.BL
{
    [ProtoContract]
    public class CalendarMilestoneLite
    {
        [ProtoMember(1)]
        public long MILESTONE_ID { get; set; }

        [ProtoMember(2)]
        public string TITLE { get; set; }

        [ProtoMember(3)]
        public DateTime DUE_DATE { get; set; }

        [ProtoMember(4)]
        public string RESPONSIBLE_CONTACT { get; set; }

        [ProtoMember(5)]
        public long PROJECT_ID { get; set; }

        [ProtoMember(6)]
        public string PROJECT_NAME { get; set; }
    }
}
