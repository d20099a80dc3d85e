/*
 * Models a contact person exchanged through the Contacts endpoint as protobuf or JSON, with
 * create, update and delete each mapped to a user action. The class implements many entity
 * interfaces by pointing them at its own properties: EntityId maps onto CONTACT_ID and
 * HomogenousLinks onto CONTACTLINKS. Attributes mark which properties are editable, filterable or
 * sortable, and which are left out of diffs, JSON or the custom Serializer. InitializeApiResponse
 * prepares the custom fields for an API response.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL.Contracts;
using static NorvoNo.AlrivanServices;
using Newtonsoft.Json;
using ProtoBuf;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.Tracking;

namespace NorvoNo.BL
{
	[Serializable]
    [EndPoint("Contacts")]
    [CrudUserAction(CrudType.Create, UserAction.Contact_Create)]
    [CrudUserAction(CrudType.Update, UserAction.Contact_Update)]
    [CrudUserAction(CrudType.Delete, UserAction.Contact_Delete)]
	[ProtoContract]
	[JsonObject(MemberSerialization.OptOut)]
    [Serializer]
	public class Contact : BusinessEntityBase, IEditableName, ITagsParent<ContactTag>, IVersionedEntity, 
		IFTSIndexable, IFullSyncableEntity, IHomogenousLinksParent<ContactLink>, IStandardLinksParent, 
        IOwnable, ISecurable, ICustomFieldsParent, IRememberDatesParent<ContactDate>, ILinkableViaRelatedItem, 
        IEntityWithAvatar, IFollowable, IAdvancedSecurable, IDateActivity, IScreenLayoutMetadataParent, ISocialProfileParent
	{
	    public Contact() { }
	    /// <summary>
	    /// Display formatting is delegated to UserSettings.GetFormattedName, which receives the
	    /// whole contact rather than a name built here from the name fields.
	    /// </summary>
	    public override string ToString()
	    {
	        return UserSettings.GetFormattedName(this);
	    }

		[ProtoMember(1)]
		[MasterKey]
		public long CONTACT_ID { get; set; }

		/// <summary>
		/// Alias of CONTACT_ID for generic entity code. Both accessors use the same value, and
		/// JsonIgnore keeps the key from being written twice.
		/// </summary>
		[JsonIgnore]
		[DiffIgnore]
		public long EntityId
		{
			get { return CONTACT_ID; }
            set { CONTACT_ID = value; }
		}

		[ProtoMember(2)]
        [Editable]
		public string SALUTATION { get; set; }

		[ProtoMember(3)]
		[Filterable(ResourceName.FirstName)]
		[Sortable]
        [Editable]
		public string FIRST_NAME { get; set; }

		[ProtoMember(4)]
		[Filterable(ResourceName.LastName)]
		[Sortable]
        [Editable]
		public string LAST_NAME { get; set; }

		/// <summary>
		/// IMAGE_URL is declared before BACKGROUND but takes protobuf number 6 while BACKGROUND
		/// takes 5; the numbers decide the wire layout, not the declaration order.
		/// </summary>
		[ProtoMember(6)]
		public string IMAGE_URL { get; set; }

		[ProtoMember(5)]
		[Filterable(ResourceName.Background)]
        [Editable]
		public string BACKGROUND { get; set; }

		/// <summary>
		/// Holds the organisation's ID, but filtering goes by the organisation name named in the
		/// attribute and, through a join, by OrganisationTag's TAG_NAME.
		/// </summary>
		[ProtoMember(7)]
		[ForeignKey(typeof(Organisation))]
		[Filterable(ResourceName.OrganizationName, PropertyName = "ORGANISATION_NAME")]
        [FilterableJoined(typeof(OrganisationTag), "TAG_NAME")]
		public long? DEFAULT_LINKED_ORGANISATION { get; set; }

		[ProtoMember(11)]
        [Editable]
		public string VISIBLE_TO { get; set; }

		[ProtoMember(12)]
        [Editable]
		public long? VISIBLE_TEAM_ID { get; set; }

		/// <summary>
		/// User IDs are held here as one string, unlike the integer lists on BusinessCard and
		/// BulkEditSimplePermissions. Unlike the two visibility fields above, this property is not
		/// marked Editable.
		/// </summary>
		[ProtoMember(13)]
		public string VISIBLE_USER_IDS { get; set; }

		/// <summary>
		/// Filters on this property by creating user and, through the TeamMember join on TEAM_ID,
		/// by team.
		/// </summary>
		[ProtoMember(8)]
		[ForeignKey(typeof(User))]
		[Filterable(ResourceName.CreatedByUser)]
        [FilterableJoined(typeof(TeamMember), "TEAM_ID")]
		[Sortable]
		public int OWNER_USER_ID { get; set; }

		[ProtoMember(9)]
		[Filterable(ResourceName.DateCreated)]
		[Sortable]
		public DateTime DATE_CREATED_UTC { get; set; }

		[ProtoMember(10)]
		[Filterable(ResourceName.DateUpdated)]
		[Sortable]
		public DateTime DATE_UPDATED_UTC { get; set; }

        /// <summary>
        /// InitializeApiResponse passes this list to InitializeApiCustomFields under the record
        /// type name CONTACT.
        /// </summary>
        [ProtoMember(14)]
		[Editable]
		public List<Field> CUSTOMFIELDS { get; set; }

		[ProtoMember(15)]
		[Editable]
		public string TITLE { get; set; }
		
		[ProtoMember(16)]
		public string ORGANIZATION_NAME { get; set; }

        [ProtoMember(17)]
        [Editable]
		public List<ContactDate> DATES { get; set; }

		[ProtoMember(18)]
        [Editable]
		public List<ContactTag> TAGS { get; set; }

        [ProtoMember(19)]
        [Editable]
		public List<Link> LINKS { get; set; }

		[ProtoMember(20)]
        [Editable]
		public List<ContactLink> CONTACTLINKS { get; set; }

        /// <summary>
        /// Exposes CONTACTLINKS under the IHomogenousLinksParent name, so both accessors read and
        /// write the same list. The attributes keep it out of JSON and diffs, so the links are not
        /// sent or compared twice.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public List<ContactLink> HomogenousLinks
        {
            get { return CONTACTLINKS; }
            set { CONTACTLINKS = value; }
        }
        
        /// <summary>
        /// Related items are carried in protobuf but are left out of diffs and out of the custom
        /// Serializer.
        /// </summary>
        [ProtoMember(21)]
		[DiffIgnore]
        [Serializer(Ignore = true)]
		public Related RELATED { get; set; }
        
		[ProtoMember(22)]
		public bool CAN_EDIT { get; set; }

		[ProtoMember(23)]
		public bool CAN_DELETE { get; set; }

		[ProtoMember(24)]
		public long? FOLLOW_ID { get; set; }

		/// <summary>
		/// Both activity dates are carried in protobuf and are nullable, but the custom Serializer
		/// skips them.
		/// </summary>
		[ProtoMember(25)]
        [Serializer(Ignore = true)]
        public DateTime? LAST_ACTIVITY_DATE_UTC { get; set; }

		[ProtoMember(26)]
		[Serializer(Ignore = true)]
        public DateTime? NEXT_ACTIVITY_DATE_UTC { get; set; }
		/// <summary>
		/// Social profile links, the date of birth, phones, email and both addresses all carry
		/// protobuf numbers 27 to 52 and are marked Editable.
		/// </summary>
		[ProtoMember(27)]
		[Editable]
        public string SOCIAL_LINKEDIN { get; set; }
		[ProtoMember(28)]
		[Editable]
        public string SOCIAL_FACEBOOK { get; set; }
		[ProtoMember(29)]
		[Editable]
        public string SOCIAL_TWITTER { get; set; }
		[ProtoMember(30)]
		[Editable]
        public DateTime? DATE_OF_BIRTH { get; set; }
		[ProtoMember(31)]
		[Editable]
        public string PHONE { get; set; }
		[ProtoMember(32)]
		[Editable]
        public string PHONE_HOME { get; set; }
		[ProtoMember(33)]
		[Editable]
        public string PHONE_MOBILE { get; set; }
		[ProtoMember(34)]
		[Editable]
        public string PHONE_OTHER { get; set; }
		[ProtoMember(35)]
		[Editable]
        public string PHONE_ASSISTANT { get; set; }
		[ProtoMember(36)]
		[Editable]
        public string PHONE_FAX { get; set; }
		[ProtoMember(37)]
		[Editable]
		public string EMAIL_ADDRESS { get; set; }
		[ProtoMember(38)]
		[Editable]
        public string ASSISTANT_NAME { get; set; }
		[ProtoMember(39)]
		[Editable]
        public string ADDRESS_MAIL_STREET { get; set; }
		[ProtoMember(40)]
		[Editable]
        public string ADDRESS_MAIL_CITY { get; set; }
		[ProtoMember(41)]
		[Editable]
        public string ADDRESS_MAIL_STATE { get; set; }
		[ProtoMember(42)]
		[Editable]
        public string ADDRESS_MAIL_POSTCODE { get; set; }
		[ProtoMember(43)]
		[Editable]
        public string ADDRESS_MAIL_COUNTRY { get; set; }
		/// <summary>
		/// Coordinates are nullable doubles, so an address can exist without a position; the same
		/// holds for the other address below.
		/// </summary>
		[ProtoMember(44)]
		[Editable]
        public double? ADDRESS_MAIL_LAT { get; set; }
		[ProtoMember(45)]
		[Editable]
        public double? ADDRESS_MAIL_LONG { get; set; }
		[ProtoMember(46)]
		[Editable]
        public string ADDRESS_OTHER_STREET { get; set; }
		[ProtoMember(47)]
		[Editable]
        public string ADDRESS_OTHER_CITY { get; set; }
		[ProtoMember(48)]
		[Editable]
        public string ADDRESS_OTHER_STATE { get; set; }
		[ProtoMember(49)]
		[Editable]
        public string ADDRESS_OTHER_POSTCODE { get; set; }
		[ProtoMember(50)]
		[Editable]
        public string ADDRESS_OTHER_COUNTRY { get; set; }
		[ProtoMember(51)]
		[Editable]
        public double? ADDRESS_OTHER_LAT { get; set; }
		[ProtoMember(52)]
		[Editable]
        public double? ADDRESS_OTHER_LONG { get; set; }
		/// <summary>
		/// Custom field definitions and the edit and detail layouts travel with the contact in
		/// protobuf, but the custom Serializer skips them.
		/// </summary>
		[ProtoMember(53)]
		[Serializer(Ignore = true)]
		public List<LookupEntityFieldDefinition> CUSTOMFIELDS_METADATA { get; set; }
		[ProtoMember(54)]
		[Serializer(Ignore = true)]
		public ScreenLayoutMetadata EDIT_LAYOUT { get; set; }
		[ProtoMember(55)]
		[Serializer(Ignore = true)]
		public ScreenLayoutMetadata DETAIL_LAYOUT { get; set; }

		/// <summary>
		/// Has no protobuf number, so it is not carried in protobuf messages, and it is also kept
		/// out of JSON and diffs.
		/// </summary>
		[JsonIgnore]
		[DiffIgnore]
		public DateTime? LAST_FULL_SYNC_DATE_UTC { get; set; }

        public void InitializeApiResponse()
        {
            InitializeApiCustomFields(CUSTOMFIELDS, "CONTACT");
        }
	}
}
