using ProtoBuf;
using Newtonsoft.Json;
using NorvoNo.Glider;
using NorvoNo.BL.Contracts;
using System;

namespace NorvoNo.BL
{
	/// <summary>
	/// A link between an Alrivan note and a related item.
	/// </summary>
	[Serializable]
	[ProtoContract]
	[JsonObject(MemberSerialization.OptOut)]
	public class NoteLink : BusinessEntityBase, IRelatedItemLink, IEntityId
	{
		/// <summary>
		/// Gets or sets the Alrivan ID of the note link.
		/// </summary>
		[ProtoMember(1)]
		[MasterKey]
		public long NOTE_LINK_ID { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the note.
		/// </summary>
		[ProtoMember(2)]
		[ForeignKey(typeof(Note))]
		public long NOTE_ID { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the contact.
		/// </summary>
		[ProtoMember(3)]
		[ForeignKey(typeof(Contact))]
		public long? CONTACT_ID { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the organization.
		/// </summary>
		[ProtoMember(4)]
		[ForeignKey(typeof(Organisation))]
		public long? ORGANISATION_ID { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the opportunity.
		/// </summary>
		[ProtoMember(5)]
		[ForeignKey(typeof(Opportunity))]
		public long? OPPORTUNITY_ID { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the project.
		/// </summary>
		[ProtoMember(6)]
		[ForeignKey(typeof(Project))]
		public long? PROJECT_ID { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the lead.
		/// </summary>
		[ProtoMember(7)]
		[ForeignKey(typeof(Lead))]
		public long? LEAD_ID { get; set; }

		/// <summary>
		/// LinkId, ParentId and EntityId are interface aliases over the two stored IDs; they are
		/// hidden from JSON and diffs so each ID is serialized and compared once.
		/// </summary>
		[JsonIgnore]
		[DiffIgnore]
		public long LinkId { get { return NOTE_LINK_ID; } set { NOTE_LINK_ID = value; } }

		[JsonIgnore]
		[DiffIgnore]
		public long ParentId { get { return NOTE_ID; } set { NOTE_ID = value; } }

		[JsonIgnore]
		[DiffIgnore]
		public long EntityId { get { return NOTE_LINK_ID; } set { NOTE_LINK_ID = value; } }

		/// <summary>
		/// Two links are duplicates only when the generic link comparison matches and both belong
		/// to the same note. Passing any other link type throws ArgumentException rather than
		/// returning false.
		/// </summary>
		public bool IsDuplicate(IGenericLink genericLink)
		{
			if (!(genericLink is NoteLink))
				throw new ArgumentException(string.Format("{0} must be an {1} here.", "genericLink", this.GetType()));
			NoteLink noteLink = genericLink as NoteLink;
			return this.IsDuplicateLink(genericLink as ILink) &&
				this.NOTE_ID == noteLink.NOTE_ID;
		}

		/// <summary>
		/// Equality of links is defined as duplication, so the same type rule and exception apply.
		/// </summary>
		public bool IsEqualLink(IGenericLink link)
		{
			return this.IsDuplicate(link);
		}
	}
}
