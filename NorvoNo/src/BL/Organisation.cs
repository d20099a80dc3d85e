/*
 * Holds one Organisation: its name, background, owner, dates, visibility settings, custom fields,
 * dates, tags, links, social profiles, phone numbers and billing and shipping addresses. Each
 * ProtoMember number is the wire key for protobuf. Changing or reusing a number changes how
 * existing payloads are read, and numbers 12, 13 and 44 are unused here. Most interfaces are met
 * by members with matching names. EntityId and HomogenousLinks are aliases onto ORGANISATION_ID
 * and ORGANISATIONLINKS. ToString gives a trimmed, never-null name, and InitializeApiResponse
 * hands the custom fields to a base helper.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    /// <summary>
    /// Business Entity Type: Organisation. Used with the REST API with the <c>/Organisations</c> endpoint.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [JsonObject(MemberSerialization.OptOut)]
    [EndPoint("Organisations")]
    [Tracking.CrudUserAction(CrudType.Create, UserAction.Organization_Create)]
    [Tracking.CrudUserAction(CrudType.Update, UserAction.Organization_Update)]
    [Tracking.CrudUserAction(CrudType.Delete, UserAction.Organization_Delete)]
    public class Organisation : BusinessEntityBase, ITagsParent<OrganisationTag>, IVersionedEntity, IFullSyncableEntity, IBusinessEntity, IFTSIndexable,
        IHomogenousLinksParent<OrganisationLink>, IStandardLinksParent, IOwnable, ISecurable, ICustomFieldsParent, IRememberDatesParent<OrganisationDate>, ILinkableViaRelatedItem,
        IEntityWithAvatar, IEntityId, IFollowable, IAdvancedSecurable, IDateActivity, IScreenLayoutMetadataParent,ISocialProfileParent
    {
        #region Managed Properties (DataTransfer & Storage)

        /// <summary>
        /// Unique Identifier for this Organisation.
        /// </summary>
        [ProtoMember(1)]
        [MasterKey]
        public long ORGANISATION_ID { get; set; }

        /// <summary>
        /// Delegates to <c>ORGANISATION_ID</c>.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId { get { return ORGANISATION_ID; } set { ORGANISATION_ID = value; } }

        /// <summary>
        /// The Organisation's name.
        /// </summary>
        [ProtoMember(2)]
        [Filterable(ResourceName.OrganizationName)]
        [Sortable]
        [Editable]
        public string ORGANISATION_NAME { get; set; }
        
        /// <summary>
        /// Free-form text.
        /// </summary>
        [ProtoMember(3)]
        [Editable]
        public string BACKGROUND { get; set; }

        /// <summary>
        /// URL of the Organisation's image.
        /// </summary>
        [ProtoMember(4)]
        public string IMAGE_URL { get; set; }

        /// <summary>
        /// Foreign Key to the owning <see cref="User"/>.
        /// </summary>
        [ProtoMember(5)]
        [ForeignKey(typeof(User))]
        [Filterable(ResourceName.CreatedByUser)]
        [FilterableJoined(typeof(TeamMember), "TEAM_ID")]
        [Sortable]
        public int OWNER_USER_ID { get; set; }

        /// <summary>
        /// Creation date (UTC).
        /// </summary>
        [ProtoMember(6)]
        [Filterable(ResourceName.DateCreated)]
        [Sortable]
        public DateTime DATE_CREATED_UTC { get; set; }

        /// <summary>
        /// Last update date (UTC).
        /// </summary>
        [ProtoMember(7)]
        [Filterable(ResourceName.DateUpdated)]
        [Sortable]
        public DateTime DATE_UPDATED_UTC { get; set; }

        /// <summary>
        /// VISIBLE_TO, VISIBLE_TEAM_ID and VISIBLE_USER_IDS are the same three members that
        /// PermissionsInfo exposes for ISecurable.
        /// </summary>
        [ProtoMember(8)]
        [Editable]
        public string VISIBLE_TO { get; set; }

        [ProtoMember(9)]
        [Editable]
        public long? VISIBLE_TEAM_ID { get; set; }

        [ProtoMember(10)]
        [Editable]
        public string VISIBLE_USER_IDS { get; set; }

        /// <summary>
        /// This is the list that InitializeApiResponse passes, together with "ORGANISATION", to
        /// InitializeApiCustomFields.
        /// </summary>
        [ProtoMember(11)]
        [Editable]
        public List<Field> CUSTOMFIELDS { get; set; }

        /// <summary>
        /// Child date rows; each OrganisationDate points back here through its own ORGANISATION_ID.
        /// This meets IRememberDatesParent&lt;OrganisationDate&gt;.
        /// </summary>
        [ProtoMember(14)]
        [Editable]
        public List<OrganisationDate> DATES { get; set; }

        /// <summary>
        /// Child OrganisationTag rows, which meet ITagsParent&lt;OrganisationTag&gt;. Each tag
        /// carries this organisation's id in its ORGANISATION_ID.
        /// </summary>
        [ProtoMember(15)]
        [Editable]
        public List<OrganisationTag> TAGS { get; set; }

        [ProtoMember(16)]
        [Editable]
        public List<Link> LINKS { get; set; }

        /// <summary>
        /// Organisation-to-organisation links, kept apart from the general LINKS list above. They
        /// are also exposed as HomogenousLinks.
        /// </summary>
        [ProtoMember(17)]
        [Editable]
        public List<OrganisationLink> ORGANISATIONLINKS { get; set; }

        /// <summary>
        /// Delegates to <c>ORGANISATIONLINKS</c>.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public List<OrganisationLink> HomogenousLinks
        {
            // Both accessors share one list reference, so edits made through either name affect
            // the same list. JsonIgnore and DiffIgnore stop it being written or compared a second
            // time.
            get { return ORGANISATIONLINKS; }
            set { ORGANISATIONLINKS = value; }
        }
        
        /// <summary>
        /// This is serialized but skipped by DiffIgnore, so changes to RELATED do not count as
        /// differences.
        /// </summary>
        [ProtoMember(18)]
        [DiffIgnore]
        public Related RELATED { get; set; }

        /// <summary>
        /// CAN_EDIT and CAN_DELETE are serialized but not marked Editable, unlike the data fields.
        /// </summary>
        [ProtoMember(19)]
        public bool CAN_EDIT { get; set; }

        [ProtoMember(20)]
        public bool CAN_DELETE { get; set; }

        [ProtoMember(21)]
        public long? FOLLOW_ID { get; set; }

        /// <summary>
        /// LAST_ACTIVITY_DATE_UTC and NEXT_ACTIVITY_DATE_UTC are nullable. Null means no activity
        /// date rather than a default DateTime.
        /// </summary>
        [ProtoMember(22)]
        public DateTime? LAST_ACTIVITY_DATE_UTC { get; set; }

        [ProtoMember(23)]
        public DateTime? NEXT_ACTIVITY_DATE_UTC { get; set; }

        /// <summary>
        /// The three SOCIAL_ fields hold the profile values that go with ISocialProfileParent.
        /// </summary>
        [ProtoMember(24)]
        [Editable]
        public string SOCIAL_LINKEDIN { get; set; }

        [ProtoMember(25)]
        [Editable]
        public string SOCIAL_FACEBOOK { get; set; }

        [ProtoMember(26)]
        [Editable]
        public string SOCIAL_TWITTER { get; set; }

        #endregion

        #region Contact & Address Properties

        /// <summary>
        /// Phone number.
        /// </summary>
        [ProtoMember(27)]
        [Editable]
        public string PHONE { get; set; }

        /// <summary>
        /// Fax number.
        /// </summary>
        [ProtoMember(28)]
        [Editable]
        public string PHONE_FAX { get; set; }

        [ProtoMember(29)]
        [Editable]
        public string WEBSITE { get; set; }

        /// <summary>
        /// Billing fields run from protobuf 30 to 36 and shipping fields from 37 to 43, in the same
        /// street, city, state, postcode, country, lat, long order.
        /// </summary>
        [ProtoMember(30)]
        [Editable]
        public string ADDRESS_BILLING_STREET { get; set; }

        [ProtoMember(31)]
        [Editable]
        public string ADDRESS_BILLING_CITY { get; set; }

        [ProtoMember(32)]
        [Editable]
        public string ADDRESS_BILLING_STATE { get; set; }

        [ProtoMember(33)]
        [Editable]
        public string ADDRESS_BILLING_POSTCODE { get; set; }

        [ProtoMember(34)]
        [Editable]
        public string ADDRESS_BILLING_COUNTRY { get; set; }

        /// <summary>
        /// Coordinates are nullable, so "no coordinate" stays distinct from 0, which is a real
        /// latitude or longitude.
        /// </summary>
        [ProtoMember(35)]
        [Editable]
        public double? ADDRESS_BILLING_LAT { get; set; }

        [ProtoMember(36)]
        [Editable]
        public double? ADDRESS_BILLING_LONG { get; set; }

        [ProtoMember(37)]
        [Editable]
        public string ADDRESS_SHIP_STREET { get; set; }

        [ProtoMember(38)]
        [Editable]
        public string ADDRESS_SHIP_CITY { get; set; }

        [ProtoMember(39)]
        [Editable]
        public string ADDRESS_SHIP_STATE { get; set; }

        [ProtoMember(40)] 
        [Editable]
        public string ADDRESS_SHIP_POSTCODE { get; set; }

        [ProtoMember(41)]
        [Editable]
        public string ADDRESS_SHIP_COUNTRY { get; set; }

        [ProtoMember(42)]
        [Editable]
        public double? ADDRESS_SHIP_LAT { get; set; }

        [ProtoMember(43)]
        [Editable]
        public double? ADDRESS_SHIP_LONG { get; set; }

        /// <summary>
        /// Numbering resumes at 45 after 43; 44 is not assigned to any member.
        /// </summary>
        [ProtoMember(45)]
        [Editable]
        public List<OrganisationEmailDomain> EMAILDOMAINS { get; set; }

        /// <summary>
        /// CUSTOMFIELDS_METADATA is serialized but not marked Editable, unlike CUSTOMFIELDS.
        /// </summary>
        [ProtoMember(46)]
        public List<LookupEntityFieldDefinition> CUSTOMFIELDS_METADATA { get; set; }

        /// <summary>
        /// EDIT_LAYOUT and DETAIL_LAYOUT carry both a protobuf number and Serializer(Ignore =
        /// true). They back IScreenLayoutMetadataParent.
        /// </summary>
        [ProtoMember(47)]
        [Serializer(Ignore = true)]
        public ScreenLayoutMetadata EDIT_LAYOUT { get; set; }

        [ProtoMember(48)]
        [Serializer(Ignore = true)]
        public ScreenLayoutMetadata DETAIL_LAYOUT { get; set; }

        #endregion

        #region Implementation of IFullSyncableEntity

        /// <summary>
        /// LAST_FULL_SYNC_DATE_UTC has no protobuf number and is excluded from JSON and diffs.
        /// Neither serializer carries it.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public DateTime? LAST_FULL_SYNC_DATE_UTC { get; set; }

        #endregion

        #region Method Overrides

        /// <summary>
        /// Easy way to see the Organisation's Name or <c>string.Empty</c> if <see cref="ORGANISATION_NAME"/> is <c>null</c>.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null name gives string.Empty, so callers never get null from ToString.
            if (ORGANISATION_NAME == null)
                return string.Empty;
            // Trimming removes outer spaces, so " North Depot " becomes "North Depot", and a name
            // of only spaces becomes "".
            return ORGANISATION_NAME.Trim();
        }

        #endregion

        #region IApiResponse

        public void InitializeApiResponse()
        {
            // The live CUSTOMFIELDS list is passed, not a copy, so whatever the helper does to
            // that list shows on this Organisation.
            InitializeApiCustomFields(CUSTOMFIELDS, "ORGANISATION");
        }

        #endregion
    }
}
