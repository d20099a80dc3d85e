/*
 * One changed field in an audit log: its label with its old and new values.
 */
namespace NorvoNo.BL
{
    using System;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class SystemAuditLogField
    {
        [ProtoMember(1)]
        public string FIELD_LABEL { get; set; }

        [ProtoMember(2)]
        public SystemAuditLogFieldValue OLD_VALUE { get; set; }

        [ProtoMember(3)]
        public SystemAuditLogFieldValue NEW_VALUE { get; set; }
    }
}
