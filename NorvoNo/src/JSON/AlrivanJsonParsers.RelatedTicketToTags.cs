/*
 * Turns JSON objects into instances of ticket-link, relationship, request-result, restore-delete,
 * screen-layout, audit-log, tag and similar model types. Each type gets a private field callback
 * that maps a JSON property name onto the matching property, reading the value with the base
 * class's typed value methods. ReadSingle... methods create a blank instance and pass it with that
 * callback to ReadAllFields; ReadListOf... methods pass the callback to ReadList<T>. Nested
 * objects and arrays are read by calling other readers from inside a callback, so parsing recurses
 * as properties appear. Types with children also get a static InitializeApiResponse overload that
 * runs after reading and walks those children. The readers take no input, so they all consume from
 * the parser's current position and must be called when that position holds the value they expect.
 */
using System.Collections.Generic;
using System.Web;
using System.Runtime.CompilerServices;
using NorvoNo.BL;

namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers: JsonParserBase
	{
		/// <summary>
		/// Names are matched by exact, case-sensitive string comparison. If the same name appears
		/// twice in one object, the later value overwrites the earlier one, because each case
		/// simply assigns.
		/// </summary>
		private bool ReadFieldOfRelatedTicket(string field, RelatedTicket x)
		{
			switch (field)
			{
				case "TICKET_ID":
					x.TICKET_ID = ReadValueLong();
					return true;
				case "TICKET_NUMBER":
					x.TICKET_NUMBER = ReadValueLong();
					return true;
				case "SUBJECT":
					x.SUBJECT = ReadValueText();
					return true;
				case "STATUS":
					x.STATUS = ReadValueText();
					return true;
				case "DATE_CREATED_UTC":
					x.DATE_CREATED_UTC = ReadValueDate();
					return true;
				case "CAN_EDIT":
					x.CAN_EDIT = ReadValueBoolean();
					return true;
				case "CAN_DELETE":
					x.CAN_DELETE = ReadValueBoolean();
					return true;
				case "LINK_ID":
					x.LINK_ID = ReadValueLong();
					return true;
			}
			// False tells the caller that this method did not read the value for this property
			// name; the instance is left unchanged.
			return false;
		}

		/// <summary>
		/// The instance is created before any field is read, so properties absent from the JSON
		/// keep whatever defaults RelatedTicket gives them.
		/// </summary>
		public RelatedTicket ReadSingleRelatedTicket()
		{
			var result = new RelatedTicket();
			ReadAllFields(result, ReadFieldOfRelatedTicket);
			return result;
		}

		/// <summary>
		/// ReadList&lt;T&gt; receives only the field callback, so it creates the elements itself.
		/// Unlike the single reader, no post-processing step follows.
		/// </summary>
		public List<RelatedTicket> ReadListOfRelatedTicket()
		{
			return ReadList<RelatedTicket>(ReadFieldOfRelatedTicket);
		}

		private bool ReadFieldOfRelationship(string field, Relationship x)
		{
			switch (field)
			{
				case "RELATIONSHIP_ID":
					x.RELATIONSHIP_ID = ReadValueLong();
					// ID mirrors RELATIONSHIP_ID, so code keyed on the shared ID property sees the
					// relationship's identifier. If RELATIONSHIP_ID is missing from the JSON, ID
					// is not set here at all.
					x.ID = x.RELATIONSHIP_ID;
					return true;
				case "FORWARD":
					x.FORWARD = ReadValueText();
					return true;
				case "FORWARD_TITLE":
					x.FORWARD_TITLE = ReadValueText();
					return true;
				case "REVERSE":
					x.REVERSE = ReadValueText();
					return true;
				case "REVERSE_TITLE":
					x.REVERSE_TITLE = ReadValueText();
					return true;
				case "FOR_CONTACTS":
					x.FOR_CONTACTS = ReadValueBoolean();
					return true;
				case "FOR_ORGANISATIONS":
					x.FOR_ORGANISATIONS = ReadValueBoolean();
					return true;
			}
			return false;
		}

		public Relationship ReadSingleRelationship()
		{
			var result = new Relationship();
			ReadAllFields(result, ReadFieldOfRelationship);
			return result;
		}

		public List<Relationship> ReadListOfRelationship()
		{
			return ReadList<Relationship>(ReadFieldOfRelationship);
		}

		/// <summary>
		/// RequestResult has only a message and a success flag; any other property is reported back
		/// as unread.
		/// </summary>
		private bool ReadFieldOfRequestResult(string field, RequestResult x)
		{
			switch (field)
			{
				case "MESSAGE":
					x.MESSAGE = ReadValueText();
					return true;
				case "SUCCESS":
					x.SUCCESS = ReadValueBoolean();
					return true;
			}
			return false;
		}

		public RequestResult ReadSingleRequestResult()
		{
			var result = new RequestResult();
			ReadAllFields(result, ReadFieldOfRequestResult);
			return result;
		}

		public List<RequestResult> ReadListOfRequestResult()
		{
			return ReadList<RequestResult>(ReadFieldOfRequestResult);
		}

		private bool ReadFieldOfRestoreDelete(string field, RestoreDelete x)
		{
			switch (field)
			{
				case "ALL":
					x.ALL = ReadValueBoolean();
					return true;
				case "ITEMS":
					// ITEMS is an array of nested objects, so reading it recurses into the
					// ListHeader readers before control returns to this switch.
					x.ITEMS = ReadListOfListHeader();
					return true;
				case "FILTER":
					x.FILTER = ReadValueText();
					return true;
				case "SEARCH":
					x.SEARCH = ReadValueText();
					return true;
				case "SHOW":
					x.SHOW = ReadValueText();
					return true;
			}
			return false;
		}

		public RestoreDelete ReadSingleRestoreDelete()
		{
			var result = new RestoreDelete();
			ReadAllFields(result, ReadFieldOfRestoreDelete);
			// Post-processing runs only after every field is read, because it walks ITEMS and
			// needs the finished list.
			InitializeApiResponse(result);
			return result;
		}

		/// <summary>
		/// The null check covers a list that ReadList&lt;T&gt; returns as null. Each element then
		/// gets the same post-processing as a single read.
		/// </summary>
		public List<RestoreDelete> ReadListOfRestoreDelete()
		{
			var result = ReadList<RestoreDelete>(ReadFieldOfRestoreDelete);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			return result;
		}

		/// <summary>
		/// This overload is picked at compile time from the static type of its argument. It hands
		/// each ITEMS entry to the ListHeader overload; an absent list is skipped.
		/// </summary>
		private static void InitializeApiResponse(RestoreDelete x)
		{
			if (x.ITEMS  != null)
				foreach (var y in x.ITEMS) 
					InitializeApiResponse(y);
		}

		private bool ReadFieldOfRichTextAdvancedMenuItem(string field, RichTextAdvancedMenuItem x)
		{
			switch (field)
			{
				case "NAME":
					x.NAME = ReadValueText();
					return true;
				case "TITLE":
					x.TITLE = ReadValueText();
					return true;
				case "DATA_TYPE":
					x.DATA_TYPE = ReadValueText();
					return true;
				case "OBJECT_NAME":
					x.OBJECT_NAME = ReadValueText();
					return true;
			}
			return false;
		}

		public RichTextAdvancedMenuItem ReadSingleRichTextAdvancedMenuItem()
		{
			var result = new RichTextAdvancedMenuItem();
			ReadAllFields(result, ReadFieldOfRichTextAdvancedMenuItem);
			return result;
		}

		public List<RichTextAdvancedMenuItem> ReadListOfRichTextAdvancedMenuItem()
		{
			return ReadList<RichTextAdvancedMenuItem>(ReadFieldOfRichTextAdvancedMenuItem);
		}

		/// <summary>
		/// Holds a bucket, key and presigned URL as three separate text values, read exactly as
		/// sent without further checking.
		/// </summary>
		private bool ReadFieldOfS3Url(string field, S3Url x)
		{
			switch (field)
			{
				case "BUCKET":
					x.BUCKET = ReadValueText();
					return true;
				case "KEY":
					x.KEY = ReadValueText();
					return true;
				case "PRESIGNED_URL":
					x.PRESIGNED_URL = ReadValueText();
					return true;
			}
			return false;
		}

		public S3Url ReadSingleS3Url()
		{
			var result = new S3Url();
			ReadAllFields(result, ReadFieldOfS3Url);
			return result;
		}

		public List<S3Url> ReadListOfS3Url()
		{
			return ReadList<S3Url>(ReadFieldOfS3Url);
		}

		/// <summary>
		/// Three of the five properties are arrays of nested objects, each read through its own
		/// list reader, so one call can parse a whole screen layout tree.
		/// </summary>
		private bool ReadFieldOfScreenLayoutMetadata(string field, ScreenLayoutMetadata x)
		{
			switch (field)
			{
				case "OBJECT_NAME":
					x.OBJECT_NAME = ReadValueText();
					return true;
				case "SCREEN_TYPE":
					x.SCREEN_TYPE = ReadValueText();
					return true;
				case "SECTIONS":
					x.SECTIONS = ReadListOfScreenSectionLayoutMetadata();
					return true;
				case "LAYOUT_RULES":
					x.LAYOUT_RULES = ReadListOfScreenLayoutRule();
					return true;
				case "RELATED_SECTIONS":
					x.RELATED_SECTIONS = ReadListOfScreenRelatedSectionLayoutMetadata();
					return true;
			}
			return false;
		}

		/// <summary>
		/// The layout is read fully first, then its sections and rules are post-processed in one
		/// pass.
		/// </summary>
		public ScreenLayoutMetadata ReadSingleScreenLayoutMetadata()
		{
			var result = new ScreenLayoutMetadata();
			ReadAllFields(result, ReadFieldOfScreenLayoutMetadata);
			InitializeApiResponse(result);
			return result;
		}

		/// <summary>
		/// Post-processing happens before IDs are assigned, so it cannot depend on ID.
		/// </summary>
		public List<ScreenLayoutMetadata> ReadListOfScreenLayoutMetadata()
		{
			var result = ReadList<ScreenLayoutMetadata>(ReadFieldOfScreenLayoutMetadata);
			if (result  != null)
				foreach (var x in result) 
					InitializeApiResponse(x);
			// IDs are positional, not taken from the JSON. For a list of three layouts, the
			// elements get IDs 1, 2 and 3 in list order, and any earlier ID value is replaced.
			long id = 1;
			// The null-conditional call skips numbering when the list is null. An empty list
			// assigns nothing and leaves id at 1.
			result?.ForEach(x => x.ID = id++);
			return result;
		}

		/// <summary>
		/// Only SECTIONS and LAYOUT_RULES are walked; entries in RELATED_SECTIONS get no
		/// post-processing here. Null lists are skipped independently, so one missing list does not
		/// stop the other.
		/// </summary>
		private static void InitializeApiResponse(ScreenLayoutMetadata x)
		{
			if (x.SECTIONS  != null)
				foreach (var y in x.SECTIONS) 
					InitializeApiResponse(y);
			if (x.LAYOUT_RULES  != null)
				foreach (var y in x.LAYOUT_RULES) 
					InitializeApiResponse(y);
		}

		private bool ReadFieldOfScreenLayoutRule(string field, ScreenLayoutRule x)
		{
			switch (field)
			{
				case "LAYOUT_RULE_ID":
					x.LAYOUT_RULE_ID = ReadValueLong();
					return true;
				case "NAME":
					x.NAME = ReadValueText();
					return true;
				case "FILTER":
					// FILTER is one nested object, not an array, so it goes through
					// ReadValueObject with the single-filter reader as a delegate instead of a
					// list reader.
					x.FILTER = ReadValueObject(ReadSingleFilter);
					return true;
				case "PAGE_ACTIONS":
					x.PAGE_ACTIONS = ReadListOfScreenLayoutRulePageAction();
					return true;
			}
			return false;
		}

		public ScreenLayoutRule ReadSingleScreenLayoutRule()
		{
			var result = new ScreenLayoutRule();
			ReadAllFields(result, ReadFieldOfScreenLayoutRule);
			InitializeApiResponse(result);
			return result;
		}

		public List<ScreenLayoutRule> ReadListOfScreenLayoutRule()
		{
			var result = ReadList<ScreenLayoutRule>(ReadFieldOfScreenLayoutRule);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			return result;
		}

		/// <summary>
		/// Forwards the rule's filter to the Filter overload when one was read. PAGE_ACTIONS
		/// elements have no post-processing step.
		/// </summary>
		private static void InitializeApiResponse(ScreenLayoutRule x)
		{
			if (x.FILTER  != null)
				InitializeApiResponse(x.FILTER);
		}

		/// <summary>
		/// A page action holds only a target and an action type, both kept as plain text.
		/// </summary>
		private bool ReadFieldOfScreenLayoutRulePageAction(string field, ScreenLayoutRulePageAction x)
		{
			switch (field)
			{
				case "TARGET":
					x.TARGET = ReadValueText();
					return true;
				case "ACTION_TYPE":
					x.ACTION_TYPE = ReadValueText();
					return true;
			}
			return false;
		}

		public ScreenLayoutRulePageAction ReadSingleScreenLayoutRulePageAction()
		{
			var result = new ScreenLayoutRulePageAction();
			ReadAllFields(result, ReadFieldOfScreenLayoutRulePageAction);
			return result;
		}

		public List<ScreenLayoutRulePageAction> ReadListOfScreenLayoutRulePageAction()
		{
			return ReadList<ScreenLayoutRulePageAction>(ReadFieldOfScreenLayoutRulePageAction);
		}

		/// <summary>
		/// Describes a related section by entity name, lookup flag, lookup field name and render
		/// ID. It has no nested values and so no post-processing.
		/// </summary>
		private bool ReadFieldOfScreenRelatedSectionLayoutMetadata(string field, ScreenRelatedSectionLayoutMetadata x)
		{
			switch (field)
			{
				case "RELATED_ENTITY":
					x.RELATED_ENTITY = ReadValueText();
					return true;
				case "IS_LOOKUP_RELATIONSHIP":
					x.IS_LOOKUP_RELATIONSHIP = ReadValueBoolean();
					return true;
				case "LOOKUP_FIELD_NAME":
					x.LOOKUP_FIELD_NAME = ReadValueText();
					return true;
				case "RENDER_ID":
					x.RENDER_ID = ReadValueText();
					return true;
			}
			return false;
		}

		public ScreenRelatedSectionLayoutMetadata ReadSingleScreenRelatedSectionLayoutMetadata()
		{
			var result = new ScreenRelatedSectionLayoutMetadata();
			ReadAllFields(result, ReadFieldOfScreenRelatedSectionLayoutMetadata);
			return result;
		}

		public List<ScreenRelatedSectionLayoutMetadata> ReadListOfScreenRelatedSectionLayoutMetadata()
		{
			return ReadList<ScreenRelatedSectionLayoutMetadata>(ReadFieldOfScreenRelatedSectionLayoutMetadata);
		}

		private bool ReadFieldOfScreenSectionLayoutMetadata(string field, ScreenSectionLayoutMetadata x)
		{
			switch (field)
			{
				case "NAME":
					x.NAME = ReadValueText();
					return true;
				case "ORDER":
					x.ORDER = ReadValueInt();
					return true;
				case "SHOW_HEADER":
					x.SHOW_HEADER = ReadValueBoolean();
					return true;
				case "LABEL":
					x.LABEL = ReadValueText();
					return true;
				case "FIELDS":
					// FIELDS recurses into the field layout list reader. Those entries are
					// post-processed later through the FieldLayoutMetadata overload.
					x.FIELDS = ReadListOfFieldLayoutMetadata();
					return true;
				case "HIDDEN":
					x.HIDDEN = ReadValueBoolean();
					return true;
			}
			return false;
		}

		public ScreenSectionLayoutMetadata ReadSingleScreenSectionLayoutMetadata()
		{
			var result = new ScreenSectionLayoutMetadata();
			ReadAllFields(result, ReadFieldOfScreenSectionLayoutMetadata);
			InitializeApiResponse(result);
			return result;
		}

		public List<ScreenSectionLayoutMetadata> ReadListOfScreenSectionLayoutMetadata()
		{
			var result = ReadList<ScreenSectionLayoutMetadata>(ReadFieldOfScreenSectionLayoutMetadata);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			return result;
		}

		/// <summary>
		/// This is reached from a direct section read, from the section list reader, and from the
		/// ScreenLayoutMetadata overload, so each section is post-processed once per read path that
		/// produced it.
		/// </summary>
		private static void InitializeApiResponse(ScreenSectionLayoutMetadata x)
		{
			if (x.FIELDS  != null)
				foreach (var y in x.FIELDS) 
					InitializeApiResponse(y);
		}

		private bool ReadFieldOfSecurityLog(string field, SecurityLog x)
		{
			switch (field)
			{
				case "ACTION_TYPE":
					x.ACTION_TYPE = ReadValueText();
					return true;
				case "ACTION_SUCCESSFUL":
					x.ACTION_SUCCESSFUL = ReadValueBoolean();
					return true;
			}
			return false;
		}

		public SecurityLog ReadSingleSecurityLog()
		{
			var result = new SecurityLog();
			ReadAllFields(result, ReadFieldOfSecurityLog);
			return result;
		}

		public List<SecurityLog> ReadListOfSecurityLog()
		{
			return ReadList<SecurityLog>(ReadFieldOfSecurityLog);
		}

		/// <summary>
		/// A sort field is a label and a field name, both kept as text.
		/// </summary>
		private bool ReadFieldOfSortField(string field, SortField x)
		{
			switch (field)
			{
				case "FIELD_LABEL":
					x.FIELD_LABEL = ReadValueText();
					return true;
				case "FIELD_NAME":
					x.FIELD_NAME = ReadValueText();
					return true;
			}
			return false;
		}

		public SortField ReadSingleSortField()
		{
			var result = new SortField();
			ReadAllFields(result, ReadFieldOfSortField);
			return result;
		}

		public List<SortField> ReadListOfSortField()
		{
			return ReadList<SortField>(ReadFieldOfSortField);
		}

		/// <summary>
		/// SORT_ORDER is read as an int, while MACRO_ID is read as a long.
		/// </summary>
		private bool ReadFieldOfSupportMacro(string field, SupportMacro x)
		{
			switch (field)
			{
				case "MACRO_ID":
					x.MACRO_ID = ReadValueLong();
					return true;
				case "NAME":
					x.NAME = ReadValueText();
					return true;
				case "DESCRIPTION":
					x.DESCRIPTION = ReadValueText();
					return true;
				case "CATEGORY_NAME":
					x.CATEGORY_NAME = ReadValueText();
					return true;
				case "SORT_ORDER":
					x.SORT_ORDER = ReadValueInt();
					return true;
			}
			return false;
		}

		public SupportMacro ReadSingleSupportMacro()
		{
			var result = new SupportMacro();
			ReadAllFields(result, ReadFieldOfSupportMacro);
			return result;
		}

		public List<SupportMacro> ReadListOfSupportMacro()
		{
			return ReadList<SupportMacro>(ReadFieldOfSupportMacro);
		}

		/// <summary>
		/// Combines record details with CHANGE_SET, a nested array of per-field changes. CHANGE_SET
		/// is the only child that needs post-processing.
		/// </summary>
		private bool ReadFieldOfSystemAuditLogDetail(string field, SystemAuditLogDetail x)
		{
			switch (field)
			{
				case "RECORD_ID":
					x.RECORD_ID = ReadValueLong();
					return true;
				case "TITLE":
					x.TITLE = ReadValueText();
					return true;
				case "FIELD_NAME_LABEL":
					x.FIELD_NAME_LABEL = ReadValueText();
					return true;
				case "OLD_VALUE_LABEL":
					x.OLD_VALUE_LABEL = ReadValueText();
					return true;
				case "NEW_VALUE_LABEL":
					x.NEW_VALUE_LABEL = ReadValueText();
					return true;
				case "CHANGE_SET":
					// Reading CHANGE_SET recurses into SystemAuditLogField, whose OLD_VALUE and
					// NEW_VALUE recurse one level deeper again.
					x.CHANGE_SET = ReadListOfSystemAuditLogField();
					return true;
				case "USER_NAME":
					x.USER_NAME = ReadValueText();
					return true;
				case "DATE_CREATED_UTC":
					x.DATE_CREATED_UTC = ReadValueDate();
					return true;
				case "CAN_EDIT":
					x.CAN_EDIT = ReadValueBoolean();
					return true;
				case "CAN_DELETE":
					x.CAN_DELETE = ReadValueBoolean();
					return true;
			}
			return false;
		}

		public SystemAuditLogDetail ReadSingleSystemAuditLogDetail()
		{
			var result = new SystemAuditLogDetail();
			ReadAllFields(result, ReadFieldOfSystemAuditLogDetail);
			InitializeApiResponse(result);
			return result;
		}

		public List<SystemAuditLogDetail> ReadListOfSystemAuditLogDetail()
		{
			var result = ReadList<SystemAuditLogDetail>(ReadFieldOfSystemAuditLogDetail);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			return result;
		}

		/// <summary>
		/// Visits each CHANGE_SET entry. The field overload it calls currently does nothing, so
		/// this pass has no effect yet.
		/// </summary>
		private static void InitializeApiResponse(SystemAuditLogDetail x)
		{
			if (x.CHANGE_SET  != null)
				foreach (var y in x.CHANGE_SET) 
					InitializeApiResponse(y);
		}

		private bool ReadFieldOfSystemAuditLogField(string field, SystemAuditLogField x)
		{
			switch (field)
			{
				case "FIELD_LABEL":
					x.FIELD_LABEL = ReadValueText();
					return true;
				case "OLD_VALUE":
					// The old and new values are each a nested object read through ReadValueObject
					// with the single value reader. Both sides share one reader, so they have the
					// same shape.
					x.OLD_VALUE = ReadValueObject(ReadSingleSystemAuditLogFieldValue);
					return true;
				case "NEW_VALUE":
					x.NEW_VALUE = ReadValueObject(ReadSingleSystemAuditLogFieldValue);
					return true;
			}
			return false;
		}

		public SystemAuditLogField ReadSingleSystemAuditLogField()
		{
			var result = new SystemAuditLogField();
			ReadAllFields(result, ReadFieldOfSystemAuditLogField);
			InitializeApiResponse(result);
			return result;
		}

		public List<SystemAuditLogField> ReadListOfSystemAuditLogField()
		{
			var result = ReadList<SystemAuditLogField>(ReadFieldOfSystemAuditLogField);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			return result;
		}

		/// <summary>
		/// The body is empty, yet every field reader and list reader still calls it, so the call
		/// sites stay the same as for types that do have children.
		/// </summary>
		private static void InitializeApiResponse(SystemAuditLogField x)
		{
		}

		/// <summary>
		/// A field value can hold a format string, a text value and two dates. The reader does not
		/// check which of them are filled.
		/// </summary>
		private bool ReadFieldOfSystemAuditLogFieldValue(string field, SystemAuditLogFieldValue x)
		{
			switch (field)
			{
				case "VALUE_FORMAT_STRING":
					x.VALUE_FORMAT_STRING = ReadValueText();
					return true;
				case "STRING_VALUE":
					x.STRING_VALUE = ReadValueText();
					return true;
				case "DATE_VALUE":
					// Both date properties use the nullable date reader, unlike DATE_CREATED_UTC
					// elsewhere in this class, which uses ReadValueDate.
					x.DATE_VALUE = ReadValueDateNullable();
					return true;
				case "DATETIME_VALUE":
					x.DATETIME_VALUE = ReadValueDateNullable();
					return true;
			}
			return false;
		}

		public SystemAuditLogFieldValue ReadSingleSystemAuditLogFieldValue()
		{
			var result = new SystemAuditLogFieldValue();
			ReadAllFields(result, ReadFieldOfSystemAuditLogFieldValue);
			return result;
		}

		public List<SystemAuditLogFieldValue> ReadListOfSystemAuditLogFieldValue()
		{
			return ReadList<SystemAuditLogFieldValue>(ReadFieldOfSystemAuditLogFieldValue);
		}

		/// <summary>
		/// The only property, TAGS, is an array of plain strings, so it uses ReadListText instead
		/// of an object list reader.
		/// </summary>
		private bool ReadFieldOfTags(string field, Tags x)
		{
			switch (field)
			{
				case "TAGS":
					x.TAGS = ReadListText();
					return true;
			}
			return false;
		}

		public Tags ReadSingleTags()
		{
			var result = new Tags();
			ReadAllFields(result, ReadFieldOfTags);
			return result;
		}

		/// <summary>
		/// Each element is a separate Tags object with its own TAGS array, so this yields a list of
		/// string lists.
		/// </summary>
		public List<Tags> ReadListOfTags()
		{
			return ReadList<Tags>(ReadFieldOfTags);
		}
	}
}
