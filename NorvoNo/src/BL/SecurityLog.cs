/*
 * Protobuf record of a security action's type and whether it succeeded.
 */
namespace NorvoNo.BL
{
    using System;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class SecurityLog
    {
        [ProtoMember(1)]
        public string ACTION_TYPE { get; set; }

        [ProtoMember(2)]
        public bool ACTION_SUCCESSFUL { get; set; }
    }
}
