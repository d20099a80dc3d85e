/*
 * Protobuf detail view of one audit log entry: a title, column labels for field name, old value
 * and new value, the changed fields, who made the change, the UTC creation time and edit and
 * delete flags.
 */
namespace NorvoNo.BL
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class SystemAuditLogDetail
    {
        [ProtoMember(1)]
        public long RECORD_ID { get; set; }

        [ProtoMember(2)]
        public string TITLE { get; set; }

        [ProtoMember(3)]
        public string FIELD_NAME_LABEL { get; set; }

        [ProtoMember(4)]
        public string OLD_VALUE_LABEL { get; set; }

        [ProtoMember(5)]
        public string NEW_VALUE_LABEL { get; set; }

        /// <summary>
        /// Each entry pairs a field label with its old and new SystemAuditLogFieldValue.
        /// </summary>
        [ProtoMember(6)]
        public List<SystemAuditLogField> CHANGE_SET { get; set; }

        [ProtoMember(7)]
        public string USER_NAME { get; set; }

        [ProtoMember(8)]
        public DateTime DATE_CREATED_UTC { get; set; }

        [ProtoMember(9)]
        public bool CAN_EDIT { get; set; }

        [ProtoMember(10)]
        public bool CAN_DELETE { get; set; }
    }
}
