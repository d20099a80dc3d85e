/*
 * Maps named JSON fields onto the properties of a set of entity, request and response types, as
 * one part of a partial parser class. Each type has a private ReadFieldOf callback that switches
 * on the field name. On a match it reads the value with a typed reader, stores it and returns
 * true. Any other name returns false. The base class's ReadAllFields and ReadList drive these
 * callbacks for a single object or a list. Types that hold nested objects or lists also get a
 * static InitializeApiResponse overload, which the read methods call after every field has been
 * read, so it can walk into the children.
 */
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.JSON;
using System;
using System.Collections.Generic;
namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers : JsonParserBase
	{
		#region Follow

		/// <summary>
		/// Consumes the value only for the three names it knows. Returning false hands an unknown
		/// name back to ReadAllFields, whose handling is outside this method.
		/// </summary>
		private bool ReadFieldOfFollow(String field, Follow x)
		{
			switch (field)
			{
				// ID is assigned from FOLLOW_ID right after it is read, so the shared ID property
				// mirrors the entity key. If the JSON has no FOLLOW_ID, ID keeps the value the new
				// Follow started with.
				case "FOLLOW_ID": x.FOLLOW_ID = ReadValueLong(); x.ID = x.FOLLOW_ID; return true;
				case "RECORD_ID": x.RECORD_ID = ReadValueLong(); return true;
				case "RECORD_TYPE": x.RECORD_TYPE = ReadValueText(); return true;
			}
			return false;
		}

		/// <summary>
		/// Creates an empty Follow and lets ReadAllFields feed each field name to
		/// ReadFieldOfFollow. No initialization step follows because Follow has no nested children
		/// here.
		/// </summary>
		public Follow ReadSingleFollow()
		{
			var result = new Follow();
			ReadAllFields(result, ReadFieldOfFollow);
			return result;
		}

		/// <summary>
		/// The list form reuses the same field callback for every element, so single and list
		/// parsing stay consistent.
		/// </summary>
		public List<Follow> ReadListOfFollow()
		{
			return ReadList<Follow>(ReadFieldOfFollow);
		}
		#endregion

		#region FollowStatus

		private bool ReadFieldOfFollowStatus(String field, FollowStatus x)
		{
			switch (field)
			{
				// Here FOLLOW_ID is read as a nullable long, unlike the required long in Follow.
				// This lets a status carry no follow.
				case "FOLLOW_ID": x.FOLLOW_ID = ReadValueLongNullable(); return true;
			}
			return false;
		}

		public FollowStatus ReadSingleFollowStatus()
		{
			var result = new FollowStatus();
			ReadAllFields(result, ReadFieldOfFollowStatus);
			return result;
		}

		public List<FollowStatus> ReadListOfFollowStatus()
		{
			return ReadList<FollowStatus>(ReadFieldOfFollowStatus);
		}
		#endregion

		#region GenerateMergeDocument

		private bool ReadFieldOfGenerateMergeDocument(String field, GenerateMergeDocument x)
		{
			switch (field)
			{
				// The template ID uses the non-nullable reader, while the lookup template ID on
				// the next line may be null.
				case "DOCUMENT_TEMPLATE_ID": x.DOCUMENT_TEMPLATE_ID = ReadValueLong(); return true;
				case "DOCUMENT_LOOKUP_TEMPLATE_ID": x.DOCUMENT_LOOKUP_TEMPLATE_ID = ReadValueLongNullable(); return true;
				case "IS_LOOKUP": x.IS_LOOKUP = ReadValueBoolean(); return true;
			}
			return false;
		}

		public GenerateMergeDocument ReadSingleGenerateMergeDocument()
		{
			var result = new GenerateMergeDocument();
			ReadAllFields(result, ReadFieldOfGenerateMergeDocument);
			return result;
		}

		public List<GenerateMergeDocument> ReadListOfGenerateMergeDocument()
		{
			return ReadList<GenerateMergeDocument>(ReadFieldOfGenerateMergeDocument);
		}
		#endregion

		#region GetNotificationsResponse

		private bool ReadFieldOfGetNotificationsResponse(String field, GetNotificationsResponse x)
		{
			switch (field)
			{
				// Both branches delegate to list readers defined in other parts of this partial
				// class. Those readers run their own per-element initialization.
				case "NOTIFICATIONS": x.NOTIFICATIONS = ReadListOfNotification(); return true;
				case "RELATED": x.RELATED = ReadListOfListHeader(); return true;
			}
			return false;
		}

		public GetNotificationsResponse ReadSingleGetNotificationsResponse()
		{
			var result = new GetNotificationsResponse();
			ReadAllFields(result, ReadFieldOfGetNotificationsResponse);
			// Initialization runs only after ReadAllFields returns. By then RELATED holds its
			// final value, whatever order the fields had in the JSON.
			InitializeApiResponse(result);
			return result;
		}

		public List<GetNotificationsResponse> ReadListOfGetNotificationsResponse()
		{
			var result = ReadList<GetNotificationsResponse>(ReadFieldOfGetNotificationsResponse);
			// The result of ReadList is checked for null before the loop. A null list is returned
			// as is, without initialization.
			if (result != null)
			{
				foreach (var x in result)
				{
					InitializeApiResponse(x);
				}
			}
			return result;
		}

		/// <summary>
		/// C# picks this overload by the static type GetNotificationsResponse. The call inside
		/// resolves to the overload for the RELATED item type, which is declared elsewhere.
		/// </summary>
		static void InitializeApiResponse(GetNotificationsResponse x)
		{
			if (x.RELATED != null)
			{
				foreach (var item in x.RELATED)
				{
					InitializeApiResponse(item);
				}
			}
		}
		#endregion

		#region GoogleDriveFileAttachment

		private bool ReadFieldOfGoogleDriveFileAttachment(String field, GoogleDriveFileAttachment x)
		{
			switch (field)
			{
				// FILE_ID is copied into ID, the same way the other entities here mirror their
				// key.
				case "FILE_ID": x.FILE_ID = ReadValueLong(); x.ID = x.FILE_ID; return true;
				case "FILE_NAME": x.FILE_NAME = ReadValueText(); return true;
				case "URL": x.URL = ReadValueText(); return true;
				// The owner user ID is read as an int, while file and record IDs are read as
				// longs.
				case "OWNER_USER_ID": x.OWNER_USER_ID = ReadValueInt(); return true;
				// The creation date uses the non-nullable date reader, unlike the optional dates
				// on Lead.
				case "DATE_CREATED_UTC": x.DATE_CREATED_UTC = ReadValueDate(); return true;
				case "CAN_EDIT": x.CAN_EDIT = ReadValueBoolean(); return true;
				case "CAN_DELETE": x.CAN_DELETE = ReadValueBoolean(); return true;
				case "RECORD_TYPE": x.RECORD_TYPE = ReadValueText(); return true;
				case "RECORD_ID": x.RECORD_ID = ReadValueLong(); return true;
				case "AUTHOR": x.AUTHOR = ReadValueText(); return true;
			}
			return false;
		}

		public GoogleDriveFileAttachment ReadSingleGoogleDriveFileAttachment()
		{
			var result = new GoogleDriveFileAttachment();
			ReadAllFields(result, ReadFieldOfGoogleDriveFileAttachment);
			return result;
		}

		public List<GoogleDriveFileAttachment> ReadListOfGoogleDriveFileAttachment()
		{
			return ReadList<GoogleDriveFileAttachment>(ReadFieldOfGoogleDriveFileAttachment);
		}
		#endregion

		#region HeaderMessage

		private bool ReadFieldOfHeaderMessage(String field, HeaderMessage x)
		{
			switch (field)
			{
				// All five properties are read as plain text, with no parsing of icon names or
				// color values.
				case "ICON": x.ICON = ReadValueText(); return true;
				case "MESSAGE": x.MESSAGE = ReadValueText(); return true;
				case "TEXT_COLOR": x.TEXT_COLOR = ReadValueText(); return true;
				case "BACKGROUND_COLOR": x.BACKGROUND_COLOR = ReadValueText(); return true;
				case "BORDER_COLOR": x.BORDER_COLOR = ReadValueText(); return true;
			}
			return false;
		}

		public HeaderMessage ReadSingleHeaderMessage()
		{
			var result = new HeaderMessage();
			ReadAllFields(result, ReadFieldOfHeaderMessage);
			return result;
		}

		public List<HeaderMessage> ReadListOfHeaderMessage()
		{
			return ReadList<HeaderMessage>(ReadFieldOfHeaderMessage);
		}
		#endregion

		#region IconValue

		private bool ReadFieldOfIconValue(String field, IconValue x)
		{
			switch (field)
			{
				case "IMAGE_URL": x.IMAGE_URL = ReadValueText(); return true;
				// A nullable boolean lets the property hold no value as well as true or false.
				case "ACTIVITY_COMPLETED": x.ACTIVITY_COMPLETED = ReadValueBooleanNullable(); return true;
				case "ICON_NAME": x.ICON_NAME = ReadValueText(); return true;
			}
			return false;
		}

		public IconValue ReadSingleIconValue()
		{
			var result = new IconValue();
			ReadAllFields(result, ReadFieldOfIconValue);
			return result;
		}

		public List<IconValue> ReadListOfIconValue()
		{
			return ReadList<IconValue>(ReadFieldOfIconValue);
		}
		#endregion

		#region ImportLimit

		private bool ReadFieldOfImportLimit(String field, ImportLimit x)
		{
			switch (field)
			{
				// These names are mixed case, unlike the upper-case names elsewhere. A C# switch
				// on strings compares by ordinal and is case-sensitive, so "maxBatchSize" would
				// not match and would return false.
				case "MaxBatchSize": x.MaxBatchSize = ReadValueInt(); return true;
				case "RecordLimit": x.RecordLimit = ReadValueInt(); return true;
			}
			return false;
		}

		public ImportLimit ReadSingleImportLimit()
		{
			var result = new ImportLimit();
			ReadAllFields(result, ReadFieldOfImportLimit);
			return result;
		}

		public List<ImportLimit> ReadListOfImportLimit()
		{
			return ReadList<ImportLimit>(ReadFieldOfImportLimit);
		}
		#endregion

		#region IncrementalUpdateStats

		private bool ReadFieldOfIncrementalUpdateStats(String field, IncrementalUpdateStats x)
		{
			switch (field)
			{
				// Every HAS_ flag uses the non-nullable boolean reader.
				case "HAS_COMMENTS": x.HAS_COMMENTS = ReadValueBoolean(); return true;
				case "HAS_CONTACTS": x.HAS_CONTACTS = ReadValueBoolean(); return true;
				case "HAS_EMAILS": x.HAS_EMAILS = ReadValueBoolean(); return true;
				case "HAS_EVENTS": x.HAS_EVENTS = ReadValueBoolean(); return true;
				case "HAS_FILE_ATTACHMENTS": x.HAS_FILE_ATTACHMENTS = ReadValueBoolean(); return true;
				case "HAS_LEADS": x.HAS_LEADS = ReadValueBoolean(); return true;
				case "HAS_NOTES": x.HAS_NOTES = ReadValueBoolean(); return true;
				case "HAS_OPPORTUNITIES": x.HAS_OPPORTUNITIES = ReadValueBoolean(); return true;
				case "HAS_ORGANISATIONS": x.HAS_ORGANISATIONS = ReadValueBoolean(); return true;
				case "HAS_PROJECTS": x.HAS_PROJECTS = ReadValueBoolean(); return true;
				case "HAS_TASKS": x.HAS_TASKS = ReadValueBoolean(); return true;
				case "HAS_FOLLOWS": x.HAS_FOLLOWS = ReadValueBoolean(); return true;
				case "HAS_CLOUD_FILE_ATTACHMENTS": x.HAS_CLOUD_FILE_ATTACHMENTS = ReadValueBoolean(); return true;
				case "HAS_GOOGLE_DRIVE_FILE_ATTACHMENTS": x.HAS_GOOGLE_DRIVE_FILE_ATTACHMENTS = ReadValueBoolean(); return true;
				case "HAS_NOTIFICATIONS": x.HAS_NOTIFICATIONS = ReadValueBoolean(); return true;
				// ENTITIES_WITH_UPDATES is read as a list of strings with ReadListText, not with a
				// typed entity reader.
				case "ENTITIES_WITH_UPDATES": x.ENTITIES_WITH_UPDATES = ReadListText(); return true;
			}
			return false;
		}

		public IncrementalUpdateStats ReadSingleIncrementalUpdateStats()
		{
			var result = new IncrementalUpdateStats();
			ReadAllFields(result, ReadFieldOfIncrementalUpdateStats);
			return result;
		}

		public List<IncrementalUpdateStats> ReadListOfIncrementalUpdateStats()
		{
			return ReadList<IncrementalUpdateStats>(ReadFieldOfIncrementalUpdateStats);
		}
		#endregion

		#region KeyValue

		private bool ReadFieldOfKeyValue(String field, KeyValue x)
		{
			switch (field)
			{
				// KEY and VALUE are both read as text, so any numeric or boolean meaning is left
				// to the caller.
				case "KEY": x.KEY = ReadValueText(); return true;
				case "VALUE": x.VALUE = ReadValueText(); return true;
			}
			return false;
		}

		public KeyValue ReadSingleKeyValue()
		{
			var result = new KeyValue();
			ReadAllFields(result, ReadFieldOfKeyValue);
			return result;
		}

		public List<KeyValue> ReadListOfKeyValue()
		{
			return ReadList<KeyValue>(ReadFieldOfKeyValue);
		}
		#endregion

		#region Lead

		private bool ReadFieldOfLead(String field, Lead x)
		{
			switch (field)
			{
				// LEAD_ID feeds ID here and is later copied into every tag by
				// InitializeApiResponse.
				case "LEAD_ID": x.LEAD_ID = ReadValueLong(); x.ID = x.LEAD_ID; return true;
				case "SALUTATION": x.SALUTATION = ReadValueText(); return true;
				case "TITLE": x.TITLE = ReadValueText(); return true;
				case "FIRST_NAME": x.FIRST_NAME = ReadValueText(); return true;
				case "LAST_NAME": x.LAST_NAME = ReadValueText(); return true;
				case "ORGANIZATION_NAME": x.ORGANIZATION_NAME = ReadValueText(); return true;
				case "PHONE_NUMBER": x.PHONE_NUMBER = ReadValueText(); return true;
				case "MOBILE_PHONE_NUMBER": x.MOBILE_PHONE_NUMBER = ReadValueText(); return true;
				case "FAX_NUMBER": x.FAX_NUMBER = ReadValueText(); return true;
				case "EMAIL_ADDRESS": x.EMAIL_ADDRESS = ReadValueText(); return true;
				case "WEBSITE_URL": x.WEBSITE_URL = ReadValueText(); return true;
				case "OWNER_USER_ID": x.OWNER_USER_ID = ReadValueInt(); return true;
				case "DATE_CREATED_UTC": x.DATE_CREATED_UTC = ReadValueDate(); return true;
				case "DATE_UPDATED_UTC": x.DATE_UPDATED_UTC = ReadValueDate(); return true;
				case "CONVERTED": x.CONVERTED = ReadValueBoolean(); return true;
				case "CONVERTED_DATE_UTC": x.CONVERTED_DATE_UTC = ReadValueDateNullable(); return true;
				case "CONVERTED_CONTACT_ID": x.CONVERTED_CONTACT_ID = ReadValueLongNullable(); return true;
				case "CONVERTED_ORGANIZATION_ID": x.CONVERTED_ORGANIZATION_ID = ReadValueLongNullable(); return true;
				case "CONVERTED_OPPORTUNITY_ID": x.CONVERTED_OPPORTUNITY_ID = ReadValueLongNullable(); return true;
				case "VISIBLE_TO": x.VISIBLE_TO = ReadValueText(); return true;
				case "RESPONSIBLE_USER_ID": x.RESPONSIBLE_USER_ID = ReadValueIntNullable(); return true;
				case "INDUSTRY": x.INDUSTRY = ReadValueText(); return true;
				case "LEAD_STATUS_ID": x.LEAD_STATUS_ID = ReadValueLongNullable(); return true;
				case "LEAD_SOURCE_ID": x.LEAD_SOURCE_ID = ReadValueLongNullable(); return true;
				case "VISIBLE_TEAM_ID": x.VISIBLE_TEAM_ID = ReadValueLongNullable(); return true;
				case "EMPLOYEE_COUNT": x.EMPLOYEE_COUNT = ReadValueLongNullable(); return true;
				case "LEAD_RATING": x.LEAD_RATING = ReadValueLongNullable(); return true;
				case "LEAD_DESCRIPTION": x.LEAD_DESCRIPTION = ReadValueText(); return true;
				case "VISIBLE_USER_IDS": x.VISIBLE_USER_IDS = ReadValueText(); return true;
				// Custom field values come from ReadListOfField, and their metadata comes
				// separately from CUSTOMFIELDS_METADATA below.
				case "CUSTOMFIELDS": x.CUSTOMFIELDS = ReadListOfField(); return true;
				case "ADDRESS_STREET": x.ADDRESS_STREET = ReadValueText(); return true;
				case "ADDRESS_CITY": x.ADDRESS_CITY = ReadValueText(); return true;
				case "ADDRESS_STATE": x.ADDRESS_STATE = ReadValueText(); return true;
				case "ADDRESS_POSTCODE": x.ADDRESS_POSTCODE = ReadValueText(); return true;
				case "ADDRESS_COUNTRY": x.ADDRESS_COUNTRY = ReadValueText(); return true;
				// The tags are read as they appear. Their LEAD_ID is filled in only after all
				// fields are read, so it does not matter whether TAGS comes before or after
				// LEAD_ID in the JSON.
				case "TAGS": x.TAGS = ReadListOfLeadTag(); return true;
				case "IMAGE_URL": x.IMAGE_URL = ReadValueText(); return true;
				// ReadValueObject takes the single-object reader as a delegate. That delegate
				// parses the nested JSON object with the same field-callback scheme.
				case "RELATED": x.RELATED = ReadValueObject<Related>(ReadSingleRelated); return true;
				case "CAN_EDIT": x.CAN_EDIT = ReadValueBoolean(); return true;
				case "CAN_DELETE": x.CAN_DELETE = ReadValueBoolean(); return true;
				case "FOLLOW_ID": x.FOLLOW_ID = ReadValueLongNullable(); return true;
				case "LAST_ACTIVITY_DATE_UTC": x.LAST_ACTIVITY_DATE_UTC = ReadValueDateNullable(); return true;
				case "NEXT_ACTIVITY_DATE_UTC": x.NEXT_ACTIVITY_DATE_UTC = ReadValueDateNullable(); return true;
				case "CUSTOMFIELDS_METADATA": x.CUSTOMFIELDS_METADATA = ReadListOfLookupEntityFieldDefinition(); return true;
				// Both EDIT_LAYOUT and DETAIL_LAYOUT use the same ScreenLayoutMetadata reader.
				case "EDIT_LAYOUT": x.EDIT_LAYOUT = ReadValueObject<ScreenLayoutMetadata>(ReadSingleScreenLayoutMetadata); return true;
				case "DETAIL_LAYOUT": x.DETAIL_LAYOUT = ReadValueObject<ScreenLayoutMetadata>(ReadSingleScreenLayoutMetadata); return true;
				case "LINK_EMAIL_ADDRESS": x.LINK_EMAIL_ADDRESS = ReadValueText(); return true;
			}
			return false;
		}

		/// <summary>
		/// Parses a lead, then runs the Lead overload of InitializeApiResponse on it.
		/// </summary>
		public Lead ReadSingleLead()
		{
			var result = new Lead();
			ReadAllFields(result, ReadFieldOfLead);
			InitializeApiResponse(result);
			return result;
		}

		public List<Lead> ReadListOfLead()
		{
			// Each element is initialized after the whole list is parsed. A null list is passed
			// through unchanged.
			var result = ReadList<Lead>(ReadFieldOfLead);
			if (result != null)
			{
				foreach (var x in result)
				{
					InitializeApiResponse(x);
				}
			}
			return result;
		}

		/// <summary>
		/// Fixes up children first and calls the lead's own instance InitializeApiResponse last, so
		/// that step sees children already processed. For example, a lead with LEAD_ID 42 and two
		/// tags ends with both tags set to 42.
		/// </summary>
		static void InitializeApiResponse(Lead x)
		{
			if (x.TAGS != null)
			{
				foreach (var item in x.TAGS)
				{
					// This overwrites any LEAD_ID the tag carried in its own JSON with the parent
					// lead's key.
					item.LEAD_ID = x.LEAD_ID;
				}
			}
			if (x.RELATED != null)
			{
				InitializeApiResponse(x.RELATED);
			}
			// Each metadata entry is passed to its own overload, which is declared elsewhere in
			// this partial class.
			if (x.CUSTOMFIELDS_METADATA != null)
			{
				foreach (var item in x.CUSTOMFIELDS_METADATA)
				{
					InitializeApiResponse(item);
				}
			}
			if (x.EDIT_LAYOUT != null)
			{
				InitializeApiResponse(x.EDIT_LAYOUT);
			}
			if (x.DETAIL_LAYOUT != null)
			{
				InitializeApiResponse(x.DETAIL_LAYOUT);
			}
			// This is an instance method on Lead, separate from the static overloads in this
			// parser.
			x.InitializeApiResponse();
		}
		#endregion

		#region LeadConversion

		private bool ReadFieldOfLeadConversion(String field, LeadConversion x)
		{
			switch (field)
			{
				case "OPPORTUNITY_NAME": x.OPPORTUNITY_NAME = ReadValueText(); return true;
				// Unlike on Lead, RESPONSIBLE_USER_ID here is a required int.
				case "RESPONSIBLE_USER_ID": x.RESPONSIBLE_USER_ID = ReadValueInt(); return true;
				case "SEND_EMAIL_TO_RESPONSIBLE_USER": x.SEND_EMAIL_TO_RESPONSIBLE_USER = ReadValueBoolean(); return true;
				case "ORGANISATION_NAME": x.ORGANISATION_NAME = ReadValueText(); return true;
				case "ORGANISATION_ID": x.ORGANISATION_ID = ReadValueLongNullable(); return true;
				case "TASK_NAME": x.TASK_NAME = ReadValueText(); return true;
				// The task due date, start date and reminder date all use the nullable date
				// reader, so each can be left out.
				case "TASK_DUE_DATE": x.TASK_DUE_DATE = ReadValueDateNullable(); return true;
				case "TASK_START_DATE": x.TASK_START_DATE = ReadValueDateNullable(); return true;
				case "TASK_CATEGORY_ID": x.TASK_CATEGORY_ID = ReadValueLongNullable(); return true;
				case "CONTACT_NAME": x.CONTACT_NAME = ReadValueText(); return true;
				case "CONTACT_ID": x.CONTACT_ID = ReadValueLongNullable(); return true;
				case "REMINDER_DATE_UTC": x.REMINDER_DATE_UTC = ReadValueDateNullable(); return true;
				// PERCENT_COMPLETE and PRIORITY are read as nullable shorts, the only short-typed
				// fields in this part of the class.
				case "PERCENT_COMPLETE": x.PERCENT_COMPLETE = ReadValueShortNullable(); return true;
				case "PRIORITY": x.PRIORITY = ReadValueShortNullable(); return true;
				case "STATUS": x.STATUS = ReadValueText(); return true;
			}
			return false;
		}

		public LeadConversion ReadSingleLeadConversion()
		{
			var result = new LeadConversion();
			ReadAllFields(result, ReadFieldOfLeadConversion);
			return result;
		}

		public List<LeadConversion> ReadListOfLeadConversion()
		{
			return ReadList<LeadConversion>(ReadFieldOfLeadConversion);
		}
		#endregion

		#region LeadConversionResult

		private bool ReadFieldOfLeadConversionResult(String field, LeadConversionResult x)
		{
			switch (field)
			{
				// Each nested entity reuses the single-object reader for its own type through
				// ReadValueObject.
				case "LEAD": x.LEAD = ReadValueObject<Lead>(ReadSingleLead); return true;
				case "OPPORTUNITY": x.OPPORTUNITY = ReadValueObject<Opportunity>(ReadSingleOpportunity); return true;
				case "CONTACT": x.CONTACT = ReadValueObject<Contact>(ReadSingleContact); return true;
				case "ORGANISATION": x.ORGANISATION = ReadValueObject<Organisation>(ReadSingleOrganisation); return true;
				case "TASK": x.TASK = ReadValueObject<Task>(ReadSingleTask); return true;
			}
			return false;
		}

		public LeadConversionResult ReadSingleLeadConversionResult()
		{
			var result = new LeadConversionResult();
			ReadAllFields(result, ReadFieldOfLeadConversionResult);
			// Initialization is applied to the conversion result after all five nested objects
			// have been read.
			InitializeApiResponse(result);
			return result;
		}

		public List<LeadConversionResult> ReadListOfLeadConversionResult()
		{
			var result = ReadList<LeadConversionResult>(ReadFieldOfLeadConversionResult);
			if (result != null)
			{
				foreach (var x in result)
				{
					InitializeApiResponse(x);
				}
			}
			return result;
		}

		/// <summary>
		/// Each nested object is checked for null and skipped, so a result may hold any subset of
		/// the five.
		/// </summary>
		static void InitializeApiResponse(LeadConversionResult x)
		{
			if (x.LEAD != null)
			{
				InitializeApiResponse(x.LEAD);
			}
			if (x.OPPORTUNITY != null)
			{
				InitializeApiResponse(x.OPPORTUNITY);
			}
			if (x.CONTACT != null)
			{
				InitializeApiResponse(x.CONTACT);
			}
			if (x.ORGANISATION != null)
			{
				InitializeApiResponse(x.ORGANISATION);
			}
			if (x.TASK != null)
			{
				InitializeApiResponse(x.TASK);
			}
		}
		#endregion

		#region LeadImport

		private bool ReadFieldOfLeadImport(String field, LeadImport x)
		{
			switch (field)
			{
				// LEADS comes from ReadListOfLead, which runs its own per-lead initialization as
				// part of reading the list.
				case "LEADS": x.LEADS = ReadListOfLead(); return true;
			}
			return false;
		}

		public LeadImport ReadSingleLeadImport()
		{
			var result = new LeadImport();
			ReadAllFields(result, ReadFieldOfLeadImport);
			InitializeApiResponse(result);
			return result;
		}

		public List<LeadImport> ReadListOfLeadImport()
		{
			var result = ReadList<LeadImport>(ReadFieldOfLeadImport);
			if (result != null)
			{
				foreach (var x in result)
				{
					InitializeApiResponse(x);
				}
			}
			return result;
		}

		/// <summary>
		/// Passes every lead in LEADS through the Lead overload. A null LEADS list is skipped.
		/// </summary>
		static void InitializeApiResponse(LeadImport x)
		{
			if (x.LEADS != null)
			{
				foreach (var item in x.LEADS)
				{
					InitializeApiResponse(item);
				}
			}
		}
		#endregion

		#region LeadSource

		private bool ReadFieldOfLeadSource(String field, LeadSource x)
		{
			switch (field)
			{
				// LEAD_SOURCE_ID is copied into ID, just as the other entities mirror their key.
				case "LEAD_SOURCE_ID": x.LEAD_SOURCE_ID = ReadValueLong(); x.ID = x.LEAD_SOURCE_ID; return true;
				// FIELD_ORDER is read as a long and stored as is. Nothing here sorts by it.
				case "FIELD_ORDER": x.FIELD_ORDER = ReadValueLong(); return true;
				case "LEAD_SOURCE": x.LEAD_SOURCE = ReadValueText(); return true;
				// DEFAULT_VALUE uses the non-nullable boolean reader.
				case "DEFAULT_VALUE": x.DEFAULT_VALUE = ReadValueBoolean(); return true;
			}
			return false;
		}

		public LeadSource ReadSingleLeadSource()
		{
			var result = new LeadSource();
			ReadAllFields(result, ReadFieldOfLeadSource);
			return result;
		}

		public List<LeadSource> ReadListOfLeadSource()
		{
			return ReadList<LeadSource>(ReadFieldOfLeadSource);
		}
		#endregion
	}
}
