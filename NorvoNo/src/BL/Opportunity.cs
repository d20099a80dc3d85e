using System;
using System.Collections.Generic;
using ProtoBuf;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using NorvoNo.Tracking;

namespace NorvoNo.BL
{
	/// <summary>
	/// An Alrivan opportunity.
	/// </summary>
	[Serializable]
	[ProtoContract]
	[EndPoint("Opportunities")]
	[JsonObject(MemberSerialization.OptOut)]
	[CrudUserAction(CrudType.Create, UserAction.Opportunity_Create)]
	[CrudUserAction(CrudType.Update, UserAction.Opportunity_Update)]
	[CrudUserAction(CrudType.Delete, UserAction.Opportunity_Delete)]
	public class Opportunity : BusinessEntityBase, IWorth, ITagsParent<OpportunityTag>, IAssignable,
		IVersionedEntity, IFullSyncableEntity, IStandardLinksParent, IPipelineSubject, IOwnable,
		ISecurable, ICustomFieldsParent, ILinkableViaRelatedItem, IEntityWithAvatar, IEntityId, IFollowable,
		IAdvancedSecurable, IDateActivity, IScreenLayoutMetadataParent
	{
		/// <summary>
		/// Gets or sets the Alrivan ID of the opportunity.
		/// </summary>
		[ProtoMember(1)]
		[MasterKey]
		public long OPPORTUNITY_ID { get; set; }

		/// <summary>
		/// Generic ID alias over OPPORTUNITY_ID, hidden from JSON and diffs to avoid a duplicate
		/// field.
		/// </summary>
		[JsonIgnore]
		[DiffIgnore]
		public long EntityId { get { return OPPORTUNITY_ID; } set { OPPORTUNITY_ID = value; } }

		/// <summary>
		/// Gets or sets the title that's given to the opportunity.
		/// </summary>
		[ProtoMember(2)]
		[Filterable(ResourceName.Name)]
		[Sortable]
		[Editable]
		public string OPPORTUNITY_NAME { get; set; }

		/// <summary>
		/// Gets or sets comments, schedules, and additional details about the opportunity.
		/// </summary>
		[ProtoMember(3)]
		[Filterable(ResourceName.Details)]
		[Editable]
		public string OPPORTUNITY_DETAILS { get; set; }

		/// <summary>
		/// Gets or sets the probability that the opportunity will be completed successfully.
		/// </summary>
		[ProtoMember(4)]
		[Filterable(ResourceName.Probability)]
		[Sortable]
		[Editable]
		public int? PROBABILITY { get; set; }

		/// <summary>
		/// Gets or sets the three-character currency code of the opportunity: http://en.wikipedia.org/wiki/ISO_4217
		/// </summary>
		[ProtoMember(5)]
		[Filterable(ResourceName.Currency)]
		[Editable]
		public string BID_CURRENCY { get; set; }

		/// <summary>
		/// Field number 6 is not declared on any member here; the bid amount is held as a decimal
		/// in BID_AMOUNT_DECIMAL.
		/// </summary>
		public object BID_AMOUNT { get; }


		/// <summary>
		/// Gets or sets the bid type of the opportunity: Fixed Bid, Pay Per Unit, or Hourly Rate.
		/// </summary>
		[ProtoMember(7)]
		[Filterable(ResourceName.BidType, MatchingKind = FilterableMatchingKind.Enumeration, LookupsProperty = "BidType_Localizable")]
		[Editable]
		public string BID_TYPE { get; set; }

		/// <summary>
		/// Gets or sets the bid duration in hours of the opportunity.
		/// </summary>
		[ProtoMember(8)]
		[Filterable(ResourceName.BidDuration)]
		[Editable]
		public int? BID_DURATION { get; set; }

		/// <summary>
		/// Gets or sets the bid amount of the opportunity.
		/// </summary>
		[ProtoMember(9)]
		[Filterable(ResourceName.BidAmount)]
		[Sortable]
		[Editable]
		public decimal? BID_AMOUNT_DECIMAL { get; set; }

		/// <summary>
		/// Gets or sets the forecast close date of the opportunity.
		/// </summary>
		[ProtoMember(10)]
		[Filterable(ResourceName.ForecastCloseDate)]
		[Editable]
		public DateTime? FORECAST_CLOSE_DATE { get; set; }

		/// <summary>
		/// Gets or sets the actual close date of the opportunity.
		/// </summary>
		[ProtoMember(11)]
		public DateTime? ACTUAL_CLOSE_DATE { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the opportunity category (represents a high-level, generic category).
		/// </summary>
		[ProtoMember(12)]
		[ForeignKey(typeof(OpportunityCategory))]
		[Filterable(ResourceName.Category)]
		[Editable]
		public long? CATEGORY_ID { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the pipeline.
		/// </summary>
		[ProtoMember(13)]
		[ForeignKey(typeof(Pipeline))]
		[Filterable(ResourceName.Pipeline)]
		[Editable]
		public long? PIPELINE_ID { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the pipeline stage.
		/// </summary>
		[ProtoMember(14)]
		[ForeignKey(typeof(PipelineStage))]
		[Filterable(ResourceName.Stage)]
		[Editable]
		public long? STAGE_ID { get; set; }

		/// <summary>
		/// Gets or sets the state of the opportunity: Open, Closed Won, Closed Lost, or Suspended.
		/// </summary>
		[ProtoMember(15)]
		[Filterable(ResourceName.State, MatchingKind = FilterableMatchingKind.Enumeration, LookupsProperty = "OpportunityState_Localizable")]
		[Editable]
		public string OPPORTUNITY_STATE { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the opportunity state reason (this particular reason for its corresponding state).
		/// </summary>
		[ProtoMember(16)]
		public long? OPPORTUNITY_STATE_REASON_ID { get; set; }

		/// <summary>
		/// Gets or sets the URL of the opportunity image.
		/// </summary>
		[ProtoMember(17)]
		public string IMAGE_URL { get; set; }

		/// <summary>
		/// Gets or sets the opportunity owner, which is the primary responsible user.
		/// </summary>
		[ProtoMember(18)]
		[ForeignKey(typeof(User))]
		[Filterable(ResourceName.ResponsibleUser)]
		[Editable]
		public int? RESPONSIBLE_USER_ID { get; set; }

		/// <summary>
		/// Gets or sets the opportunity creator.
		/// </summary>
		[ProtoMember(19)]
		[ForeignKey(typeof(User))]
		[Filterable(ResourceName.CreatedByUser)]
		[FilterableJoined(typeof(TeamMember), nameof(TeamMember.TEAM_ID))]
		public int OWNER_USER_ID { get; set; }

		/// <summary>
		/// Gets or sets the creation date of the opportunity.
		/// </summary>
		[ProtoMember(20)]
		[Filterable(ResourceName.DateCreated)]
		[Sortable]
		public DateTime DATE_CREATED_UTC { get; set; }

		/// <summary>
		/// Gets or sets the date the opportunity was updated.
		/// </summary>
		[ProtoMember(21)]
		[Filterable(ResourceName.DateUpdated)]
		[Sortable]
		public DateTime DATE_UPDATED_UTC { get; set; }

		/// <summary>
		/// Gets or sets the custom fields on this opportunity.
		/// </summary>
		[ProtoMember(25)]
		[Editable]
		public List<Field> CUSTOMFIELDS { get; set; }

		/// <summary>
		/// Gets or sets the tags on this opportunity.
		/// </summary>
		[ProtoMember(26)]
		[Editable]
		public List<OpportunityTag> TAGS { get; set; }

		/// <summary>
		/// Gets or sets the links on this opportunty.
		/// </summary>
		[ProtoMember(27)]
		[Editable]
		public List<BL.Link> LINKS { get; set; }

		/// <summary>
		/// Gets or sets a comma-separated list of user IDs who can view the opportunity.
		/// If null, the opportunity can be viewed by anyone who has permission to view opportunities.
		/// </summary>
		[ProtoMember(22)]
		[Editable]
		public string VISIBLE_TO { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the team that can view the opportunity.
		/// If null, the opportunity can be viewed by anyone who has permission to view opportunities.
		/// </summary>
		[ProtoMember(23)]
		[Editable]
		public long? VISIBLE_TEAM_ID { get; set; }

		/// <summary>
		/// Gets or sets a comma-separated list of user IDs who can edit the opportunity.
		/// If null, the opportunity can be edited by anyone who has permission to edit opportunities.
		/// </summary>
		[ProtoMember(24)]
		[Editable]
		public string VISIBLE_USER_IDS { get; set; }

		/// <summary>
		/// Related objects
		/// </summary>
		[ProtoMember(28)]
		[DiffIgnore]
		public Related RELATED { get; set; }

		/// <summary>
		/// Gets or sets if the user can edit.
		/// </summary>
		[ProtoMember(29)]
		public bool CAN_EDIT { get; set; }

		/// <summary>
		/// Gets or sets if the user can delete.
		/// </summary>
		[ProtoMember(30)]
		public bool CAN_DELETE { get; set; }

		/// <summary>
		/// Gets or sets the follow ID.
		/// </summary>
		[ProtoMember(31)]
		public long? FOLLOW_ID { get; set; }

		/// <summary>
		/// Gets or sets the last activity date
		/// </summary>
		[ProtoMember(32)]
		public DateTime? LAST_ACTIVITY_DATE_UTC { get; set; }

		/// <summary>
		/// Gets or sets the next activity date
		/// </summary>
		[ProtoMember(33)]
		public DateTime? NEXT_ACTIVITY_DATE_UTC { get; set; }

		/// <summary>
		/// Gets or sets the custom field metadata
		/// </summary>
		[ProtoMember(34)]
		public List<LookupEntityFieldDefinition> CUSTOMFIELDS_METADATA { get; set; }

		/// <summary>
		/// Gets or sets the edit layout.
		/// </summary>
		[ProtoMember(35)]
		[Serializer(Ignore = true)]
		public ScreenLayoutMetadata EDIT_LAYOUT { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the organization.
		/// </summary>
		[ProtoMember(36)]
		[Editable]
		public long? ORGANISATION_ID { get; set; }

		/// <summary>
		/// Gets or sets the detail layout.
		/// </summary>
		[ProtoMember(37)]
		[Serializer(Ignore = true)]
		public ScreenLayoutMetadata DETAIL_LAYOUT { get; set; }

		/// <summary>
		/// Gets or sets the email address used to automatically create links for emails
		/// </summary>
		[ProtoMember(38)]
		public string LINK_EMAIL_ADDRESS { get; set; }

		/// <summary>
		/// Gets the datetime of the last full sync operation for this entity
		/// </summary>
		[JsonIgnore]
		[DiffIgnore]
		public DateTime? LAST_FULL_SYNC_DATE_UTC { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the price book.
		/// </summary>
		[ProtoMember(39)]
		public long? PRICEBOOK_ID { get; set; }

		/// <summary>
		/// Returns an empty string instead of null when there is no name, trimmed for display.
		/// </summary>
		public override string ToString()
		{
			if (this.OPPORTUNITY_NAME == null)
				return string.Empty;
			return this.OPPORTUNITY_NAME.Trim();
		}

		/// <summary>
		/// Initializes a recently retrieved object from the API
		/// </summary>
		public void InitializeApiResponse()
		{
			// Custom fields arriving from the API are prepared under the "OPPORTUNITY" object key;
			// call this after each fetch, before the fields are used.
			this.InitializeApiCustomFields(CUSTOMFIELDS, "OPPORTUNITY");
		}
	}
}
