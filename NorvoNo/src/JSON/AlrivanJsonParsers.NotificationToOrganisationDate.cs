#region GeneratedComment

// PLATFORM = CS
// MODE = DEFAULT
// VERSION = 2020.02.22
// GENERATED ON = 5-3-2021 3:23:36 PM
// TEMPLATENAME = API.Reference.PCL
// APIURL = http://localhost:50111/api/json/metadata?DataModel=v3.1
// YOU SHOULD NOT MODIFY THIS FILE. MODIFY THE ACTUAL TEMPLATE
// NAME ABOVE AND THEN RUN CODEGEN AGAIN.
//

#endregion

// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleNoteLink (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfNoteLink (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleNotification (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfNotification (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleNumericRange (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfNumericRange (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleObjectPermissions (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfObjectPermissions (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleOpportunity (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfOpportunity (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleOpportunityCategory (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfOpportunityCategory (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleOpportunityConversion (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfOpportunityConversion (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleOpportunityConversionResult (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfOpportunityConversionResult (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleOpportunityStateReason (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfOpportunityStateReason (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleOpportunityTag (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfOpportunityTag (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleOpportunityWithBulkObject (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfOpportunityWithBulkObject (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleOrganisation (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfOrganisation (No SchemaName available of END_ARRAY)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadSingleOrganisationDate (No SchemaName available of END_OBJECT)
// REQUIREDJSONMETHODS: GENERATED: NorvoNo.JSON.AlrivanJsonParsers.ReadListOfOrganisationDate (No SchemaName available of END_ARRAY)

using System;

namespace NorvoNo.JSON
{
	/* This class represents the set of JSON Parsing functions for the root Relationship. 
	 * It is inherited from JsonParserBase which basically has a constructor 
	 * that takes a JSON Stream and a set of Parsing functions on primitive types.
	 */
	public partial class AlrivanJsonParsers : JsonParserBase
	{
		// GENERATED: STARTENTITY = NoteLink

		public NorvoNo.BL.NoteLink ReadSingleNoteLink()
		{
			// A fresh object is made for every read, so values from an earlier reply never carry
			// over. Members absent from the JSON keep their constructor defaults.
			NorvoNo.BL.NoteLink result = new NorvoNo.BL.NoteLink();
			this.ReadAllFields<NorvoNo.BL.NoteLink>(result, ReadFieldOfNoteLink);
			return result;
		}
		public System.Collections.Generic.List<NorvoNo.BL.NoteLink> ReadListOfNoteLink()
		{
			return this.ReadList<NorvoNo.BL.NoteLink>(ReadFieldOfNoteLink);
		}

		private Boolean ReadFieldOfNotification(string field, NorvoNo.BL.Notification x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = Notification

			case "NOTIFICATION_ID": 
				// The identifier is also copied into the shared BusinessEntityBase.ID so that
				// generic code can work with any entity. If the reply has no "NOTIFICATION_ID"
				// member, this case never runs and ID keeps its default value.
				x.NOTIFICATION_ID = ReadValueLong(); 
				// ESCAPED CODE FOR NotificationId ON NotificationBase
				((NorvoNo.BL.Contracts.BusinessEntityBase)x).ID = x.NOTIFICATION_ID;
				// END-ESCAPED CODE FOR NotificationId ON NotificationBase
				return true;
			// GENERATED: LOOP ATTRIBUTES OF Notification ANDISNOT RELAMAN ANDNOT RELEXTMAN
			case "TYPE": x.TYPE = ReadValueText(); return true;
			case "DATE_CREATED_UTC": x.DATE_CREATED_UTC = ReadValueDate(); return true;
			case "DATE_UPDATED_UTC": x.DATE_UPDATED_UTC = ReadValueDate(); return true;
			case "MESSAGE": x.MESSAGE = ReadValueText(); return true;
			case "SUBJECT_ID": x.SUBJECT_ID = ReadValueLongNullable(); return true;
			case "SUBJECT_TYPE": x.SUBJECT_TYPE = ReadValueText(); return true;
			case "IS_READ": x.IS_READ = ReadValueBoolean(); return true;
			// Returning false tells ReadAllFields or ReadList that this name was not consumed
			// here. How the unread value is then handled is up to the base class.
			default: return false;
			}
		}

		/// <summary>
		/// No post-read step is needed here, because Notification has no child records that need
		/// their parent's identifier.
		/// </summary>
		public NorvoNo.BL.Notification ReadSingleNotification()
		{
			NorvoNo.BL.Notification result = new NorvoNo.BL.Notification();
			this.ReadAllFields<NorvoNo.BL.Notification>(result, ReadFieldOfNotification);
			return result;
		}
		public System.Collections.Generic.List<NorvoNo.BL.Notification> ReadListOfNotification()
		{
			return this.ReadList<NorvoNo.BL.Notification>(ReadFieldOfNotification);
		}

		private Boolean ReadFieldOfNumericRange(string field, NorvoNo.BL.NumericRange x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = NumericRange

			case "MIN": x.MIN = ReadValueInt(); return true;
			// MIN and MAX are stored exactly as sent. No check is made that MIN is not greater
			// than MAX.
			case "MAX": x.MAX = ReadValueInt(); return true;
			default: return false;
			}
		}

		public NorvoNo.BL.NumericRange ReadSingleNumericRange()
		{
			NorvoNo.BL.NumericRange result = new NorvoNo.BL.NumericRange();
			this.ReadAllFields<NorvoNo.BL.NumericRange>(result, ReadFieldOfNumericRange);
			return result;
		}
		public System.Collections.Generic.List<NorvoNo.BL.NumericRange> ReadListOfNumericRange()
		{
			return this.ReadList<NorvoNo.BL.NumericRange>(ReadFieldOfNumericRange);
		}

		private Boolean ReadFieldOfObjectPermissions(string field, NorvoNo.BL.ObjectPermissions x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = ObjectPermissions

			case "OBJECT_TYPE": x.OBJECT_TYPE = ReadValueText(); return true;
			case "CAN_READ": x.CAN_READ = ReadValueBoolean(); return true;
			case "CAN_CREATE": x.CAN_CREATE = ReadValueBoolean(); return true;
			case "CAN_EDIT": x.CAN_EDIT = ReadValueBoolean(); return true;
			case "CAN_DELETE": x.CAN_DELETE = ReadValueBoolean(); return true;
			case "OBJECT_SINGULAR_LABEL": x.OBJECT_SINGULAR_LABEL = ReadValueText(); return true;
			case "OBJECT_PLURAL_LABEL": x.OBJECT_PLURAL_LABEL = ReadValueText(); return true;
			case "OBJECT_ICON": x.OBJECT_ICON = ReadValueText(); return true;
			default: return false;
			}
		}

		public NorvoNo.BL.ObjectPermissions ReadSingleObjectPermissions()
		{
			NorvoNo.BL.ObjectPermissions result = new NorvoNo.BL.ObjectPermissions();
			this.ReadAllFields<NorvoNo.BL.ObjectPermissions>(result, ReadFieldOfObjectPermissions);
			return result;
		}
		public System.Collections.Generic.List<NorvoNo.BL.ObjectPermissions> ReadListOfObjectPermissions()
		{
			return this.ReadList<NorvoNo.BL.ObjectPermissions>(ReadFieldOfObjectPermissions);
		}

		private Boolean ReadFieldOfOpportunity(string field, NorvoNo.BL.Opportunity x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = Opportunity

			case "OPPORTUNITY_ID": 
				// Same rule as the other entities: the base ID follows OPPORTUNITY_ID only when
				// that member is present in the JSON.
				x.OPPORTUNITY_ID = ReadValueLong(); 
				// ESCAPED CODE FOR OpportunityId ON BusinessEntityBase
				((NorvoNo.BL.Contracts.BusinessEntityBase)x).ID = x.OPPORTUNITY_ID;
				// END-ESCAPED CODE FOR OpportunityId ON BusinessEntityBase
				return true;
			case "OPPORTUNITY_NAME": x.OPPORTUNITY_NAME = ReadValueText(); return true;
			case "OPPORTUNITY_DETAILS": x.OPPORTUNITY_DETAILS = ReadValueText(); return true;
			// Nullable readers are used where the service may send null, for example no
			// probability. OWNER_USER_ID below uses the non-nullable ReadValueInt, so it always
			// ends up with a plain int value.
			case "PROBABILITY": x.PROBABILITY = ReadValueIntNullable(); return true;
			case "BID_CURRENCY": x.BID_CURRENCY = ReadValueText(); return true;
			case "BID_TYPE": x.BID_TYPE = ReadValueText(); return true;
			case "BID_DURATION": x.BID_DURATION = ReadValueIntNullable(); return true;
			// The bid amount is read as a nullable decimal, not a double, so monetary values keep
			// their decimal digits exactly.
			case "BID_AMOUNT_DECIMAL": x.BID_AMOUNT_DECIMAL = ReadValueDecimalNullable(); return true;
			case "FORECAST_CLOSE_DATE": x.FORECAST_CLOSE_DATE = ReadValueDateNullable(); return true;
			case "ACTUAL_CLOSE_DATE": x.ACTUAL_CLOSE_DATE = ReadValueDateNullable(); return true;
			case "CATEGORY_ID": x.CATEGORY_ID = ReadValueLongNullable(); return true;
			case "PIPELINE_ID": x.PIPELINE_ID = ReadValueLongNullable(); return true;
			case "STAGE_ID": x.STAGE_ID = ReadValueLongNullable(); return true;
			case "OPPORTUNITY_STATE": x.OPPORTUNITY_STATE = ReadValueText(); return true;
			case "OPPORTUNITY_STATE_REASON_ID": x.OPPORTUNITY_STATE_REASON_ID = ReadValueLongNullable(); return true;
			case "IMAGE_URL": x.IMAGE_URL = ReadValueText(); return true;
			case "RESPONSIBLE_USER_ID": x.RESPONSIBLE_USER_ID = ReadValueIntNullable(); return true;
			case "OWNER_USER_ID": x.OWNER_USER_ID = ReadValueInt(); return true;
			case "DATE_CREATED_UTC": x.DATE_CREATED_UTC = ReadValueDate(); return true;
			case "DATE_UPDATED_UTC": x.DATE_UPDATED_UTC = ReadValueDate(); return true;
			case "CUSTOMFIELDS": x.CUSTOMFIELDS = ReadListOfField(); return true;
			// Tags carry only TAG_NAME in the JSON. OPPORTUNITY_ID is assigned afterwards from the
			// parent opportunity.
			case "TAGS": x.TAGS = ReadListOfOpportunityTag(); return true;
			case "LINKS": x.LINKS = ReadListOfLink(); return true;
			case "VISIBLE_TO": x.VISIBLE_TO = ReadValueText(); return true;
			case "VISIBLE_TEAM_ID": x.VISIBLE_TEAM_ID = ReadValueLongNullable(); return true;
			case "VISIBLE_USER_IDS": x.VISIBLE_USER_IDS = ReadValueText(); return true;
			// A JSON null for RELATED leaves the property null, and InitializeApiResponse only
			// descends when it is non-null.
			case "RELATED": 
				x.RELATED = this.ReadValueObject<NorvoNo.BL.Related>(ReadSingleRelated); 
				return true;
			case "CAN_EDIT": x.CAN_EDIT = ReadValueBoolean(); return true;
			case "CAN_DELETE": x.CAN_DELETE = ReadValueBoolean(); return true;
			case "FOLLOW_ID": x.FOLLOW_ID = ReadValueLongNullable(); return true;
			case "LAST_ACTIVITY_DATE_UTC": x.LAST_ACTIVITY_DATE_UTC = ReadValueDateNullable(); return true;
			case "NEXT_ACTIVITY_DATE_UTC": x.NEXT_ACTIVITY_DATE_UTC = ReadValueDateNullable(); return true;
			case "CUSTOMFIELDS_METADATA": x.CUSTOMFIELDS_METADATA = ReadListOfLookupEntityFieldDefinition(); return true;
			// EDIT_LAYOUT and DETAIL_LAYOUT are read by the same reader into separate objects.
			// Each one is initialised on its own after the read.
			case "EDIT_LAYOUT": 
				x.EDIT_LAYOUT = this.ReadValueObject<NorvoNo.BL.ScreenLayoutMetadata>(ReadSingleScreenLayoutMetadata); 
				return true;
			case "ORGANISATION_ID": x.ORGANISATION_ID = ReadValueLongNullable(); return true;
			case "DETAIL_LAYOUT": 
				x.DETAIL_LAYOUT = this.ReadValueObject<NorvoNo.BL.ScreenLayoutMetadata>(ReadSingleScreenLayoutMetadata); 
				return true;
			case "LINK_EMAIL_ADDRESS": x.LINK_EMAIL_ADDRESS = ReadValueText(); return true;
			case "PRICEBOOK_ID": x.PRICEBOOK_ID = ReadValueLongNullable(); return true;
			default: return false;
			}
		}

		public NorvoNo.BL.Opportunity ReadSingleOpportunity()
		{
			NorvoNo.BL.Opportunity result = new NorvoNo.BL.Opportunity();
			this.ReadAllFields<NorvoNo.BL.Opportunity>(result, ReadFieldOfOpportunity);
			// This must come after ReadAllFields. Before that, OPPORTUNITY_ID and the child lists
			// may still be unset, and the tags would get a default parent identifier.
			InitializeApiResponse(result);
			return result;
		}
		public System.Collections.Generic.List<NorvoNo.BL.Opportunity> ReadListOfOpportunity()
		{
			// ReadList is given only the field reader, so it does no post-read work itself. Each
			// element is initialised in the loop below.
			System.Collections.Generic.List<NorvoNo.BL.Opportunity> result = this.ReadList<NorvoNo.BL.Opportunity>(ReadFieldOfOpportunity);
			// ReadList may return null, for example for a JSON null. The null is passed through
			// unchanged rather than replaced by an empty list.
			if(result != null)
			{
				foreach(NorvoNo.BL.Opportunity x in result)
				{
					InitializeApiResponse(x);
				}
			}
			return result;
		}

		/// <summary>
		/// Runs only after every field of the opportunity has been read. JSON members can come in
		/// any order, so "TAGS" may be read before "OPPORTUNITY_ID". Copying the parent identifier
		/// into each tag at read time could then store the default value instead of the real one.
		/// The entity's own InitializeApiResponse is called last, once the related object, custom
		/// field metadata and both layouts have been initialised.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.Opportunity x)
		{
			// ESCAPED CODE FOR ForwardReference RELATED ON OpportunityTag IN Opportunity
			// Go back up the chain to get the parent entity's identifier
			if(x.TAGS != null) { foreach(NorvoNo.BL.OpportunityTag v in x.TAGS) { v.OPPORTUNITY_ID = x.OPPORTUNITY_ID; } }
			// END-ESCAPED CODE FOR ForwardReference RELATED ON OpportunityTag IN Opportunity
			// GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Opportunity.RELATED OF TYPE Related
			if(x.RELATED != null)
			{
				InitializeApiResponse(x.RELATED);
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Opportunity.RELATED OF TYPE Related
			// GENERATED: INITIALIZEAPIRESPONSE FOR LISTATTRIBUTE Opportunity.CUSTOMFIELDS_METADATA OF TYPE LookupEntityFieldDefinition
			if(x.CUSTOMFIELDS_METADATA != null)
			{
			  foreach(NorvoNo.BL.LookupEntityFieldDefinition v in x.CUSTOMFIELDS_METADATA)
			  {
				  InitializeApiResponse(v);
			  }
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR LISTATTRIBUTE Opportunity.CUSTOMFIELDS_METADATA OF TYPE LookupEntityFieldDefinition
			// GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Opportunity.EDIT_LAYOUT OF TYPE ScreenLayoutMetadata
			if(x.EDIT_LAYOUT != null)
			{
				InitializeApiResponse(x.EDIT_LAYOUT);
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Opportunity.EDIT_LAYOUT OF TYPE ScreenLayoutMetadata
			// GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Opportunity.DETAIL_LAYOUT OF TYPE ScreenLayoutMetadata
			if(x.DETAIL_LAYOUT != null)
			{
				InitializeApiResponse(x.DETAIL_LAYOUT);
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Opportunity.DETAIL_LAYOUT OF TYPE ScreenLayoutMetadata
			// ESCAPED CODE FOR VisibleToMethod ON Opportunity
			x.InitializeApiResponse();
			// END-ESCAPED CODE FOR VisibleToMethod ON Opportunity
		}

		private Boolean ReadFieldOfOpportunityCategory(string field, NorvoNo.BL.OpportunityCategory x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = OpportunityCategory

			case "CATEGORY_ID": 
				// The base ID follows CATEGORY_ID when the member is present.
				// Opportunity.CATEGORY_ID points to this value but is nullable there.
				x.CATEGORY_ID = ReadValueLong(); 
				// ESCAPED CODE FOR CategoryId ON BusinessEntityBase
				((NorvoNo.BL.Contracts.BusinessEntityBase)x).ID = x.CATEGORY_ID;
				// END-ESCAPED CODE FOR CategoryId ON BusinessEntityBase
				return true;
			case "CATEGORY_NAME": x.CATEGORY_NAME = ReadValueText(); return true;
			case "ACTIVE": x.ACTIVE = ReadValueBoolean(); return true;
			case "BACKGROUND_COLOR": x.BACKGROUND_COLOR = ReadValueText(); return true;
			default: return false;
			}
		}

		public NorvoNo.BL.OpportunityCategory ReadSingleOpportunityCategory()
		{
			NorvoNo.BL.OpportunityCategory result = new NorvoNo.BL.OpportunityCategory();
			this.ReadAllFields<NorvoNo.BL.OpportunityCategory>(result, ReadFieldOfOpportunityCategory);
			return result;
		}
		/// <summary>
		/// Categories have no nested objects, so the list is returned straight from ReadList.
		/// </summary>
		public System.Collections.Generic.List<NorvoNo.BL.OpportunityCategory> ReadListOfOpportunityCategory()
		{
			return this.ReadList<NorvoNo.BL.OpportunityCategory>(ReadFieldOfOpportunityCategory);
		}

		private Boolean ReadFieldOfOpportunityConversion(string field, NorvoNo.BL.OpportunityConversion x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = OpportunityConversion

			case "PROJECT_NAME": x.PROJECT_NAME = ReadValueText(); return true;
			case "OPPORTUNITY_STATE_REASON_ID": x.OPPORTUNITY_STATE_REASON_ID = ReadValueLongNullable(); return true;
			// COPY_ITEMS_TO_PROJECT is non-nullable, so a missing member leaves the bool at false.
			case "COPY_ITEMS_TO_PROJECT": x.COPY_ITEMS_TO_PROJECT = ReadValueBoolean(); return true;
			case "PROJECT_OWNER": x.PROJECT_OWNER = ReadValueIntNullable(); return true;
			default: return false;
			}
		}

		public NorvoNo.BL.OpportunityConversion ReadSingleOpportunityConversion()
		{
			NorvoNo.BL.OpportunityConversion result = new NorvoNo.BL.OpportunityConversion();
			this.ReadAllFields<NorvoNo.BL.OpportunityConversion>(result, ReadFieldOfOpportunityConversion);
			return result;
		}
		public System.Collections.Generic.List<NorvoNo.BL.OpportunityConversion> ReadListOfOpportunityConversion()
		{
			return this.ReadList<NorvoNo.BL.OpportunityConversion>(ReadFieldOfOpportunityConversion);
		}

		private Boolean ReadFieldOfOpportunityConversionResult(string field, NorvoNo.BL.OpportunityConversionResult x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = OpportunityConversionResult

			case "OPPORTUNITY": 
				// ReadSingleOpportunity already runs the opportunity's own InitializeApiResponse.
				// The outer InitializeApiResponse below then runs it a second time on the same
				// object. Because of that, every step in that method, including
				// Opportunity.InitializeApiResponse, must give the same result when repeated.
				x.OPPORTUNITY = this.ReadValueObject<NorvoNo.BL.Opportunity>(ReadSingleOpportunity); 
				return true;
			case "PROJECT": 
				x.PROJECT = this.ReadValueObject<NorvoNo.BL.Project>(ReadSingleProject); 
				return true;
			default: return false;
			}
		}

		public NorvoNo.BL.OpportunityConversionResult ReadSingleOpportunityConversionResult()
		{
			NorvoNo.BL.OpportunityConversionResult result = new NorvoNo.BL.OpportunityConversionResult();
			this.ReadAllFields<NorvoNo.BL.OpportunityConversionResult>(result, ReadFieldOfOpportunityConversionResult);
			// The result's own fields must be fully read before this call so that both nested
			// objects are present. The nested opportunity is initialised here again, after
			// ReadSingleOpportunity already did so.
			InitializeApiResponse(result);
			return result;
		}
		public System.Collections.Generic.List<NorvoNo.BL.OpportunityConversionResult> ReadListOfOpportunityConversionResult()
		{
			System.Collections.Generic.List<NorvoNo.BL.OpportunityConversionResult> result = this.ReadList<NorvoNo.BL.OpportunityConversionResult>(ReadFieldOfOpportunityConversionResult);
			if(result != null)
			{
				foreach(NorvoNo.BL.OpportunityConversionResult x in result)
				{
					InitializeApiResponse(x);
				}
			}
			return result;
		}

		/// <summary>
		/// Only nested objects are handled here. A missing or JSON-null OPPORTUNITY or PROJECT is
		/// skipped instead of dereferenced.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.OpportunityConversionResult x)
		{
			// GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE OpportunityConversionResult.OPPORTUNITY OF TYPE Opportunity
			if(x.OPPORTUNITY != null)
			{
				InitializeApiResponse(x.OPPORTUNITY);
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE OpportunityConversionResult.OPPORTUNITY OF TYPE Opportunity
			// GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE OpportunityConversionResult.PROJECT OF TYPE Project
			if(x.PROJECT != null)
			{
				InitializeApiResponse(x.PROJECT);
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE OpportunityConversionResult.PROJECT OF TYPE Project
		}

		private Boolean ReadFieldOfOpportunityStateReason(string field, NorvoNo.BL.OpportunityStateReason x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = OpportunityStateReason

			case "STATE_REASON_ID": 
				// The base ID follows STATE_REASON_ID. Opportunity and OpportunityConversion refer
				// to it through the nullable OPPORTUNITY_STATE_REASON_ID.
				x.STATE_REASON_ID = ReadValueLong(); 
				// ESCAPED CODE FOR StateReasonId ON BusinessEntityBase
				((NorvoNo.BL.Contracts.BusinessEntityBase)x).ID = x.STATE_REASON_ID;
				// END-ESCAPED CODE FOR StateReasonId ON BusinessEntityBase
				return true;
			case "STATE_REASON": x.STATE_REASON = ReadValueText(); return true;
			case "FOR_OPPORTUNITY_STATE": x.FOR_OPPORTUNITY_STATE = ReadValueText(); return true;
			default: return false;
			}
		}

		public NorvoNo.BL.OpportunityStateReason ReadSingleOpportunityStateReason()
		{
			NorvoNo.BL.OpportunityStateReason result = new NorvoNo.BL.OpportunityStateReason();
			this.ReadAllFields<NorvoNo.BL.OpportunityStateReason>(result, ReadFieldOfOpportunityStateReason);
			return result;
		}
		public System.Collections.Generic.List<NorvoNo.BL.OpportunityStateReason> ReadListOfOpportunityStateReason()
		{
			return this.ReadList<NorvoNo.BL.OpportunityStateReason>(ReadFieldOfOpportunityStateReason);
		}

		private Boolean ReadFieldOfOpportunityTag(string field, NorvoNo.BL.OpportunityTag x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = OpportunityTag

			case "TAG_NAME": x.TAG_NAME = ReadValueText(); return true;
			default: return false;
			}
		}

		public NorvoNo.BL.OpportunityTag ReadSingleOpportunityTag()
		{
			NorvoNo.BL.OpportunityTag result = new NorvoNo.BL.OpportunityTag();
			this.ReadAllFields<NorvoNo.BL.OpportunityTag>(result, ReadFieldOfOpportunityTag);
			return result;
		}
		/// <summary>
		/// Called on its own, this leaves OPPORTUNITY_ID on each tag unset. Only tags reached
		/// through an Opportunity are linked to their parent.
		/// </summary>
		public System.Collections.Generic.List<NorvoNo.BL.OpportunityTag> ReadListOfOpportunityTag()
		{
			return this.ReadList<NorvoNo.BL.OpportunityTag>(ReadFieldOfOpportunityTag);
		}

		private Boolean ReadFieldOfOpportunityWithBulkObject(string field, NorvoNo.BL.OpportunityWithBulkObject x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = OpportunityWithBulkObject

			case "OPPORTUNITY": 
				// As in the conversion result, the nested opportunity is initialised inside
				// ReadSingleOpportunity and again by the wrapper's InitializeApiResponse.
				x.OPPORTUNITY = this.ReadValueObject<NorvoNo.BL.Opportunity>(ReadSingleOpportunity); 
				return true;
			case "BULK_OBJECT": 
				x.BULK_OBJECT = this.ReadValueObject<NorvoNo.BL.BulkObject>(ReadSingleBulkObject); 
				return true;
			default: return false;
			}
		}

		public NorvoNo.BL.OpportunityWithBulkObject ReadSingleOpportunityWithBulkObject()
		{
			NorvoNo.BL.OpportunityWithBulkObject result = new NorvoNo.BL.OpportunityWithBulkObject();
			this.ReadAllFields<NorvoNo.BL.OpportunityWithBulkObject>(result, ReadFieldOfOpportunityWithBulkObject);
			// Must follow ReadAllFields, because the nested opportunity and bulk object only exist
			// once their members have been read.
			InitializeApiResponse(result);
			return result;
		}
		public System.Collections.Generic.List<NorvoNo.BL.OpportunityWithBulkObject> ReadListOfOpportunityWithBulkObject()
		{
			System.Collections.Generic.List<NorvoNo.BL.OpportunityWithBulkObject> result = this.ReadList<NorvoNo.BL.OpportunityWithBulkObject>(ReadFieldOfOpportunityWithBulkObject);
			if(result != null)
			{
				foreach(NorvoNo.BL.OpportunityWithBulkObject x in result)
				{
					InitializeApiResponse(x);
				}
			}
			return result;
		}

		private static void InitializeApiResponse(NorvoNo.BL.OpportunityWithBulkObject x)
		{
			// GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE OpportunityWithBulkObject.OPPORTUNITY OF TYPE Opportunity
			if(x.OPPORTUNITY != null)
			{
				InitializeApiResponse(x.OPPORTUNITY);
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE OpportunityWithBulkObject.OPPORTUNITY OF TYPE Opportunity
			// GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE OpportunityWithBulkObject.BULK_OBJECT OF TYPE BulkObject
			if(x.BULK_OBJECT != null)
			{
				InitializeApiResponse(x.BULK_OBJECT);
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE OpportunityWithBulkObject.BULK_OBJECT OF TYPE BulkObject
		}

		private Boolean ReadFieldOfOrganisation(string field, NorvoNo.BL.Organisation x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = Organisation

			case "ORGANISATION_ID": 
				// The base ID follows ORGANISATION_ID only when the member is present. The child
				// records later take the same value from ORGANISATION_ID.
				x.ORGANISATION_ID = ReadValueLong(); 
				// ESCAPED CODE FOR OrganisationId ON BusinessEntityBase
				((NorvoNo.BL.Contracts.BusinessEntityBase)x).ID = x.ORGANISATION_ID;
				// END-ESCAPED CODE FOR OrganisationId ON BusinessEntityBase
				return true;
			case "ORGANISATION_NAME": x.ORGANISATION_NAME = ReadValueText(); return true;
			case "BACKGROUND": x.BACKGROUND = ReadValueText(); return true;
			case "IMAGE_URL": x.IMAGE_URL = ReadValueText(); return true;
			case "OWNER_USER_ID": x.OWNER_USER_ID = ReadValueInt(); return true;
			case "DATE_CREATED_UTC": x.DATE_CREATED_UTC = ReadValueDate(); return true;
			case "DATE_UPDATED_UTC": x.DATE_UPDATED_UTC = ReadValueDate(); return true;
			case "VISIBLE_TO": x.VISIBLE_TO = ReadValueText(); return true;
			case "VISIBLE_TEAM_ID": x.VISIBLE_TEAM_ID = ReadValueLongNullable(); return true;
			case "VISIBLE_USER_IDS": x.VISIBLE_USER_IDS = ReadValueText(); return true;
			case "CUSTOMFIELDS": x.CUSTOMFIELDS = ReadListOfField(); return true;
			// A date read here has no ORGANISATION_ID yet, because that member belongs to the
			// parent. It is filled in by InitializeApiResponse once the parent has been read.
			case "DATES": x.DATES = ReadListOfOrganisationDate(); return true;
			case "TAGS": x.TAGS = ReadListOfOrganisationTag(); return true;
			case "LINKS": x.LINKS = ReadListOfLink(); return true;
			case "ORGANISATIONLINKS": x.ORGANISATIONLINKS = ReadListOfOrganisationLink(); return true;
			case "RELATED": 
				x.RELATED = this.ReadValueObject<NorvoNo.BL.Related>(ReadSingleRelated); 
				return true;
			case "CAN_EDIT": x.CAN_EDIT = ReadValueBoolean(); return true;
			case "CAN_DELETE": x.CAN_DELETE = ReadValueBoolean(); return true;
			case "FOLLOW_ID": x.FOLLOW_ID = ReadValueLongNullable(); return true;
			case "LAST_ACTIVITY_DATE_UTC": x.LAST_ACTIVITY_DATE_UTC = ReadValueDateNullable(); return true;
			case "NEXT_ACTIVITY_DATE_UTC": x.NEXT_ACTIVITY_DATE_UTC = ReadValueDateNullable(); return true;
			case "SOCIAL_LINKEDIN": x.SOCIAL_LINKEDIN = ReadValueText(); return true;
			case "SOCIAL_FACEBOOK": x.SOCIAL_FACEBOOK = ReadValueText(); return true;
			case "SOCIAL_TWITTER": x.SOCIAL_TWITTER = ReadValueText(); return true;
			case "PHONE": x.PHONE = ReadValueText(); return true;
			case "PHONE_FAX": x.PHONE_FAX = ReadValueText(); return true;
			case "WEBSITE": x.WEBSITE = ReadValueText(); return true;
			case "ADDRESS_BILLING_STREET": x.ADDRESS_BILLING_STREET = ReadValueText(); return true;
			case "ADDRESS_BILLING_CITY": x.ADDRESS_BILLING_CITY = ReadValueText(); return true;
			case "ADDRESS_BILLING_STATE": x.ADDRESS_BILLING_STATE = ReadValueText(); return true;
			case "ADDRESS_BILLING_POSTCODE": x.ADDRESS_BILLING_POSTCODE = ReadValueText(); return true;
			case "ADDRESS_BILLING_COUNTRY": x.ADDRESS_BILLING_COUNTRY = ReadValueText(); return true;
			// Coordinates are nullable doubles, so an address without a geocode stays null rather
			// than becoming 0,0.
			case "ADDRESS_BILLING_LAT": x.ADDRESS_BILLING_LAT = ReadValueDoubleNullable(); return true;
			case "ADDRESS_BILLING_LONG": x.ADDRESS_BILLING_LONG = ReadValueDoubleNullable(); return true;
			case "ADDRESS_SHIP_STREET": x.ADDRESS_SHIP_STREET = ReadValueText(); return true;
			case "ADDRESS_SHIP_CITY": x.ADDRESS_SHIP_CITY = ReadValueText(); return true;
			case "ADDRESS_SHIP_STATE": x.ADDRESS_SHIP_STATE = ReadValueText(); return true;
			case "ADDRESS_SHIP_POSTCODE": x.ADDRESS_SHIP_POSTCODE = ReadValueText(); return true;
			case "ADDRESS_SHIP_COUNTRY": x.ADDRESS_SHIP_COUNTRY = ReadValueText(); return true;
			case "ADDRESS_SHIP_LAT": x.ADDRESS_SHIP_LAT = ReadValueDoubleNullable(); return true;
			case "ADDRESS_SHIP_LONG": x.ADDRESS_SHIP_LONG = ReadValueDoubleNullable(); return true;
			case "EMAILDOMAINS": x.EMAILDOMAINS = ReadListOfOrganisationEmailDomain(); return true;
			case "CUSTOMFIELDS_METADATA": x.CUSTOMFIELDS_METADATA = ReadListOfLookupEntityFieldDefinition(); return true;
			case "EDIT_LAYOUT": 
				x.EDIT_LAYOUT = this.ReadValueObject<NorvoNo.BL.ScreenLayoutMetadata>(ReadSingleScreenLayoutMetadata); 
				return true;
			case "DETAIL_LAYOUT": 
				x.DETAIL_LAYOUT = this.ReadValueObject<NorvoNo.BL.ScreenLayoutMetadata>(ReadSingleScreenLayoutMetadata); 
				return true;
			default: return false;
			}
		}

		public NorvoNo.BL.Organisation ReadSingleOrganisation()
		{
			NorvoNo.BL.Organisation result = new NorvoNo.BL.Organisation();
			this.ReadAllFields<NorvoNo.BL.Organisation>(result, ReadFieldOfOrganisation);
			// Must follow ReadAllFields so that ORGANISATION_ID is known before it is copied into
			// the dates, tags and email domains.
			InitializeApiResponse(result);
			return result;
		}
		public System.Collections.Generic.List<NorvoNo.BL.Organisation> ReadListOfOrganisation()
		{
			// A null list from ReadList is returned as null. Each non-null element gets the same
			// post-read step as a single organisation.
			System.Collections.Generic.List<NorvoNo.BL.Organisation> result = this.ReadList<NorvoNo.BL.Organisation>(ReadFieldOfOrganisation);
			if(result != null)
			{
				foreach(NorvoNo.BL.Organisation x in result)
				{
					InitializeApiResponse(x);
				}
			}
			return result;
		}

		/// <summary>
		/// Runs after the whole organisation has been read. DATES, TAGS and EMAILDOMAINS may appear
		/// before "ORGANISATION_ID" in the JSON, so their ORGANISATION_ID is filled in only now.
		/// Each list is checked for null first, because a reply without that member leaves it
		/// unset. The entity's own InitializeApiResponse runs last, after all nested objects are
		/// initialised.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.Organisation x)
		{
			// ESCAPED CODE FOR ForwardReference RELATED ON OrganisationDate IN Organisation
			// Go back up the chain to get the parent entity's identifier
			if(x.DATES != null) { foreach(NorvoNo.BL.OrganisationDate v in x.DATES) { v.ORGANISATION_ID = x.ORGANISATION_ID; } }
			// END-ESCAPED CODE FOR ForwardReference RELATED ON OrganisationDate IN Organisation
			// ESCAPED CODE FOR ForwardReference RELATED ON OrganisationTag IN Organisation
			// Go back up the chain to get the parent entity's identifier
			if(x.TAGS != null) { foreach(NorvoNo.BL.OrganisationTag v in x.TAGS) { v.ORGANISATION_ID = x.ORGANISATION_ID; } }
			// END-ESCAPED CODE FOR ForwardReference RELATED ON OrganisationTag IN Organisation
			// GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Organisation.RELATED OF TYPE Related
			if(x.RELATED != null)
			{
				InitializeApiResponse(x.RELATED);
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Organisation.RELATED OF TYPE Related
			// ESCAPED CODE FOR ForwardReference RELATED ON OrganisationEmailDomain IN Organisation
			// Go back up the chain to get the parent entity's identifier
			if(x.EMAILDOMAINS != null) { foreach(NorvoNo.BL.OrganisationEmailDomain v in x.EMAILDOMAINS) { v.ORGANISATION_ID = x.ORGANISATION_ID; } }
			// END-ESCAPED CODE FOR ForwardReference RELATED ON OrganisationEmailDomain IN Organisation
			// GENERATED: INITIALIZEAPIRESPONSE FOR LISTATTRIBUTE Organisation.CUSTOMFIELDS_METADATA OF TYPE LookupEntityFieldDefinition
			if(x.CUSTOMFIELDS_METADATA != null)
			{
			  foreach(NorvoNo.BL.LookupEntityFieldDefinition v in x.CUSTOMFIELDS_METADATA)
			  {
				  InitializeApiResponse(v);
			  }
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR LISTATTRIBUTE Organisation.CUSTOMFIELDS_METADATA OF TYPE LookupEntityFieldDefinition
			// GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Organisation.EDIT_LAYOUT OF TYPE ScreenLayoutMetadata
			if(x.EDIT_LAYOUT != null)
			{
				InitializeApiResponse(x.EDIT_LAYOUT);
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Organisation.EDIT_LAYOUT OF TYPE ScreenLayoutMetadata
			// GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Organisation.DETAIL_LAYOUT OF TYPE ScreenLayoutMetadata
			if(x.DETAIL_LAYOUT != null)
			{
				InitializeApiResponse(x.DETAIL_LAYOUT);
			}
			// END OF GENERATED: INITIALIZEAPIRESPONSE FOR ATTRIBUTE Organisation.DETAIL_LAYOUT OF TYPE ScreenLayoutMetadata
			// ESCAPED CODE FOR VisibleToMethod ON Organisation
			x.InitializeApiResponse();
			// END-ESCAPED CODE FOR VisibleToMethod ON Organisation
		}

		private Boolean ReadFieldOfOrganisationDate(string field, NorvoNo.BL.OrganisationDate x)
		{
			switch(field)
			{
			// GENERATED: STARTENTITY = OrganisationDate

			case "DATE_ID": 
				// DATE_ID becomes the base ID. ORGANISATION_ID is not read from this object and
				// stays unset when a date is read on its own through ReadSingleOrganisationDate or
				// ReadListOfOrganisationDate.
				x.DATE_ID = ReadValueLong(); 
				// ESCAPED CODE FOR OrganisationDateId ON OrganisationBase
				((NorvoNo.BL.Contracts.BusinessEntityBase)x).ID = x.DATE_ID;
				// END-ESCAPED CODE FOR OrganisationDateId ON OrganisationBase
				return true;
			case "OCCASION_NAME": x.OCCASION_NAME = ReadValueText(); return true;
			case "OCCASION_DATE": x.OCCASION_DATE = ReadValueDateNullable(); return true;
			case "REPEAT_YEARLY": x.REPEAT_YEARLY = ReadValueBoolean(); return true;
			case "CREATE_TASK_YEARLY": x.CREATE_TASK_YEARLY = ReadValueBoolean(); return true;
			default: return false;
			}
		}

		public NorvoNo.BL.OrganisationDate ReadSingleOrganisationDate()
		{
			NorvoNo.BL.OrganisationDate result = new NorvoNo.BL.OrganisationDate();
			this.ReadAllFields<NorvoNo.BL.OrganisationDate>(result, ReadFieldOfOrganisationDate);
			return result;
		}
		/// <summary>
		/// No parent identifier is assigned here. Only a list read through an Organisation gets
		/// ORGANISATION_ID filled in.
		/// </summary>
		public System.Collections.Generic.List<NorvoNo.BL.OrganisationDate> ReadListOfOrganisationDate()
		{
			return this.ReadList<NorvoNo.BL.OrganisationDate>(ReadFieldOfOrganisationDate);
		}
	}
}
