/*
 * Protobuf request carrying a sequence of record ids to check.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using NorvoNo.Glider;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class CheckRecords
    {
        [ProtoMember(1)]
        public IEnumerable<long> IDS { get; set; }
    }
}
