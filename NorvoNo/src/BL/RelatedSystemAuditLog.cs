/*
 * Protobuf row summarising one audit log entry in a related list: the changed record's type and
 * id, the UTC creation time, the changeset as one string, the user and application, the operation,
 * and edit and delete flags.
 */
namespace NorvoNo.BL
{
    using System;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class RelatedSystemAuditLog : RelatedItem
    {
        [ProtoMember(1)]
        public long RECORD_ID { get; set; }

        [ProtoMember(2)]
        public string CHANGED_RECORD_TYPE { get; set; }

        [ProtoMember(3)]
        public long CHANGED_RECORD_ID { get; set; }

        [ProtoMember(4)]
        public DateTime DATE_CREATED_UTC { get; set; }

        [ProtoMember(5)]
        public string CHANGESET_VALUE { get; set; }

        [ProtoMember(6)]
        public string USER_NAME { get; set; }

        [ProtoMember(7)]
        public string APPLICATION { get; set; }

        [ProtoMember(8)]
        public string OPERATION { get; set; }

        [ProtoMember(9)]
        public bool CAN_EDIT { get; set; }

        [ProtoMember(10)]
        public bool CAN_DELETE { get; set; }
    }
}
