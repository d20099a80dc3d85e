/*
 * Protobuf contract for a compact calendar event, with its time span, all-day flag and owner. The
 * dates are named as UTC, but nothing here converts them or checks their DateTime kind.
 */
using System;
using ProtoBuf;

namespace NorvoNo.BL
{
    [ProtoContract]
    public class CalendarEventLite
    {
        [ProtoMember(1)]
        public long EVENT_ID { get; set; }

        [ProtoMember(2)]
        public string TITLE { get; set; }

        [ProtoMember(3)]
        public string LOCATION { get; set; }

        [ProtoMember(4)]
        public DateTime START_DATE_UTC { get; set; }

        [ProtoMember(5)]
        public DateTime END_DATE_UTC { get; set; }

        [ProtoMember(6)]
        public bool ALL_DAY { get; set; }

        [ProtoMember(7)]
        public int OWNER_USER_ID { get; set; }

        [ProtoMember(8)]
        public string OWNER_USER_NAME { get; set; }
    }
}
