/*
 * Models a comment on an email, note or task, exchanged through the Comments endpoint as protobuf
 * or JSON, with creation and deletion mapped to user actions. The parent item is held in one of
 * three nullable foreign keys, which SetLinkedEntityId fills from a RelatedObject. EntityId
 * aliases COMMENT_ID, and ToString yields the trimmed body.
 */
using System;
using NorvoNo.BL.Contracts;
using Newtonsoft.Json;
using ProtoBuf;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.Tracking;

namespace NorvoNo.BL
{
	[Serializable]
    [EndPoint("Comments")]
	[ProtoContract]
	[CrudUserAction(CrudType.Create, UserAction.Comment_AttachToItem)]
	[CrudUserAction(CrudType.Delete, UserAction.Comment_Delete)]
	[JsonObject(MemberSerialization.OptOut)]
	public class Comment : BusinessEntityBase, IVersionedEntity, IFullSyncableEntity, IFTSIndexable
	{
		[ProtoMember(1)]
		[MasterKey]
		public long COMMENT_ID { get; set; }

		[JsonIgnore]
		[DiffIgnore]
		public long EntityId
		{
			get { return COMMENT_ID; }
		    set { COMMENT_ID = value; }
		}

		[Filterable(ResourceName.Body)]
		[Sortable]
		[ProtoMember(2)]
		[Editable]
		public string BODY { get; set; }

		[ProtoMember(3)]
		public int OWNER_USER_ID { get; set; }

		/// <summary>
		/// Protobuf numbers in this class are not in declaration order; the numbers, not the order,
		/// fix the wire layout, so each one must stay as it is.
		/// </summary>
		[ProtoMember(7)]
		public DateTime DATE_CREATED_UTC { get; set; }

        [ProtoMember(8)]
        public DateTime DATE_UPDATED_UTC { get; set; }

		[ProtoMember(5)]
		[ForeignKey(typeof(Email))]
		public long? EMAIL_ID { get; set; }

		[ProtoMember(4)]
		[ForeignKey(typeof(Note))]
		public long? NOTE_ID { get; set; }

		[ProtoMember(6)]
		[ForeignKey(typeof(Task))]
		public long? TASK_ID { get; set; }

        /// <summary>
        /// Sets only the key that matches the object's type and leaves the other two unchanged. For
        /// example, a Note with ID 42 sets NOTE_ID to 42. Any type other than Email, Note or Task
        /// throws NotImplementedException.
        /// </summary>
        public void SetLinkedEntityId(RelatedObject relatedObject)
        {
            switch (relatedObject.ObjectType)
            {
                case ObjectType.Email:
                    EMAIL_ID = relatedObject.ObjectId;
                    break;
                case ObjectType.Note:
                    NOTE_ID = relatedObject.ObjectId;
                    break;
                case ObjectType.Task:
                    TASK_ID = relatedObject.ObjectId;
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

		[ProtoMember(9)]
		[DiffIgnore]
		public Related RELATED { get; set; }

		[ProtoMember(13)]
		public bool CAN_EDIT { get; set; }

		[ProtoMember(14)]
		public bool CAN_DELETE { get; set; }

		/// <summary>
		/// Has no protobuf number, so it is not sent in protobuf messages, and it is also kept out
		/// of JSON and diffs.
		/// </summary>
		[JsonIgnore]
		[DiffIgnore]
		public DateTime? LAST_FULL_SYNC_DATE_UTC { get; set; }

		public override string ToString ()
		{
            // Returns an empty string for a null body; otherwise it returns the body with leading
            // and trailing whitespace removed.
            if (BODY == null)
            {
                return string.Empty;
            }
            return BODY.Trim ();
		}
	}
}
