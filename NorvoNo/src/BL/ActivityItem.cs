/*
 * Protobuf contract for one activity row shown against a related record. Uppercase properties are
 * the serialized fields. The PascalCase properties wrap them to satisfy the record-key and
 * related-task interfaces, so both names read and write the same value.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class ActivityItem : RelatedItem, ICompositeRecordKey, IRelatedTaskItem
    {
        [ProtoMember(1)]
        public long RECORD_ID { get; set; }

        [ProtoMember(2)]
        public string RECORD_TYPE { get; set; }

        /// <summary>
        /// Has no ProtoMember attribute, so it is not serialized itself. It forwards to CAN_EDIT,
        /// which carries the value on the wire.
        /// </summary>
        public bool CanEdit { get { return CAN_EDIT; } set { CAN_EDIT = value; } }

        [ProtoMember(3)]
        public bool CAN_EDIT { get; set; }

        public bool ActivityCompleted { get { return ACTIVITY_COMPLETED; } set { ACTIVITY_COMPLETED = value; } }

        [ProtoMember(4)]
        public bool CAN_DELETE { get; set; }

        [ProtoMember(5)]
        public string TITLE { get; set; }

        [ProtoMember(6)]
        public string SUBTITLE { get; set; }

        [ProtoMember(7)]
        public string USER_OR_TEAM { get; set; }

        [ProtoMember(8)]
        public bool ACTIVITY_COMPLETED { get; set; }

        /// <summary>
        /// Both date and all-day flag are nullable, so an activity with no date serializes neither
        /// field.
        /// </summary>
        [ProtoMember(9)]
        public DateTime? ACTIVITY_DATE_UTC { get; set; }

        [ProtoMember(10)]
        public bool? ALL_DAY { get; set; }

        public bool CanDelete { get { return CAN_DELETE; } set { CAN_DELETE = value; } }

        public long RecordId { get { return RECORD_ID; } set { RECORD_ID = value; } }

        /// <summary>
        /// Supplies the base RelatedItem with its title straight from the serialized TITLE field.
        /// It is null when no title was sent.
        /// </summary>
        protected override string Title
        {
            get { return TITLE; }
        }
    }
}
