/*
 * Turns JSON API responses into the NorvoNo.BL entity objects, using value and list helpers
 * inherited from JsonParserBase. Each entity type has a private field reader that matches one JSON
 * property name, stores the value in the matching property and returns false for names it does not
 * know. Each type also has a ReadSingle and a ReadList method, which pass that field reader to the
 * base class's ReadAllFields or ReadList. For some types a static InitializeApiResponse overload
 * then runs over the finished object to pass values down to nested children or to start their own
 * initialization. Nested properties are read by calling the ReadSingle or ReadListOf method of the
 * child type, so one call can walk a whole response tree.
 */
using System.Collections.Generic;

namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers : JsonParserBase
	{
		/// <summary>
		/// Matches the JSON property name exactly and is case-sensitive, so "section_id" falls
		/// through and returns false. If the same name appears twice in one object, the later value
		/// overwrites the earlier one.
		/// </summary>
		private bool ReadFieldOfEntitySection (string field, NorvoNo.BL.EntitySection x)
		{
			switch (field)
			{
				case "SECTION_ID":
					x.SECTION_ID = ReadValueText();
					return true;
				case "SECTION_LABEL":
					x.SECTION_LABEL = ReadValueText();
					return true;
				case "RENDER_ITEMS":
					// The render items come back as a whole list, and their per-item
					// initialization is left to InitializeApiResponse once the section has been
					// read.
					x.RENDER_ITEMS = ReadListOfEntityRenderItem();
					return true;
				case "SECTION_DEFINITION":
					// The nested reader is handed over as a lambda, so ReadValueObject is the one
					// that invokes it while reading the SECTION_DEFINITION value.
					x.SECTION_DEFINITION = ReadValueObject(() => ReadSingleEntitySectionDefinition());
					return true;
				case "SECTION_LABEL_HIDDEN":
					x.SECTION_LABEL_HIDDEN = ReadValueBoolean();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.EntitySection ReadSingleEntitySection ()
		{
			// A new section object is created for each call, and ReadAllFields fills it through
			// ReadFieldOfEntitySection.
			var x = new NorvoNo.BL.EntitySection();
			ReadAllFields((x), ReadFieldOfEntitySection);
			// This runs only after all fields are read, because it walks RENDER_ITEMS, which may
			// appear anywhere in the JSON object.
			InitializeApiResponse (x);
			return x;
		}

		public List<NorvoNo.BL.EntitySection> ReadListOfEntitySection ()
		{
			List<NorvoNo.BL.EntitySection> list = ReadList<NorvoNo.BL.EntitySection> (ReadFieldOfEntitySection);
			// ReadList can return null, and the guard passes that null back without iterating it.
			// An empty list simply skips the loop.
			if (list != null) {
				foreach (var x in list) {
					InitializeApiResponse (x);
				}
			}
			return list;
		}

		/// <summary>
		/// Sends each render item to the EntityRenderItem overload. A null RENDER_ITEMS, for
		/// example when the property was missing, leaves the section unchanged.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.EntitySection x)
		{
			if (x.RENDER_ITEMS != null)
			{
				foreach (var item in x.RENDER_ITEMS)
				{
					InitializeApiResponse(item);
				}
			}
		}
		/// <summary>
		/// Only SECTION_VISIBLE is recognised. Every other property name returns false.
		/// </summary>
		private bool ReadFieldOfEntitySectionDefinition (string field, NorvoNo.BL.EntitySectionDefinition x)
		{
			switch (field)
			{
				case "SECTION_VISIBLE":
					x.SECTION_VISIBLE = ReadValueBoolean();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.EntitySectionDefinition ReadSingleEntitySectionDefinition ()
		{
			var x = new NorvoNo.BL.EntitySectionDefinition();
			ReadAllFields((x), ReadFieldOfEntitySectionDefinition);
			return x;
		}

		/// <summary>
		/// EntitySectionDefinition has no InitializeApiResponse step, so the list is returned
		/// exactly as ReadList built it.
		/// </summary>
		public List<NorvoNo.BL.EntitySectionDefinition> ReadListOfEntitySectionDefinition ()
		{
			List<NorvoNo.BL.EntitySectionDefinition> list = ReadList<NorvoNo.BL.EntitySectionDefinition> (ReadFieldOfEntitySectionDefinition);
			return list;
		}

		private bool ReadFieldOfEntityValidation (string field, NorvoNo.BL.EntityValidation x)
		{
			switch (field)
			{
				case "IS_VALID":
					x.IS_VALID = ReadValueBoolean();
					return true;
				case "VALIDATION_RESULTS":
					// The validation results are read by the ValidationResult list reader, and no
					// per-item initialization follows.
					x.VALIDATION_RESULTS = ReadListOfValidationResult();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.EntityValidation ReadSingleEntityValidation ()
		{
			var x = new NorvoNo.BL.EntityValidation();
			ReadAllFields((x), ReadFieldOfEntityValidation);
			InitializeApiResponse (x);
			return x;
		}

		public List<NorvoNo.BL.EntityValidation> ReadListOfEntityValidation ()
		{
			List<NorvoNo.BL.EntityValidation> list = ReadList<NorvoNo.BL.EntityValidation> (ReadFieldOfEntityValidation);
			if (list != null) {
				foreach (var x in list) {
					InitializeApiResponse (x);
				}
			}
			return list;
		}

		/// <summary>
		/// Does nothing for this type, so an EntityValidation is returned as the field reader left
		/// it.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.EntityValidation x)
		{
		}
		/// <summary>
		/// Reads the event's scalar fields together with its nested links, related object, two
		/// screen layouts, custom field values and their metadata. Nested objects are not
		/// initialized here but by InitializeApiResponse once the whole object has been read.
		/// </summary>
		private bool ReadFieldOfEvent (string field, NorvoNo.BL.Event x)
		{
			switch (field)
			{
				case "EVENT_ID":
					x.EVENT_ID = ReadValueLong();
					// ID mirrors EVENT_ID. If the JSON has no EVENT_ID, ID keeps whatever value
					// the new Event object started with.
					x.ID = x.EVENT_ID;
					return true;
				case "TITLE":
					x.TITLE = ReadValueText();
					return true;
				case "LOCATION":
					x.LOCATION = ReadValueText();
					return true;
				case "DETAILS":
					x.DETAILS = ReadValueText();
					return true;
				case "START_DATE_UTC":
					x.START_DATE_UTC = ReadValueDate();
					return true;
				case "END_DATE_UTC":
					x.END_DATE_UTC = ReadValueDate();
					return true;
				case "ALL_DAY":
					x.ALL_DAY = ReadValueBoolean();
					return true;
				case "PUBLICLY_VISIBLE":
					x.PUBLICLY_VISIBLE = ReadValueBoolean();
					return true;
				case "REMINDER_DATE_UTC":
					// The reminder uses the nullable date reader, so REMINDER_DATE_UTC can hold
					// null, while the start, end, created and updated dates use the non-nullable
					// reader.
					x.REMINDER_DATE_UTC = ReadValueDateNullable();
					return true;
				case "REMINDER_SENT":
					x.REMINDER_SENT = ReadValueBoolean();
					return true;
				case "OWNER_USER_ID":
					x.OWNER_USER_ID = ReadValueInt();
					return true;
				case "DATE_CREATED_UTC":
					x.DATE_CREATED_UTC = ReadValueDate();
					return true;
				case "DATE_UPDATED_UTC":
					x.DATE_UPDATED_UTC = ReadValueDate();
					return true;
				case "EVENTLINKS":
					// The links' own EVENT_ID values are replaced later by InitializeApiResponse.
					x.EVENTLINKS = ReadListOfEventLink();
					return true;
				case "RELATED":
					x.RELATED = ReadValueObject(() => ReadSingleRelated());
					return true;
				case "CAN_EDIT":
					x.CAN_EDIT = ReadValueBoolean();
					return true;
				case "CAN_DELETE":
					x.CAN_DELETE = ReadValueBoolean();
					return true;
				case "EDIT_LAYOUT":
					// EDIT_LAYOUT and DETAIL_LAYOUT share the same ScreenLayoutMetadata reader and
					// differ only in which property they fill.
					x.EDIT_LAYOUT = ReadValueObject(() => ReadSingleScreenLayoutMetadata());
					return true;
				case "DETAIL_LAYOUT":
					x.DETAIL_LAYOUT = ReadValueObject(() => ReadSingleScreenLayoutMetadata());
					return true;
				case "CUSTOMFIELDS":
					x.CUSTOMFIELDS = ReadListOfField();
					return true;
				case "CUSTOMFIELDS_METADATA":
					x.CUSTOMFIELDS_METADATA = ReadListOfLookupEntityFieldDefinition();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.Event ReadSingleEvent ()
		{
			var x = new NorvoNo.BL.Event();
			ReadAllFields((x), ReadFieldOfEvent);
			InitializeApiResponse (x);
			return x;
		}

		public List<NorvoNo.BL.Event> ReadListOfEvent ()
		{
			List<NorvoNo.BL.Event> list = ReadList<NorvoNo.BL.Event> (ReadFieldOfEvent);
			if (list != null) {
				foreach (var x in list) {
					InitializeApiResponse (x);
				}
			}
			return list;
		}

		/// <summary>
		/// Example: an event read with "EVENT_ID": 42 and two links ends with both links carrying
		/// EVENT_ID 42, even if a link's JSON held another EVENT_ID. After that, the related
		/// object, both layouts and each metadata entry are passed to their own overloads, and any
		/// that are null are skipped.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.Event x)
		{
			if (x.EVENTLINKS != null)
			{
				foreach (var item in x.EVENTLINKS)
				{
					// Done here rather than in ReadFieldOfEventLink because a link cannot see its
					// parent while it is being read, and EVENTLINKS may come before EVENT_ID in
					// the JSON.
					item.EVENT_ID = x.EVENT_ID;
				}
			}
			if (x.RELATED != null)
			{
				InitializeApiResponse(x.RELATED);
			}
			if (x.EDIT_LAYOUT != null)
			{
				InitializeApiResponse(x.EDIT_LAYOUT);
			}
			if (x.DETAIL_LAYOUT != null)
			{
				InitializeApiResponse(x.DETAIL_LAYOUT);
			}
			if (x.CUSTOMFIELDS_METADATA != null)
			{
				foreach (var item in x.CUSTOMFIELDS_METADATA)
				{
					InitializeApiResponse(item);
				}
			}
			// The event's own instance method is called last, so by then the links carry the
			// parent's id and the nested objects have already been initialized.
			x.InitializeApiResponse();
		}
		private bool ReadFieldOfEventLink (string field, NorvoNo.BL.EventLink x)
		{
			switch (field)
			{
				case "EVENT_LINK_ID":
					// EVENT_LINK_ID is copied into ID as well, the same way the other entities in
					// this class fill ID.
					x.EVENT_LINK_ID = ReadValueLong();
					x.ID = x.EVENT_LINK_ID;
					return true;
				case "EVENT_ID":
					x.EVENT_ID = ReadValueLong();
					return true;
				case "CONTACT_ID":
					// Each target id is nullable, so a link can leave any one of contact,
					// organisation, opportunity, project or lead unset.
					x.CONTACT_ID = ReadValueLongNullable();
					return true;
				case "ORGANISATION_ID":
					x.ORGANISATION_ID = ReadValueLongNullable();
					return true;
				case "OPPORTUNITY_ID":
					x.OPPORTUNITY_ID = ReadValueLongNullable();
					return true;
				case "PROJECT_ID":
					x.PROJECT_ID = ReadValueLongNullable();
					return true;
				case "LEAD_ID":
					x.LEAD_ID = ReadValueLongNullable();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.EventLink ReadSingleEventLink ()
		{
			var x = new NorvoNo.BL.EventLink();
			ReadAllFields((x), ReadFieldOfEventLink);
			return x;
		}

		public List<NorvoNo.BL.EventLink> ReadListOfEventLink ()
		{
			List<NorvoNo.BL.EventLink> list = ReadList<NorvoNo.BL.EventLink> (ReadFieldOfEventLink);
			return list;
		}

		private bool ReadFieldOfFeedback (string field, NorvoNo.BL.Feedback x)
		{
			switch (field)
			{
				// Every Feedback property is read as text, including the version strings.
				case "APP_VERSION":
					x.APP_VERSION = ReadValueText();
					return true;
				case "OS_VERSION":
					x.OS_VERSION = ReadValueText();
					return true;
				case "DEVICE_MODEL":
					x.DEVICE_MODEL = ReadValueText();
					return true;
				case "DEVICE_LOCALE":
					x.DEVICE_LOCALE = ReadValueText();
					return true;
				case "BODY":
					x.BODY = ReadValueText();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.Feedback ReadSingleFeedback ()
		{
			var x = new NorvoNo.BL.Feedback();
			ReadAllFields((x), ReadFieldOfFeedback);
			return x;
		}

		public List<NorvoNo.BL.Feedback> ReadListOfFeedback ()
		{
			List<NorvoNo.BL.Feedback> list = ReadList<NorvoNo.BL.Feedback> (ReadFieldOfFeedback);
			return list;
		}

		private bool ReadFieldOfField (string field, NorvoNo.BL.Field x)
		{
			switch (field)
			{
				// The JSON name CUSTOM_FIELD_ID is stored in the FIELD_ID property, so the
				// property name differs from the JSON key here.
				case "CUSTOM_FIELD_ID":
					x.FIELD_ID = ReadValueText();
					return true;
				case "STRING_VALUE":
					x.STRING_VALUE = ReadValueText();
					return true;
				case "BOOLEAN_VALUE":
					// The nullable readers leave BOOLEAN_VALUE, DATE_VALUE and DECIMAL_VALUE able
					// to hold null, whichever kinds of value the field actually uses.
					x.BOOLEAN_VALUE = ReadValueBooleanNullable();
					return true;
				case "DATE_VALUE":
					x.DATE_VALUE = ReadValueDateNullable();
					return true;
				case "STRING_VALUES":
					// STRING_VALUES is read as a plain list of strings with ReadListText, not as
					// entity objects.
					x.STRING_VALUES = ReadListText();
					return true;
				case "DECIMAL_VALUE":
					x.DECIMAL_VALUE = ReadValueDecimalNullable();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.Field ReadSingleField ()
		{
			var x = new NorvoNo.BL.Field();
			ReadAllFields((x), ReadFieldOfField);
			return x;
		}

		public List<NorvoNo.BL.Field> ReadListOfField ()
		{
			List<NorvoNo.BL.Field> list = ReadList<NorvoNo.BL.Field> (ReadFieldOfField);
			return list;
		}

		private bool ReadFieldOfFieldChildLayoutMetadata (string field, NorvoNo.BL.FieldChildLayoutMetadata x)
		{
			switch (field)
			{
				// Child layout entries carry only a name and a sort order.
				case "NAME":
					x.NAME = ReadValueText();
					return true;
				case "ORDER":
					x.ORDER = ReadValueInt();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.FieldChildLayoutMetadata ReadSingleFieldChildLayoutMetadata ()
		{
			var x = new NorvoNo.BL.FieldChildLayoutMetadata();
			ReadAllFields((x), ReadFieldOfFieldChildLayoutMetadata);
			return x;
		}

		public List<NorvoNo.BL.FieldChildLayoutMetadata> ReadListOfFieldChildLayoutMetadata ()
		{
			List<NorvoNo.BL.FieldChildLayoutMetadata> list = ReadList<NorvoNo.BL.FieldChildLayoutMetadata> (ReadFieldOfFieldChildLayoutMetadata);
			return list;
		}

		private bool ReadFieldOfFieldLayoutMetadata (string field, NorvoNo.BL.FieldLayoutMetadata x)
		{
			switch (field)
			{
				case "NAME":
					x.NAME = ReadValueText();
					return true;
				case "ORDER":
					x.ORDER = ReadValueInt();
					return true;
				case "READ_ONLY":
					x.READ_ONLY = ReadValueBoolean();
					return true;
				case "REQUIRED":
					x.REQUIRED = ReadValueBoolean();
					return true;
				case "HIDDEN":
					x.HIDDEN = ReadValueBoolean();
					return true;
				case "CHILDREN":
					// Child entries are read with the FieldChildLayoutMetadata list reader, which
					// has no initialization step of its own.
					x.CHILDREN = ReadListOfFieldChildLayoutMetadata();
					return true;
				case "LABEL":
					x.LABEL = ReadValueText();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.FieldLayoutMetadata ReadSingleFieldLayoutMetadata ()
		{
			var x = new NorvoNo.BL.FieldLayoutMetadata();
			ReadAllFields((x), ReadFieldOfFieldLayoutMetadata);
			InitializeApiResponse (x);
			return x;
		}

		public List<NorvoNo.BL.FieldLayoutMetadata> ReadListOfFieldLayoutMetadata ()
		{
			List<NorvoNo.BL.FieldLayoutMetadata> list = ReadList<NorvoNo.BL.FieldLayoutMetadata> (ReadFieldOfFieldLayoutMetadata);
			if (list != null) {
				foreach (var x in list) {
					InitializeApiResponse (x);
				}
			}
			return list;
		}

		/// <summary>
		/// Does nothing for this type, so a FieldLayoutMetadata and its CHILDREN are returned as
		/// read.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.FieldLayoutMetadata x)
		{
		}
		/// <summary>
		/// Accepts the same value keys as ReadFieldOfField, but has no id key.
		/// </summary>
		private bool ReadFieldOfFieldValue (string field, NorvoNo.BL.FieldValue x)
		{
			switch (field)
			{
				case "BOOLEAN_VALUE":
					x.BOOLEAN_VALUE = ReadValueBooleanNullable();
					return true;
				case "DATE_VALUE":
					x.DATE_VALUE = ReadValueDateNullable();
					return true;
				case "DECIMAL_VALUE":
					x.DECIMAL_VALUE = ReadValueDecimalNullable();
					return true;
				case "STRING_VALUE":
					x.STRING_VALUE = ReadValueText();
					return true;
				case "STRING_VALUES":
					x.STRING_VALUES = ReadListText();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.FieldValue ReadSingleFieldValue ()
		{
			var x = new NorvoNo.BL.FieldValue();
			ReadAllFields((x), ReadFieldOfFieldValue);
			return x;
		}

		public List<NorvoNo.BL.FieldValue> ReadListOfFieldValue ()
		{
			List<NorvoNo.BL.FieldValue> list = ReadList<NorvoNo.BL.FieldValue> (ReadFieldOfFieldValue);
			return list;
		}

		private bool ReadFieldOfFileAttachment (string field, NorvoNo.BL.FileAttachment x)
		{
			switch (field)
			{
				case "FILE_ID":
					x.FILE_ID = ReadValueLong();
					// FILE_ID is also copied into ID, so ID stays at the new object's starting
					// value if FILE_ID is missing.
					x.ID = x.FILE_ID;
					return true;
				case "FILE_NAME":
					x.FILE_NAME = ReadValueText();
					return true;
				case "CONTENT_TYPE":
					x.CONTENT_TYPE = ReadValueText();
					return true;
				case "FILE_SIZE":
					x.FILE_SIZE = ReadValueLong();
					return true;
				case "FILE_CATEGORY_ID":
					// The category id is nullable, while RECORD_ID further down uses the
					// non-nullable long reader.
					x.FILE_CATEGORY_ID = ReadValueLongNullable();
					return true;
				case "OWNER_USER_ID":
					x.OWNER_USER_ID = ReadValueInt();
					return true;
				case "DATE_CREATED_UTC":
					x.DATE_CREATED_UTC = ReadValueDate();
					return true;
				case "DATE_UPDATED_UTC":
					x.DATE_UPDATED_UTC = ReadValueDate();
					return true;
				case "URL":
					x.URL = ReadValueText();
					return true;
				case "CAN_EDIT":
					x.CAN_EDIT = ReadValueBoolean();
					return true;
				case "CAN_DELETE":
					x.CAN_DELETE = ReadValueBoolean();
					return true;
				case "DESCRIPTION":
					x.DESCRIPTION = ReadValueText();
					return true;
				case "RECORD_TYPE":
					x.RECORD_TYPE = ReadValueText();
					return true;
				case "RECORD_ID":
					x.RECORD_ID = ReadValueLong();
					return true;
				case "AUTHOR":
					x.AUTHOR = ReadValueText();
					return true;
				case "FILE_CATEGORY":
					x.FILE_CATEGORY = ReadValueText();
					return true;
				case "S3_URL":
					// The S3 URL is a nested object read through ReadSingleS3Url, unlike URL,
					// which is a plain string.
					x.S3_URL = ReadValueObject(() => ReadSingleS3Url());
					return true;
			}
			return false;
		}

		public NorvoNo.BL.FileAttachment ReadSingleFileAttachment ()
		{
			var x = new NorvoNo.BL.FileAttachment();
			ReadAllFields((x), ReadFieldOfFileAttachment);
			InitializeApiResponse (x);
			return x;
		}

		public List<NorvoNo.BL.FileAttachment> ReadListOfFileAttachment ()
		{
			List<NorvoNo.BL.FileAttachment> list = ReadList<NorvoNo.BL.FileAttachment> (ReadFieldOfFileAttachment);
			if (list != null) {
				foreach (var x in list) {
					InitializeApiResponse (x);
				}
			}
			return list;
		}

		/// <summary>
		/// Does nothing for this type, so S3_URL is returned as read.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.FileAttachment x)
		{
		}
		private bool ReadFieldOfFileAttachmentUrl (string field, NorvoNo.BL.FileAttachmentUrl x)
		{
			switch (field)
			{
				case "URL":
					x.URL = ReadValueText();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.FileAttachmentUrl ReadSingleFileAttachmentUrl ()
		{
			var x = new NorvoNo.BL.FileAttachmentUrl();
			ReadAllFields((x), ReadFieldOfFileAttachmentUrl);
			return x;
		}

		public List<NorvoNo.BL.FileAttachmentUrl> ReadListOfFileAttachmentUrl ()
		{
			List<NorvoNo.BL.FileAttachmentUrl> list = ReadList<NorvoNo.BL.FileAttachmentUrl> (ReadFieldOfFileAttachmentUrl);
			return list;
		}

		private bool ReadFieldOfFileCategory (string field, NorvoNo.BL.FileCategory x)
		{
			switch (field)
			{
				case "CATEGORY_ID":
					x.CATEGORY_ID = ReadValueLong();
					// CATEGORY_ID is copied into ID, following the same pattern as the other ids.
					x.ID = x.CATEGORY_ID;
					return true;
				case "CATEGORY_NAME":
					x.CATEGORY_NAME = ReadValueText();
					return true;
				case "ACTIVE":
					x.ACTIVE = ReadValueBoolean();
					return true;
				case "BACKGROUND_COLOR":
					x.BACKGROUND_COLOR = ReadValueText();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.FileCategory ReadSingleFileCategory ()
		{
			var x = new NorvoNo.BL.FileCategory();
			ReadAllFields((x), ReadFieldOfFileCategory);
			return x;
		}

		public List<NorvoNo.BL.FileCategory> ReadListOfFileCategory ()
		{
			List<NorvoNo.BL.FileCategory> list = ReadList<NorvoNo.BL.FileCategory> (ReadFieldOfFileCategory);
			return list;
		}

		private bool ReadFieldOfFilter (string field, NorvoNo.BL.Filter x)
		{
			switch (field)
			{
				case "FILTER_FIELDS":
					// The list of filter fields is read in full before FILTER_LOGIC or any other
					// key that follows it.
					x.FILTER_FIELDS = ReadListOfFilterField();
					return true;
				case "FILTER_LOGIC":
					x.FILTER_LOGIC = ReadValueText();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.Filter ReadSingleFilter ()
		{
			var x = new NorvoNo.BL.Filter();
			ReadAllFields((x), ReadFieldOfFilter);
			InitializeApiResponse (x);
			return x;
		}

		public List<NorvoNo.BL.Filter> ReadListOfFilter ()
		{
			List<NorvoNo.BL.Filter> list = ReadList<NorvoNo.BL.Filter> (ReadFieldOfFilter);
			if (list != null) {
				foreach (var x in list) {
					InitializeApiResponse (x);
				}
			}
			return list;
		}

		/// <summary>
		/// Does nothing for this type, so FILTER_FIELDS is returned exactly as read.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.Filter x)
		{
		}
		private bool ReadFieldOfFilterField (string field, NorvoNo.BL.FilterField x)
		{
			switch (field)
			{
				case "FIELD_NAME":
					x.FIELD_NAME = ReadValueText();
					return true;
				case "OPERATOR":
					x.OPERATOR = ReadValueText();
					return true;
				case "FIELD_VALUE":
					x.FIELD_VALUE = ReadValueText();
					return true;
				case "FIELD_TYPE":
					x.FIELD_TYPE = ReadValueText();
					return true;
				case "AND_OR":
					x.AND_OR = ReadValueText();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.FilterField ReadSingleFilterField ()
		{
			var x = new NorvoNo.BL.FilterField();
			ReadAllFields((x), ReadFieldOfFilterField);
			return x;
		}

		public List<NorvoNo.BL.FilterField> ReadListOfFilterField ()
		{
			List<NorvoNo.BL.FilterField> list = ReadList<NorvoNo.BL.FilterField> (ReadFieldOfFilterField);
			return list;
		}

		private bool ReadFieldOfFilterView (string field, NorvoNo.BL.FilterView x)
		{
			switch (field)
			{
				case "VIEW_ID":
					// VIEW_ID is read as text, unlike the numeric ids read elsewhere in this
					// class.
					x.VIEW_ID = ReadValueText();
					return true;
				case "NAME":
					x.NAME = ReadValueText();
					return true;
				case "IS_DEFAULT":
					x.IS_DEFAULT = ReadValueBoolean();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.FilterView ReadSingleFilterView ()
		{
			var x = new NorvoNo.BL.FilterView();
			ReadAllFields((x), ReadFieldOfFilterView);
			return x;
		}

		public List<NorvoNo.BL.FilterView> ReadListOfFilterView ()
		{
			List<NorvoNo.BL.FilterView> list = ReadList<NorvoNo.BL.FilterView> (ReadFieldOfFilterView);
			return list;
		}

		private bool ReadFieldOfFilterViewGroup (string field, NorvoNo.BL.FilterViewGroup x)
		{
			switch (field)
			{
				case "GROUP_NAME":
					x.GROUP_NAME = ReadValueText();
					return true;
				case "ITEMS":
					// ITEMS is read through ReadListOfFilterView, which does no initialization
					// after reading.
					x.ITEMS = ReadListOfFilterView();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.FilterViewGroup ReadSingleFilterViewGroup ()
		{
			var x = new NorvoNo.BL.FilterViewGroup();
			ReadAllFields((x), ReadFieldOfFilterViewGroup);
			InitializeApiResponse (x);
			return x;
		}

		public List<NorvoNo.BL.FilterViewGroup> ReadListOfFilterViewGroup ()
		{
			List<NorvoNo.BL.FilterViewGroup> list = ReadList<NorvoNo.BL.FilterViewGroup> (ReadFieldOfFilterViewGroup);
			if (list != null) {
				foreach (var x in list) {
					InitializeApiResponse (x);
				}
			}
			return list;
		}

		/// <summary>
		/// Does nothing for this type, so a group and its ITEMS are returned as read.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.FilterViewGroup x)
		{
		}
		private bool ReadFieldOfFilterViewOptions (string field, NorvoNo.BL.FilterViewOptions x)
		{
			switch (field)
			{
				case "SORT_FIELDS":
					// Sort fields and bulk options are read by list readers whose element types
					// are not walked later by InitializeApiResponse.
					x.SORT_FIELDS = ReadListOfSortField();
					return true;
				case "FILTER_VIEW_GROUPS":
					x.FILTER_VIEW_GROUPS = ReadListOfFilterViewGroup();
					return true;
				case "CAN_FILTER_BY_TAGS":
					x.CAN_FILTER_BY_TAGS = ReadValueBoolean();
					return true;
				case "BULK_OPTIONS":
					x.BULK_OPTIONS = ReadListOfBulkActionMenuItem();
					return true;
			}
			return false;
		}

		public NorvoNo.BL.FilterViewOptions ReadSingleFilterViewOptions ()
		{
			var x = new NorvoNo.BL.FilterViewOptions();
			ReadAllFields((x), ReadFieldOfFilterViewOptions);
			InitializeApiResponse (x);
			return x;
		}

		public List<NorvoNo.BL.FilterViewOptions> ReadListOfFilterViewOptions ()
		{
			List<NorvoNo.BL.FilterViewOptions> list = ReadList<NorvoNo.BL.FilterViewOptions> (ReadFieldOfFilterViewOptions);
			if (list != null) {
				foreach (var x in list) {
					InitializeApiResponse (x);
				}
			}
			return list;
		}

		/// <summary>
		/// Visits only FILTER_VIEW_GROUPS, and that overload does nothing, so the object keeps
		/// every value the field reader stored. A null group list is skipped.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.FilterViewOptions x)
		{
			if (x.FILTER_VIEW_GROUPS != null)
			{
				foreach (var item in x.FILTER_VIEW_GROUPS)
				{
					InitializeApiResponse(item);
				}
			}
		}
	}
}
