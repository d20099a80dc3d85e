/*
 * Protobuf pair stating whether a given record type may be added from the activity tab.
 */
using NorvoNo.Glider;
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class ActivityAddOption
    {
        [ProtoMember(1)]
        public string RECORD_TYPE { get; set; }

        [ProtoMember(2)]
        public bool CAN_ADD { get; set; }
    }
}
