/*
 * Defines the messages for applying one change to many records at once. BulkEdit carries
 * permission flags together with tags and field values. BulkObject pairs a list of record IDs with
 * the field values to write to them. BulkEditSimplePermissions describes visibility settings, and
 * BulkEditFieldUpdateValue describes how one field is changed, found and replaced, or stripped of
 * whitespace. Only BulkEdit and BulkObject have protobuf contracts; the other two classes carry no
 * serialization attributes.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace NorvoNo.BL
{  
	[ProtoContract]
	public class BulkEdit
	{
        [ProtoMember(1)]
        public bool CAN_ADD_TAGS { get; set; }

        [ProtoMember(2)]
        public bool CAN_ADD_LINK { get; set; }

        [ProtoMember(3)]
        public bool CAN_CHANGE_PERMISSIONS { get; set; }

        [ProtoMember(4)]
        public bool CAN_EDIT_FIELDS { get; set; }

        [ProtoMember(5)]
        public bool CAN_COPY_PHONES_AND_ADDRESSES { get; set; }

        [ProtoMember(6)]
        public bool CAN_TRIGGER_WORKFLOW { get; set; }

        [ProtoMember(7)]
        public List<string> TAGS { get; set; }

        [ProtoMember(8)]
        public List<EntityField> FIELDS { get; set; }
	}

    public class BulkEditSimplePermissions
    {
        public string VISIBLE_TO { get; set; }
        public long? VISIBLE_TEAM_ID { get; set; }
        public List<int> USER_IDS { get; set; }
    }

    public class BulkEditFieldUpdateValue
    {
        public string FIELD_ID { get; set; }
        public string FIELD_TYPE { get; set; }
        public bool CHANGE_IS_ENABLED { get; set; }
        public EditField NEW_VALUE { get; set; }
        public bool REPLACE_IS_ENABLED { get; set; }
        public EditField FIND_THIS_VALUE { get; set; }
        public EditField REPLACE_THIS_VALUE { get; set; }
        public bool REMOVE_WHITESPACE_IS_ENABLED { get; set; }
    }

    [ProtoContract]
    public class BulkObject
    {
        /// <summary>
        /// Only protobuf numbers 3 and 4 are used here, and these numbers identify the members on
        /// the wire, so changing them would stop existing data from reading back into the right
        /// properties.
        /// </summary>
        [ProtoMember(3)]
        public List<long> IDS { get; set; }
        [ProtoMember(4)]
        public List<EditField> FIELDS { get; set; }
    }
}
