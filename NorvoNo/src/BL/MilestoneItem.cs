/*
 * Holds one record shown under a milestone, identified by RECORD_ID together with RECORD_TYPE and
 * carrying edit and delete permissions, display text, due date, completion state and owner. The
 * PascalCase properties are read-write aliases over the upper-case serialized fields. Interface
 * users and protobuf therefore share one stored value. Title hands TITLE to the RelatedItem base.
 */
#region

using System;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class MilestoneItem : RelatedItem, ICompositeRecordKey, IRelatedTaskItem
    {
        [ProtoMember( 1 )]
        public long RECORD_ID { get; set; }

        [ProtoMember( 2 )]
        public string RECORD_TYPE { get; set; }

        [ProtoMember( 3 )]
        public bool CAN_EDIT { get; set; }

        [ProtoMember( 4 )]
        public bool CAN_DELETE { get; set; }

        [ProtoMember( 5 )]
        public string TITLE { get; set; }

        [ProtoMember( 6 )]
        public string SUBTITLE { get; set; }

        [ProtoMember( 7 )]
        public string USER { get; set; }

        [ProtoMember( 8 )]
        public DateTime? DATE_DUE { get; set; }

        [ProtoMember( 9 )]
        public bool COMPLETED { get; set; }

        [ProtoMember( 10 )]
        public int OWNER_USER_ID { get; set; }

        public bool CanEdit
        {
            get { return CAN_EDIT; }
            set { CAN_EDIT = value; }
        }

        /// <summary>
        /// Maps to COMPLETED under the name the interface uses.
        /// </summary>
        public bool ActivityCompleted
        {
            get { return COMPLETED; }
            set { COMPLETED = value; }
        }

        public bool CanDelete
        {
            get { return CAN_DELETE; }
            set { CAN_DELETE = value; }
        }

        public long RecordId
        {
            get { return RECORD_ID; }
            set { RECORD_ID = value; }
        }

        protected override string Title => TITLE;
    }
}
