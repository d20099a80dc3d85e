using System;
using System.Collections.Generic;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.Tracking;
using Newtonsoft.Json;
using ProtoBuf;

namespace NorvoNo.BL
{
	/// <summary>
	/// An Alrivan note.
	/// </summary>
	[Serializable]
	[ProtoContract]
	[EndPoint("Notes")]
	[JsonObject(MemberSerialization.OptOut)]
	[CrudUserAction(CrudType.Create, UserAction.Note_AddToItem)]
	[CrudUserAction(CrudType.Update, UserAction.Note_Edit)]
	[CrudUserAction(CrudType.Delete, UserAction.Note_Delete)]
	public class Note : BusinessEntityBase, IVersionedEntity, IFullSyncableEntity, IRelatedItemLinksParent<NoteLink>, IOwnable, ISecurable, IEntityId, IFollowable, IAdvancedSecurable, IScreenLayoutMetadataParent
	{
		/// <summary>
		/// The Alrivan ID of the note.
		/// </summary>
		[ProtoMember(1)]
		[MasterKey]
		public long NOTE_ID { get; set; }

		/// <summary>
		/// Mirrors NOTE_ID under the generic IEntityId name; JsonIgnore keeps it out of the wire
		/// payload so the ID is not sent twice, and DiffIgnore stops a change showing up as two
		/// field changes.
		/// </summary>
		[JsonIgnore]
		[DiffIgnore]
		public long EntityId { get { return NOTE_ID; } set { NOTE_ID = value; } }

		/// <summary>
		/// Gets or sets the title that was given to the note.
		/// </summary>
		[ProtoMember(2)]
		[Filterable(ResourceName.Title)]
		[Sortable]
		[Editable]
		public string TITLE { get; set; }

		/// <summary>
		/// Gets or sets the body content of the note.
		/// </summary>
		[Filterable(ResourceName.Body)]
		[Sortable]
		[ProtoMember(3)]
		[Editable]
		public string BODY { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the item the note is linked to.
		/// </summary>
		[ProtoMember(4)]
		[ForeignKey(typeof(Contact))]
		[ForeignKey(typeof(Organisation))]
		[ForeignKey(typeof(Project))]
		[ForeignKey(typeof(Lead))]
		[ForeignKey(typeof(Opportunity))]
		public long? LINK_SUBJECT_ID { get; set; }

		/// <summary>
		/// Gets or sets the type of the object to which the note is linked. (Organisation, Contact, etc.)
		/// </summary>
		[ProtoMember(5)]
		public string LINK_SUBJECT_TYPE { get; set; }

		/// <summary>
		/// Sets the type of the object to which the note is linked. (Organisation, Contact, etc.)
		/// </summary>
		public void SetLinkSubject(RelatedObject relatedObject)
		{
			// The type string is produced by the note-specific mapping rather than
			// ObjectType.ToString(), so a note may store a different spelling than other entities
			// use for the same object type.
			this.LINK_SUBJECT_TYPE = relatedObject.ObjectType.ToNoteLinkSubjectType();
			// Type and ID are always set together so the pair never points at one object's ID with
			// another object's type.
			this.LINK_SUBJECT_ID = relatedObject.ObjectId;
		}

		/// <summary>
		/// Gets or sets the Alrivan ID of the user who owns the note.
		/// </summary>
		[ProtoMember(6)]
		public int OWNER_USER_ID { get; set; }

		/// <summary>
		/// Gets or sets a comma-separated list of user IDs who can view the note.
		/// If null, the note can be viewed by the owner only.
		/// </summary>
		[ProtoMember(9)]
		[Editable]
		public string VISIBLE_TO { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the team that can view the note.
		/// If null, the note can be viewed by the owner only.
		/// </summary>
		[ProtoMember(10)]
		[Editable]
		public long? VISIBLE_TEAM_ID { get; set; }

		/// <summary>
		/// Gets or sets a comma-separated list of user IDs who can edit the note.
		/// If null, the note can be edited by the owner only.
		/// </summary>
		[ProtoMember(11)]
		[Editable]
		public string VISIBLE_USER_IDS { get; set; }

		/// <summary>
		/// Gets or sets the creation date of the note.
		/// </summary>
		[ProtoMember(7)]
		public DateTime? DATE_CREATED_UTC { get; set; }

		/// <summary>
		/// The interface demands a non-null date, so a note with no creation date reports
		/// DateTime.MinValue; any comparison or sort by creation date puts such notes first.
		/// </summary>
		DateTime IVersionedEntity.DATE_CREATED_UTC
		{
			get { return DATE_CREATED_UTC ?? DateTime.MinValue; }
			set { DATE_CREATED_UTC = value; }
		}

		/// <summary>
		/// Gets or sets the date the note was last updated.
		/// </summary>
		[ProtoMember(8)]
		public DateTime DATE_UPDATED_UTC { get; set; }

		/// <summary>
		/// Gets or sets the notelinks that beling to a note.
		/// </summary>
		[ProtoMember(12)]
		[Editable]
		public List<NoteLink> NOTELINKS { get; set; }

		/// <summary>
		/// Alias of NOTELINKS for the generic related-links contract; both names share one list,
		/// and only NOTELINKS is serialized to JSON.
		/// </summary>
		[JsonIgnore]
		[DiffIgnore]
		public List<NoteLink> RelatedItemLinks
		{
			get { return NOTELINKS; }
			set { NOTELINKS = value; }
		}

		/// <summary>
		/// Related objects
		/// </summary>
		[ProtoMember(13)]
		[DiffIgnore]
		public Related RELATED { get; set; }

		/// <summary>
		/// Gets or sets if the user can edit.
		/// </summary>
		[ProtoMember(14)]
		public bool CAN_EDIT { get; set; }

		/// <summary>
		/// Gets or sets if the user can delete.
		/// </summary>
		[ProtoMember(15)]
		public bool CAN_DELETE { get; set; }

		/// <summary>
		/// Gets or sets the follow ID.
		/// </summary>
		[ProtoMember(16)]
		public long? FOLLOW_ID { get; set; }

		/// <summary>
		/// Gets or sets the note provider.
		/// </summary>
		[ProtoMember(17)]
		public string PROVIDER { get; set; }

		/// <summary>
		/// Gets or sets the URL to the note in Alrivan.
		/// </summary>
		[ProtoMember(18)]
		public string URL { get; set; }

		/// <summary>
		/// Gets or sets the edit layout.
		/// </summary>
		[ProtoMember(19)]
		[Serializer(Ignore = true)]
		public ScreenLayoutMetadata EDIT_LAYOUT { get; set; }

		/// <summary>
		/// Gets or sets the detail layout.
		/// </summary>
		[ProtoMember(20)]
		[Serializer(Ignore = true)]
		public ScreenLayoutMetadata DETAIL_LAYOUT { get; set; }

		/// <summary>
		/// Local bookkeeping only: it carries no ProtoMember and is hidden from JSON, so it never
		/// reaches the server and is not kept by protobuf storage.
		/// </summary>
		[JsonIgnore]
		[DiffIgnore]
		public DateTime? LAST_FULL_SYNC_DATE_UTC { get; set; }

		/// <summary>
		/// A null title yields an empty string so display code never receives null; surrounding
		/// whitespace is trimmed for display only, the stored TITLE is untouched.
		/// </summary>
		public override string ToString()
		{
			if (this.TITLE == null)
				return string.Empty;
			return this.TITLE.Trim();
		}
	}
}
