using ProtoBuf;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorvoNo.BL
{
	/// <summary>
	/// An Email object represents a a single e-mail item.
	/// </summary>
	[ProtoContract]
	[Serializable]
	[JsonObject(MemberSerialization.OptOut)]
	[NorvoNo.Glider.EndPoint("Emails")]
	public class Email : NorvoNo.BL.Contracts.BusinessEntityBase, IVersionedEntity, NorvoNo.BL.Contracts.IFullSyncableEntity, NorvoNo.BL.Contracts.IBusinessEntity, NorvoNo.BL.Contracts.IFTSIndexable, NorvoNo.BL.Contracts.IRelatedItemLinksParent<EmailLink>, NorvoNo.BL.Contracts.IRelatedItemLinksParent, NorvoNo.BL.Contracts.IOwnable, NorvoNo.BL.Contracts.ISecurable, NorvoNo.BL.Contracts.IEntityId, NorvoNo.BL.Contracts.IFollowable, NorvoNo.BL.Contracts.IAdvancedSecurable, ITagsParent<EmailTag>, IScreenLayoutMetadataParent
	{
		#region Properties

		/// <summary>
		/// Unique database identifier for the e-mail item.
		/// </summary>
		[ProtoMember(1)]
		[Glider.MasterKey]
		public long EMAIL_ID { get; set; }


		/// <summary>
		/// EntityId is an alias of EMAIL_ID, kept out of JSON and diffs so the key is written and
		/// compared once.
		/// </summary>
		[JsonIgnore]
		[Glider.DiffIgnore]
		public long EntityId { get { return EMAIL_ID; } set { EMAIL_ID = value; } }

		/// <summary>
		/// Gmail message ID (self-supplied ID by Alrivan, or from Gmail extension in Chrome browser)
		/// </summary>
		[ProtoMember(2)]
		public string GMAIL_MESSAGE_ID { get; set; }

		/// <summary>
		/// Email date (UTC)
		/// </summary>
		[Glider.Filterable(ResourceName.EmailDate)]
		[Glider.Sortable]
		[ProtoMember(3)]
		public DateTime? EMAIL_DATE_UTC { get; set; }

		/// <summary>
		/// E-mail "From:" field
		/// </summary>
		[Glider.Filterable(ResourceName.From)]
		[Glider.Sortable]
		[ProtoMember(4)]
		public string EMAIL_FROM { get; set; }

		/// <summary>
		/// E-mail "To:" field
		/// </summary>
		[Glider.Filterable(ResourceName.To)]
		[Glider.Sortable]
		[ProtoMember(5)]
		public string EMAIL_TO { get; set; }

		/// <summary>
		/// E-mail "CC:" field
		/// </summary>
		[Glider.Filterable(ResourceName.Cc)]
		[Glider.Sortable]
		[ProtoMember(6)]
		public string EMAIL_CC { get; set; }

		/// <summary>
		/// Subject
		/// </summary>
		[Glider.Filterable(ResourceName.Subject)]
		[ProtoMember(7)]
		public string SUBJECT { get; set; }

		/// <summary>
		/// E-mail body (can be HTML or plaintext)
		/// </summary>
		[ProtoMember(8)]
		public string BODY { get; set; }

		/// <summary>
		/// Plaintext extract of the e-mail body (same data as in the BODY field, but 255 characters or less for opimized filtering)
		/// </summary>
		[Glider.Filterable(ResourceName.Body)]
		[ProtoMember(9)]
		[JsonIgnore]
		public string BODY_EXTRACT { get; set; }

		/// <summary>
		/// Indicates Format of the BODY field content (HTML or Plain Text)
		/// </summary>
		[ProtoMember(10)]
		public string FORMAT { get; set; }

		/// <summary>
		/// Size, in bytes of the original e-mail message
		/// </summary>
		[ProtoMember(11)]
		public long SIZE { get; set; }

		/// <summary>
		/// Owner of the record
		/// </summary>
		[ProtoMember(12)]
		[Glider.ForeignKey(typeof(User))]
		[Glider.Filterable(ResourceName.CreatedByUser)]
		[Glider.FilterableJoined(typeof(TeamMember), "TEAM_ID")]
		public int OWNER_USER_ID { get; set; }

		/// <summary>
		/// Mechanism that this item can be seen to others (Everyone, Team or User)
		/// </summary>
		[ProtoMember(14)]
		public string VISIBLE_TO { get; set; }

		/// <summary>
		/// Unique team identifier of that the record is shared with, is used if VISIBLE_TO is Team
		/// </summary>
		[ProtoMember(15)]
		public long? VISIBLE_TEAM_ID { get; set; }

		/// <summary>
		/// List of user ids to which are allowed to see this item, is used if VISIBLE_TO is User
		/// </summary>
		[ProtoMember(16)]
		public string VISIBLE_USER_IDS { get; set; }

		/// <summary>
		/// Date the record was created (UTC)
		/// </summary>
		[Glider.Filterable(ResourceName.DateCreated)]
		[Glider.Sortable]
		[ProtoMember(13)]
		public DateTime DATE_CREATED_UTC { get; set; }

		/// <summary>
		/// E-mails keep no update date: the getter always returns DATE_CREATED_UTC and the setter
		/// discards the value, so sync code that compares update dates sees the creation date.
		/// </summary>
		public DateTime DATE_UPDATED_UTC { get { return DATE_CREATED_UTC; } set {; } }

		/// <summary>
		/// Relationships between contacts and this e-mail
		/// </summary>
		[Glider.Editable]
		[ProtoMember(17)]
		public List<EmailLink> EMAILLINKS { get; set; }

        /// <summary>
		/// Relationships between other records and this e-mail
		/// </summary>
		[JsonIgnore]
        [Glider.DiffIgnore]
		public List<EmailLink> RelatedItemLinks { get => EMAILLINKS; set => EMAILLINKS = value; }

		/// <summary>
		/// Tags attached to this e-mail.
		/// </summary>
		[ProtoMember(18)]
		public List<EmailTag> TAGS { get; set; }

		/// <summary>
		/// Related
		/// </summary>
		[ProtoMember(19)]
		[Glider.DiffIgnore]
		public Related RELATED { get; set; }

		/// <summary>
		/// Can the user edit the record?
		/// </summary>
		[ProtoMember(20)]
		public bool CAN_EDIT { get; set; }

		/// <summary>
		/// Can the user delete the record?
		/// </summary>
		[ProtoMember(21)]
		public bool CAN_DELETE { get; set; }

		/// <summary>
		/// Unique ID of the current user's follow (will be null if the user is not currently following).
		/// </summary>
		[ProtoMember(22)]
		public long? FOLLOW_ID { get; set; }

		/// <summary>
		/// E-mail "BCC:" field
		/// </summary>
		[Glider.Filterable(ResourceName.Bcc)]
		[Glider.Sortable]
		[ProtoMember(23)]
		public string EMAIL_BCC { get; set; }

		/// <summary>
		/// Time the e-mail is queued to be sent, in UTC; null when it is not queued.
		/// </summary>
		[ProtoMember(24)]
		public DateTime? QUEUED_SEND_DATE_UTC { get; set; }

		/// <summary>
		/// The screen layouts travel in protobuf messages but are skipped by the Glider serializer.
		/// </summary>
		[ProtoMember(25)]
		[Glider.Serializer(Ignore = true)]
		public ScreenLayoutMetadata EDIT_LAYOUT { get; set; }

		/// <summary>
		/// The detail-screen layout follows the same rule as the edit layout.
		/// </summary>
		[ProtoMember(26)]
		[Glider.Serializer(Ignore = true)]
		public ScreenLayoutMetadata DETAIL_LAYOUT { get; set; }

		/// <summary>
		/// Last Full Date Synced in UTC
		/// </summary>
		[JsonIgnore]
		[Glider.DiffIgnore]
		public DateTime? LAST_FULL_SYNC_DATE_UTC { get; set; }
		#endregion

		/// <summary>
		/// Returns the object's string format
		/// </summary>
		/// <returns>Returns the subject trimmed of whitspaces on both ends</returns>
		public override string ToString()
		{
			// A missing subject renders as an empty string, never null.
			if (this.SUBJECT == null)
				return String.Empty;

			return this.SUBJECT.Trim();
		}

	}
}
