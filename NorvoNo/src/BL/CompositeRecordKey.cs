/*
 * Identifies a record by its type name together with a numeric ID and a text ID, and can be
 * serialized as protobuf.
 */
using System;
using ProtoBuf;
using NorvoNo.BL.Contracts;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class CompositeRecordKey : ICompositeRecordKey
    {
        [ProtoMember(1)]
        public string RECORD_TYPE { get; set; }

        [ProtoMember(2)]
        public long RECORD_ID { get; set; }

        [ProtoMember(3)]
        public string TEXT_RECORD_ID { get; set; }
    }
}
