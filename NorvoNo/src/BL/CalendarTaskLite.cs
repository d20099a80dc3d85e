/*
 * Protobuf contract for a compact calendar task; both of its dates are nullable, so a task may
 * carry one, both or neither.
 */
using System;
using ProtoBuf;

namespace NorvoNo.BL
{
    [ProtoContract]
    public class CalendarTaskLite
    {
        [ProtoMember(1)]
        public long TASK_ID { get; set; }

        [ProtoMember(2)]
        public string TITLE { get; set; }
        
        [ProtoMember(3)]
        public DateTime? DUE_DATE { get; set; }

        [ProtoMember(4)]
        public DateTime? START_DATE { get; set; }
    }
}
