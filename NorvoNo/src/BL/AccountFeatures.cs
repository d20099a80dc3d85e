/*
 * Protobuf-serializable set of account-level feature switches, carried inside account info.
 */
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class AccountFeatures
    {
        [ProtoMember(1)]
        public bool LEADS { get; set; } // Whether Leads are enabled
    }
}
