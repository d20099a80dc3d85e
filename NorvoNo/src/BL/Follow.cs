/*
 * These classes are the data contracts of a remote API. They cover following records, leads and
 * lead conversion, imports, merge documents, notifications and file attachments. Each serialized
 * property has a fixed ProtoBuf member number for binary transport, and most entity classes also
 * opt in to Newtonsoft JSON. EndPoint attributes give the resource path a type maps to, and
 * CrudUserAction attributes tie create, update and delete to a UserAction value. Entity classes
 * expose EntityId as an alias over their MasterKey property. Some derived values exist only after
 * InitializeApiResponse has run on the instance.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Tracking;
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace NorvoNo.BL
{
    /// <summary>
    /// A follow of one record, which is named by the pair RECORD_ID and RECORD_TYPE. Only Create
    /// (following) and Delete (unfollowing) are mapped to user actions, so this type has no update
    /// action.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("Follows")]
    [CrudUserAction(CrudType.Create, UserAction.Follow_Follow)]
    [CrudUserAction(CrudType.Delete, UserAction.Follow_UnFollow)]
    [JsonObject(MemberSerialization.OptOut)]
    public class Follow : BusinessEntityBase, ICompositeRecordKey
    {
        /// <summary>
        /// ProtoMember numbers identify fields on the wire, so renumbering any of them would stop
        /// existing serialized data from reading back correctly.
        /// </summary>
        [ProtoMember(1)]
        [MasterKey]
        public long FOLLOW_ID { get; set; }

        [ProtoMember(2)]
        public long RECORD_ID { get; set; }

        [ProtoMember(3)]
        public string RECORD_TYPE { get; set; }
    }

    /// <summary>
    /// The only field here is nullable, so a response can carry no follow id at all. Lead.FOLLOW_ID
    /// uses the same nullable shape.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("FollowStatus")]
    [JsonObject(MemberSerialization.OptOut)]
    public class FollowStatus : BusinessEntityBase
    {
        [ProtoMember(1)]
        public long? FOLLOW_ID { get; set; }
    }

	/// <summary>
	/// Unlike most types here, this request neither derives from BusinessEntityBase nor carries a
	/// JsonObject attribute. DOCUMENT_LOOKUP_TEMPLATE_ID is nullable, while DOCUMENT_TEMPLATE_ID
	/// always holds a value.
	/// </summary>
	[Serializable]
	[ProtoContract]
	[EndPoint("GenerateMergeDocument")]
	public class GenerateMergeDocument {
	
		[ProtoMember(1)]
		public long DOCUMENT_TEMPLATE_ID {get;set;}
	
		[ProtoMember(2)]
		public long? DOCUMENT_LOOKUP_TEMPLATE_ID {get;set;}
	
		[ProtoMember(3)]
		public bool IS_LOOKUP {get;set;}
	}

    /// <summary>
    /// Protobuf tags need not be contiguous. Members 1 and 3 are the ones in use, and they must
    /// keep those numbers to stay readable.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("PushNotifications")]
    public class GetNotificationsResponse
    {
        [ProtoMember(1)]
        public List<Notification> NOTIFICATIONS { get; set; }

        [ProtoMember(3)]
        public List<ListHeader> RELATED { get; set; }
    }

    /// <summary>
    /// The member numbers jump from 3 to 9. New fields must avoid every number already used here,
    /// or old and new data would be misread.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [JsonObject(MemberSerialization.OptOut)]
    [EndPoint("GoogleDriveFileAttachments")]
    public class GoogleDriveFileAttachment : BusinessEntityBase, IAttachment, IAdvancedSecurable
    {
        [ProtoMember(1)]
        [MasterKey]
        public long FILE_ID { get; set; }

        [ProtoMember(2)]
        public string FILE_NAME { get; set; }

        [ProtoMember(3)]
        public string URL { get; set; }

        [ProtoMember(9)]
        public Int32 OWNER_USER_ID { get; set; }

        [ProtoMember(10)]
        public DateTime DATE_CREATED_UTC { get; set; }

        [ProtoMember(11)]
        public Boolean CAN_EDIT { get; set; }

        [ProtoMember(12)]
        public Boolean CAN_DELETE { get; set; }

        [ProtoMember(13)]
        public string RECORD_TYPE { get; set; }

        [ProtoMember(14)]
        public long RECORD_ID { get; set; }

        [ProtoMember(15)]
        public String AUTHOR { get; set; }

        #region Extended Properties

        /// <summary>
        /// EntityId is kept out of JSON and diffs, so the key travels only once, as FILE_ID.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId { get { return FILE_ID; } set { FILE_ID = value; } }

        /// <summary>
        /// The setter discards its value, so reading this property always returns DATE_CREATED_UTC.
        /// It has no ProtoMember, so protobuf does not carry it.
        /// </summary>
        public DateTime DATE_UPDATED_UTC { get { return DATE_CREATED_UTC; } set { } }

        #endregion Extended Properties
    }

    /// <summary>
    /// Plain display strings for a header banner; nothing here validates the colour or icon values.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class HeaderMessage
    {
        [ProtoMember(1)]
        public string ICON { get; set; }

        [ProtoMember(2)]
        public string MESSAGE { get; set; }

        [ProtoMember(3)]
        public string TEXT_COLOR { get; set; }

        [ProtoMember(4)]
        public string BACKGROUND_COLOR { get; set; }

        [ProtoMember(5)]
        public string BORDER_COLOR { get; set; }
    }

    /// <summary>
    /// ACTIVITY_COMPLETED is a nullable bool, so it has three states: true, false or not set.
    /// </summary>
    [ProtoContract]
    public class IconValue
    {
        [ProtoMember(1)]
        public string IMAGE_URL { get; set; }

        [ProtoMember(2)]
        public bool? ACTIVITY_COMPLETED { get; set; }

        [ProtoMember(3)]
        public string ICON_NAME { get; set; }
    }

    /// <summary>
    /// Two import limits returned by the Import/ContactLimits endpoint.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("Import/ContactLimits")]
    public class ImportLimit
    {
        [ProtoMember(1)]
        public Int32 MaxBatchSize { get; set; }

        [ProtoMember(2)]
        public Int32 RecordLimit { get; set; }
    }

    /// <summary>
    /// A plain string pair that opts in to the custom Serializer attribute, as Lead does.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [Serializer]
    public class KeyValue
    {
        [ProtoMember(1)]
        public string KEY { get; set; }

        [ProtoMember(2)]
        public string VALUE { get; set; }
    }

    /// <summary>
    /// The endpoint always adds include_converted=True, so converted leads are requested along with
    /// open ones. Create, Update and Delete each map to their own Lead_ user action.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("Leads", Parameters = "include_converted=True")]
    [CrudUserAction(CrudType.Create, UserAction.Lead_Create)]
    [CrudUserAction(CrudType.Update, UserAction.Lead_Edit)]
    [CrudUserAction(CrudType.Delete, UserAction.Lead_Delete)]
    [JsonObject(MemberSerialization.OptOut)]
    [Serializer]
    public class Lead : BusinessEntityBase, IEditableName, IAddress, ITagsParent<LeadTag>
    {
        [ProtoMember(1)]
        [MasterKey]
        public long LEAD_ID { get; set; }

        /// <summary>
        /// An alias for LEAD_ID. It is ignored by JSON and diffs so the key is not duplicated.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId { get { return LEAD_ID; } set { LEAD_ID = value; } }

        /// <summary>
        /// Editable, Filterable (with a ResourceName) and Sortable mark what each field allows. A
        /// property with no Editable attribute, such as OWNER_USER_ID or CONVERTED, is not marked
        /// as editable.
        /// </summary>
        [Editable]
        [ProtoMember(2)]
        public string SALUTATION { get; set; }

        [Filterable(ResourceName.Title)]
        [Sortable]
        [Editable]
        [ProtoMember(3)]
        public string TITLE { get; set; }

        [Filterable(ResourceName.FirstName)]
        [Sortable]
        [Editable]
        [ProtoMember(4)]
        public string FIRST_NAME { get; set; }

        [Filterable(ResourceName.LastName)]
        [Sortable]
        [Editable]
        [ProtoMember(5)]
        public string LAST_NAME { get; set; }

        [Filterable(ResourceName.OrganizationName)]
        [Editable]
        [ProtoMember(6)]
        public string ORGANIZATION_NAME { get; set; }

        [Filterable(ResourceName.Phone)]
        [Editable]
        [ProtoMember(7)]
        public string PHONE_NUMBER { get; set; }

        [Filterable(ResourceName.MobilePhone)]
        [Editable]
        [ProtoMember(8)]
        public string MOBILE_PHONE_NUMBER { get; set; }

        [Filterable(ResourceName.Fax)]
        [Editable]
        [ProtoMember(9)]
        public string FAX_NUMBER { get; set; }

        [Filterable(ResourceName.Email)]
        [Editable]
        [ProtoMember(10)]
        public string EMAIL_ADDRESS { get; set; }

        [Filterable(ResourceName.Website)]
        [Editable]
        [ProtoMember(11)]
        public string WEBSITE_URL { get; set; }

        /// <summary>
        /// Filtering on the owner can also go through a join to TeamMember on TEAM_ID, and the
        /// value is declared a foreign key to User.
        /// </summary>
        [Filterable(ResourceName.CreatedByUser)]
        [FilterableJoined(typeof(TeamMember), nameof(TeamMember.TEAM_ID))]
        [ForeignKey(typeof(User))]
        [ProtoMember(12)]
        public Int32 OWNER_USER_ID { get; set; }

        [Filterable(ResourceName.DateCreated)]
        [Sortable]
        [ProtoMember(13)]
        public DateTime DATE_CREATED_UTC { get; set; }

        [Filterable(ResourceName.DateCreated)]
        [Sortable]
        [ProtoMember(14)]
        public DateTime DATE_UPDATED_UTC { get; set; }

        /// <summary>
        /// The conversion fields carry no Editable attribute. They are filled when a lead is
        /// converted, and each CONVERTED_*_ID stays null for a record that was not created.
        /// </summary>
        [Filterable(ResourceName.LeadStatusConverted)]
        [ProtoMember(15)]
        public Boolean CONVERTED { get; set; }

        [Filterable(ResourceName.DateConverted)]
        [Sortable]
        [ProtoMember(16)]
        public DateTime? CONVERTED_DATE_UTC { get; set; }

        [ProtoMember(17)]
        public long? CONVERTED_CONTACT_ID { get; set; }

        [ProtoMember(18)]
        public long? CONVERTED_ORGANIZATION_ID { get; set; }

        [ProtoMember(19)]
        public long? CONVERTED_OPPORTUNITY_ID { get; set; }

        /// <summary>
        /// VISIBLE_TO and VISIBLE_USER_IDS are kept as raw strings; this class never parses them.
        /// </summary>
        [ProtoMember(20)]
        public String VISIBLE_TO { get; set; }

        [Filterable(ResourceName.ResponsibleUser)]
        [Editable]
        [ForeignKey(typeof(User))]
        [ProtoMember(21)]
        public Int32? RESPONSIBLE_USER_ID { get; set; }

        [Filterable(ResourceName.Industry)]
        [Editable]
        [ProtoMember(22)]
        public String INDUSTRY { get; set; }

        [Filterable(ResourceName.LeadStatus)]
        [Editable]
        [ForeignKey(typeof(LeadStatus))]
        [ProtoMember(23)]
        public long? LEAD_STATUS_ID { get; set; }

        [Filterable(ResourceName.LeadSource)]
        [Editable]
        [ForeignKey(typeof(LeadSource))]
        [ProtoMember(24)]
        public long? LEAD_SOURCE_ID { get; set; }

        [Editable]
        [ProtoMember(25)]
        public long? VISIBLE_TEAM_ID { get; set; }

        [Filterable(ResourceName.NumberOfEmployees)]
        [Editable]
        [ProtoMember(26)]
        public long? EMPLOYEE_COUNT { get; set; }

        [Filterable(ResourceName.LeadRating)]
        [Editable]
        [ProtoMember(27)]
        public long? LEAD_RATING { get; set; }

        [Filterable(ResourceName.Description)]
        [Editable]
        [ProtoMember(28)]
        public String LEAD_DESCRIPTION { get; set; }

        [Editable]
        [ProtoMember(29)]
        public String VISIBLE_USER_IDS { get; set; }

        /// <summary>
        /// The custom field list is prepared for API output by InitializeApiResponse.
        /// </summary>
        [Editable]
        [ProtoMember(30)]
        public List<Field> CUSTOMFIELDS { get; set; }

        /// <summary>
        /// STREET, CITY, STATE, POSTCODE and COUNTRY only forward to the ADDRESS_* properties. They
        /// are excluded from JSON, diffs and the Serializer and have no ProtoMember, so only the
        /// ADDRESS_* values are transmitted.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        [Serializer(Ignore = true)]
        public string STREET { get { return ADDRESS_STREET; } set { ADDRESS_STREET = value; } }

        [JsonIgnore]
        [DiffIgnore]
        [Serializer(Ignore = true)]
        public string CITY { get { return ADDRESS_CITY; } set { ADDRESS_CITY = value; } }

        [JsonIgnore]
        [DiffIgnore]
        [Serializer(Ignore = true)]
        public string STATE { get { return ADDRESS_STATE; } set { ADDRESS_STATE = value; } }

        [JsonIgnore]
        [DiffIgnore]
        [Serializer(Ignore = true)]
        public string POSTCODE { get { return ADDRESS_POSTCODE; } set { ADDRESS_POSTCODE = value; } }

        [JsonIgnore]
        [DiffIgnore]
        [Serializer(Ignore = true)]
        public string COUNTRY { get { return ADDRESS_COUNTRY; } set { ADDRESS_COUNTRY = value; } }

        [Filterable(ResourceName.Street)]
        [Editable]
        [ProtoMember(31)]
        public String ADDRESS_STREET { get; set; }

        [Filterable(ResourceName.City)]
        [Editable]
        [ProtoMember(32)]
        public String ADDRESS_CITY { get; set; }

        [Filterable(ResourceName.State)]
        [Editable]
        [ProtoMember(33)]
        public String ADDRESS_STATE { get; set; }

        [Filterable(ResourceName.PostalCode)]
        [Editable]
        [ProtoMember(34)]
        public String ADDRESS_POSTCODE { get; set; }

        [Filterable(ResourceName.Country)]
        [Editable]
        [ProtoMember(35)]
        public String ADDRESS_COUNTRY { get; set; }

        [Editable]
        [ProtoMember(36)]
        public List<LeadTag> TAGS { get; set; }

        [Editable]
        [ProtoMember(37)]
        public String IMAGE_URL { get; set; }

        /// <summary>
        /// RELATED is skipped by diffs and the Serializer but still travels over protobuf as member
        /// 38.
        /// </summary>
        [DiffIgnore]
        [Serializer(Ignore = true)]
        [ProtoMember(38)]
        public Related RELATED { get; set; }

        [ProtoMember(39)]
        public bool CAN_EDIT { get; set; }

        [ProtoMember(40)]
        public bool CAN_DELETE { get; set; }

        [ProtoMember(41)]
        public long? FOLLOW_ID { get; set; }

        /// <summary>
        /// Activity dates, custom field metadata and layouts are protobuf members that the
        /// Serializer skips.
        /// </summary>
        [Serializer(Ignore = true)]
        [ProtoMember(42)]
        public DateTime? LAST_ACTIVITY_DATE_UTC { get; set; }

        [Serializer(Ignore = true)]
        [ProtoMember(43)]
        public DateTime? NEXT_ACTIVITY_DATE_UTC { get; set; }

        [Serializer(Ignore = true)]
        [ProtoMember(44)]
        public List<LookupEntityFieldDefinition> CUSTOMFIELDS_METADATA { get; set; }

        [Serializer(Ignore = true)]
        [ProtoMember(45)]
        public ScreenLayoutMetadata EDIT_LAYOUT { get; set; }

        [Serializer(Ignore = true)]
        [ProtoMember(46)]
        public ScreenLayoutMetadata DETAIL_LAYOUT { get; set; }

        [ProtoMember(47)]
        public String LINK_EMAIL_ADDRESS { get; set; }

        /// <summary>
        /// This property has no ProtoMember and is ignored by JSON, so neither format carries it.
        /// It exists only on the local instance.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public DateTime? LAST_FULL_SYNC_DATE_UTC { get; set; }

        /// <summary>
        /// The display text comes from AlrivanServices.UserSettings.GetFullName, not from the name
        /// fields directly.
        /// </summary>
        public override string ToString()
        {
            return AlrivanServices.UserSettings.GetFullName(this);
        }

        /// <summary>
        /// Passes the custom fields to the inherited InitializeApiCustomFields together with the
        /// entity type name "LEAD".
        /// </summary>
        public void InitializeApiResponse()
        {
            InitializeApiCustomFields(CUSTOMFIELDS, "LEAD");
        }
    }

    /// <summary>
    /// Parameters for the Convert endpoint. An existing organisation or contact can be named by its
    /// nullable ID alongside the name fields. The task fields describe a task that is created as
    /// part of the conversion.
    /// </summary>
    [Serializable]
    [EndPoint("Convert")]
    [ProtoContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class LeadConversion : Glider.IExecutionParameters
    {
        [ProtoMember(1)]
        public string OPPORTUNITY_NAME { get; set; }

        [ProtoMember(2)]
        public Int32 RESPONSIBLE_USER_ID { get; set; }

        [ProtoMember(3)]
        public Boolean SEND_EMAIL_TO_RESPONSIBLE_USER { get; set; }

        [ProtoMember(4)]
        public String ORGANISATION_NAME { get; set; }

        [ProtoMember(5)]
        public long? ORGANISATION_ID { get; set; }

        [ProtoMember(6)]
        public String TASK_NAME { get; set; }

        [ProtoMember(7)]
        public DateTime? TASK_DUE_DATE { get; set; }

        [ProtoMember(8)]
        public DateTime? TASK_START_DATE { get; set; }

        [ProtoMember(9)]
        public long? TASK_CATEGORY_ID { get; set; }

        [ProtoMember(10)]
        public String CONTACT_NAME { get; set; }

        [ProtoMember(11)]
        public long? CONTACT_ID { get; set; }

        [ProtoMember(12)]
        public DateTime? REMINDER_DATE_UTC { get; set; }

        [ProtoMember(13)]
        public Int16? PERCENT_COMPLETE { get; set; }

        [ProtoMember(14)]
        public Int16? PRIORITY { get; set; }

        [ProtoMember(15)]
        public string STATUS { get; set; }

        /// <summary>
        /// Always CreateAndUpdate, whatever values the other properties hold.
        /// </summary>
        public Glider.ExecutionMethod ExecutionMethod
        {
            get
            {
                return Glider.ExecutionMethod.CreateAndUpdate;
            }
        }
    }

    /// <summary>
    /// Each IResult&lt;T&gt;.Items is implemented explicitly because all five interfaces share the
    /// name Items with different element types. A caller must therefore view the object as
    /// IResult&lt;Lead&gt;, IResult&lt;Task&gt; and so on to reach each list.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class LeadConversionResult : IResult<Lead>, IResult<Opportunity>, IResult<Contact>, IResult<Organisation>, IResult<Task>
    {
        [ProtoMember(1)]
        public Lead LEAD { get; set; }

        [ProtoMember(2)]
        public Opportunity OPPORTUNITY { get; set; }

        [ProtoMember(3)]
        public Contact CONTACT { get; set; }

        [ProtoMember(4)]
        public Organisation ORGANISATION { get; set; }

        [ProtoMember(5)]
        public Task TASK { get; set; }

        /// <summary>
        /// Each list is built from its single property through ToListIfNotNull on every read.
        /// </summary>
        List<Lead> IResult<Lead>.Items{ get { return LEAD.ToListIfNotNull(); } }

        List<Opportunity> IResult<Opportunity>.Items { get { return OPPORTUNITY.ToListIfNotNull(); } }

        List<Contact> IResult<Contact>.Items { get { return CONTACT.ToListIfNotNull(); } }

        List<Organisation> IResult<Organisation>.Items { get { return ORGANISATION.ToListIfNotNull(); } }

        List<Task> IResult<Task>.Items { get { return TASK.ToListIfNotNull(); } }
    }

    /// <summary>
    /// ID has no ProtoMember, so protobuf carries only the LEADS list.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("Import/Leads")]
    public class LeadImport : IBusinessEntity
    {
        [ProtoMember(1)]
        public List<Lead> LEADS { get; set; }

        public long ID { get; set; }
    }

    /// <summary>
    /// The master key is member 4 rather than 1; the protobuf numbering is independent of which
    /// property is the key.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("LeadSources")]
    [JsonObject(MemberSerialization.OptOut)]
    public class LeadSource : BusinessEntityBase, IEntityId
    {
        [ProtoMember(1)]
        public long FIELD_ORDER { get; set; }

        [ProtoMember(2)]
        public String LEAD_SOURCE { get; set; }

        [ProtoMember(3)]
        public Boolean DEFAULT_VALUE { get; set; }

        [ProtoMember(4)]
        [MasterKey]
        public long LEAD_SOURCE_ID { get; set; }

        public long EntityId { get { return LEAD_SOURCE_ID; } set { LEAD_SOURCE_ID = value; } }

        /// <summary>
        /// Returns LEAD_SOURCE as it is, so the result is null when that field is unset.
        /// </summary>
        public override string ToString()
        {
            return LEAD_SOURCE;
        }
    }

    /// <summary>
    /// Statuses are also requested with include_converted=True, so the converted status is included
    /// in the list.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("LeadStatuses", Parameters = "include_converted=True")]
    [JsonObject(MemberSerialization.OptOut)]
    public class LeadStatus : BusinessEntityBase, IEntityId
    {
        [ProtoMember(1)]
        [MasterKey]
        public long LEAD_STATUS_ID { get; set; }

        [ProtoMember(2)]
        public String LEAD_STATUS { get; set; }

        [ProtoMember(3)]
        public bool DEFAULT_STATUS { get; set; }

        [ProtoMember(4)]
        public Int16? STATUS_TYPE { get; set; }

        [ProtoMember(5)]
        public int FIELD_ORDER { get; set; }

        [ProtoMember(6)]
        public string LABEL { get; set; }

        /// <summary>
        /// This field has no ProtoMember and stays null until InitializeApiResponse runs.
        /// </summary>
        public string LEAD_STATUS_SIMPLIFIED { get; set; }


        public long EntityId { get { return LEAD_STATUS_ID; } set { LEAD_STATUS_ID = value; } }

        /// <summary>
        /// Returns LABEL rather than LEAD_STATUS, so the display text can differ from the name used
        /// by InitializeApiResponse.
        /// </summary>
        public override string ToString()
        {
            return LABEL;
        }

        /// <summary>
        /// Sets LEAD_STATUS_SIMPLIFIED from STATUS_TYPE. For example, 0 gives "Open". A value of 2,
        /// or a null STATUS_TYPE, falls through to default and gives "Unknown", because null never
        /// matches a constant case.
        /// </summary>
        public void InitializeApiResponse()
        {
            switch (STATUS_TYPE)
            {
                case 0:
                    LEAD_STATUS_SIMPLIFIED = "Open";
                    break;

                case 1:
                    // With STATUS_TYPE 1, the result is "Converted" only when LEAD_STATUS after
                    // ToTitleCase equals exactly "Converted"; otherwise it is "Closed". A null
                    // LEAD_STATUS makes ?. yield null, which compares unequal and also gives
                    // "Closed".
                    LEAD_STATUS_SIMPLIFIED = LEAD_STATUS?.ToTitleCase() == "Converted" ? "Converted" : "Closed";
                    break;

                default:
                    LEAD_STATUS_SIMPLIFIED = "Unknown";
                    break;
            }
        }
    }
}
