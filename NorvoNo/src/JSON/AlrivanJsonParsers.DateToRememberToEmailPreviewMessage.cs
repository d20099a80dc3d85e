/*
 * Maps JSON objects onto business contract objects. For each contract type there is a field
 * callback that switches on the JSON key and reads the value with the matching typed reader of
 * JsonParserBase. Public ReadSingle and ReadListOf entry points hand that callback to
 * ReadAllFields or ReadList. Nested objects and lists are read by calling the entry points for the
 * child type, so one parse descends the whole object tree in the reader's order. For several
 * types, a static InitializeApiResponse overload then walks the finished object, visiting its
 * children and, for Email, copying the parent id into its links and tags.
 */
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;

namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers : JsonParserBase
	{

		/// <summary>
		/// Field callback for DateToRemember. It returns true when the key is one of its five known
		/// names and the value has been consumed into x, and false for any other key. Matching uses
		/// C#'s ordinal, case-sensitive string switch, so a key such as "date_id" falls through to
		/// default. If the same key reaches the callback twice, the later value overwrites the
		/// earlier one.
		/// </summary>
		private bool ReadFieldOfDateToRemember(string field, DateToRemember x)
		{
			switch (field)
			{
				case "DATE_ID":
				// DATE_ID uses the nullable long reader, unlike RECORD_ID in Detail and Edit and
				// TEMPLATE_ID in DocumentTemplate, which use ReadValueLong.
				x.DATE_ID = ReadValueLongNullable();
				return true;

				case "OCCASION_NAME":
				x.OCCASION_NAME = ReadValueText();
				return true;

				case "OCCASION_DATE":
				x.OCCASION_DATE = ReadValueDateNullable();
				return true;

				case "REPEAT_YEARLY":
				x.REPEAT_YEARLY = ReadValueBoolean();
				return true;

				case "CREATE_TASK_YEARLY":
				x.CREATE_TASK_YEARLY = ReadValueBoolean();
				return true;

				default:
				return false;
			}
		}

		/// <summary>
		/// Creates an empty object and lets ReadAllFields feed every key of the current JSON object
		/// through the callback. No post-read pass follows, because DateToRemember has no nested
		/// children.
		/// </summary>
		public DateToRemember ReadSingleDateToRemember()
		{
			var result = new DateToRemember();
			ReadAllFields(result, ReadFieldOfDateToRemember);
			return result;
		}

		/// <summary>
		/// Reuses the same field callback for each array element. The list is returned straight
		/// from ReadList, with no null check, since nothing runs over the items afterwards.
		/// </summary>
		public List<DateToRemember> ReadListOfDateToRemember()
		{
			return ReadList<DateToRemember>(ReadFieldOfDateToRemember);
		}

		/// <summary>
		/// Every key here maps to a boolean. A key absent from the JSON leaves that property at
		/// whatever value the DefaultItemVisibilitySettings constructor gives it.
		/// </summary>
		private bool ReadFieldOfDefaultItemVisibilitySettings(string field, DefaultItemVisibilitySettings x)
		{
			switch (field)
			{
				case "TASKS_VISIBLE_OWNER_ONLY":
				x.TASKS_VISIBLE_OWNER_ONLY = ReadValueBoolean();
				return true;

				case "CONTACTS_VISIBLE_OWNER_ONLY":
				x.CONTACTS_VISIBLE_OWNER_ONLY = ReadValueBoolean();
				return true;

				case "ORGANIZATIONS_VISIBLE_OWNER_ONLY":
				x.ORGANIZATIONS_VISIBLE_OWNER_ONLY = ReadValueBoolean();
				return true;

				case "PROJECTS_VISIBLE_OWNER_ONLY":
				x.PROJECTS_VISIBLE_OWNER_ONLY = ReadValueBoolean();
				return true;

				case "OPPORTUNITIES_VISIBLE_OWNER_ONLY":
				x.OPPORTUNITIES_VISIBLE_OWNER_ONLY = ReadValueBoolean();
				return true;

				case "NOTES_VISIBLE_OWNER_ONLY":
				x.NOTES_VISIBLE_OWNER_ONLY = ReadValueBoolean();
				return true;

				case "LEADS_VISIBLE_OWNER_ONLY":
				x.LEADS_VISIBLE_OWNER_ONLY = ReadValueBoolean();
				return true;

				case "EVENTS_VISIBLE_OWNER_ONLY":
				x.EVENTS_VISIBLE_OWNER_ONLY = ReadValueBoolean();
				return true;

				default:
				return false;
			}
		}

		public DefaultItemVisibilitySettings ReadSingleDefaultItemVisibilitySettings()
		{
			var result = new DefaultItemVisibilitySettings();
			ReadAllFields(result, ReadFieldOfDefaultItemVisibilitySettings);
			return result;
		}

		public List<DefaultItemVisibilitySettings> ReadListOfDefaultItemVisibilitySettings()
		{
			return ReadList<DefaultItemVisibilitySettings>(ReadFieldOfDefaultItemVisibilitySettings);
		}

		/// <summary>
		/// Detail reads its five header and tab blocks through ReadValueObject with the matching
		/// ReadSingle method, so each nested object is built by the same callback machinery.
		/// TAB_OPTIONS is a plain list of strings.
		/// </summary>
		private bool ReadFieldOfDetail(string field, Detail x)
		{
			switch (field)
			{
				case "RECORD_TYPE":
				x.RECORD_TYPE = ReadValueText();
				return true;

				case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;

				case "HEADER_INFO":
				x.HEADER_INFO = ReadValueObject(ReadSingleDetailHeaderInfo);
				return true;

				case "DETAIL_TAB_INFO":
				x.DETAIL_TAB_INFO = ReadValueObject(ReadSingleDetailTabInfo);
				return true;

				case "RELATED_TAB_INFO":
				x.RELATED_TAB_INFO = ReadValueObject(ReadSingleRelatedTabInfo);
				return true;

				case "ACTIVITY_TAB_INFO":
				x.ACTIVITY_TAB_INFO = ReadValueObject(ReadSingleActivityTabInfo);
				return true;

				case "MILESTONE_TAB_INFO":
				x.MILESTONE_TAB_INFO = ReadValueObject(ReadSingleMilestoneTabInfo);
				return true;

				case "TAB_OPTIONS":
				x.TAB_OPTIONS = ReadListText();
				return true;

				default:
				return false;
			}
		}

		/// <summary>
		/// Order matters here. InitializeApiResponse runs only after ReadAllFields has consumed the
		/// whole object, so it sees every child no matter where that child's key appeared in the
		/// JSON.
		/// </summary>
		public Detail ReadSingleDetail()
		{
			var result = new Detail();
			ReadAllFields(result, ReadFieldOfDetail);
			InitializeApiResponse(result);
			return result;
		}

		public List<Detail> ReadListOfDetail()
		{
			// When ReadList yields null, the null is returned unchanged. Otherwise each Detail
			// gets the same post-read pass as ReadSingleDetail.
			var result = ReadList<Detail>(ReadFieldOfDetail);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}
			return result;
		}

		/// <summary>
		/// Static overload, chosen by the argument's compile-time type. It descends into each child
		/// block that is present and skips any that are absent. Casting to object makes each null
		/// test a plain reference comparison, ignoring any == operator the child types might
		/// define.
		/// </summary>
		private static void InitializeApiResponse(Detail x)
		{
			if ((object)x.HEADER_INFO != null)
			{
				InitializeApiResponse(x.HEADER_INFO);
			}
			if ((object)x.DETAIL_TAB_INFO != null)
			{
				InitializeApiResponse(x.DETAIL_TAB_INFO);
			}
			if ((object)x.RELATED_TAB_INFO != null)
			{
				InitializeApiResponse(x.RELATED_TAB_INFO);
			}
			if ((object)x.ACTIVITY_TAB_INFO != null)
			{
				InitializeApiResponse(x.ACTIVITY_TAB_INFO);
			}
			if ((object)x.MILESTONE_TAB_INFO != null)
			{
				InitializeApiResponse(x.MILESTONE_TAB_INFO);
			}
		}

		/// <summary>
		/// Beyond flags and ids, the header carries five lists, each built by the matching
		/// ReadListOf method.
		/// </summary>
		private bool ReadFieldOfDetailHeaderInfo(string field, DetailHeaderInfo x)
		{
			switch (field)
			{
				case "IMAGE_URL":
				x.IMAGE_URL = ReadValueText();
				return true;

				case "FOLLOW_ID":
				x.FOLLOW_ID = ReadValueLongNullable();
				return true;

				case "CAN_FOLLOW":
				x.CAN_FOLLOW = ReadValueBoolean();
				return true;

				case "ENABLE_AVATAR":
				x.ENABLE_AVATAR = ReadValueBoolean();
				return true;

				case "CAN_EDIT":
				x.CAN_EDIT = ReadValueBoolean();
				return true;

				case "CAN_DELETE":
				x.CAN_DELETE = ReadValueBoolean();
				return true;

				case "FIELDS":
				x.FIELDS = ReadListOfEntityField();
				return true;

				case "HIGHLIGHT_RENDER_ITEMS":
				x.HIGHLIGHT_RENDER_ITEMS = ReadListOfEntityRenderItem();
				return true;

				case "ACTION_MENU_ITEMS":
				x.ACTION_MENU_ITEMS = ReadListOfEntityActionMenuItem();
				return true;

				case "CUSTOM_BUTTONS":
				x.CUSTOM_BUTTONS = ReadListOfCustomButton();
				return true;

				case "HEADER_MESSAGES":
				x.HEADER_MESSAGES = ReadListOfHeaderMessage();
				return true;

				default:
				return false;
			}
		}

		public DetailHeaderInfo ReadSingleDetailHeaderInfo()
		{
			var result = new DetailHeaderInfo();
			ReadAllFields(result, ReadFieldOfDetailHeaderInfo);
			InitializeApiResponse(result);
			return result;
		}

		public List<DetailHeaderInfo> ReadListOfDetailHeaderInfo()
		{
			var result = ReadList<DetailHeaderInfo>(ReadFieldOfDetailHeaderInfo);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}
			return result;
		}

		/// <summary>
		/// Only FIELDS and HIGHLIGHT_RENDER_ITEMS are walked. Action menu items, custom buttons and
		/// header messages get no post-read pass from this overload.
		/// </summary>
		private static void InitializeApiResponse(DetailHeaderInfo x)
		{
			if (x.FIELDS != null)
			{
				foreach (var item in x.FIELDS)
				{
					InitializeApiResponse(item);
				}
			}
			if (x.HIGHLIGHT_RENDER_ITEMS != null)
			{
				foreach (var item in x.HIGHLIGHT_RENDER_ITEMS)
				{
					InitializeApiResponse(item);
				}
			}
		}

		private bool ReadFieldOfDetailTabInfo(string field, DetailTabInfo x)
		{
			switch (field)
			{
				case "SECTIONS":
				x.SECTIONS = ReadListOfEntitySection();
				return true;

				case "LAYOUT_RULES":
				x.LAYOUT_RULES = ReadListOfScreenLayoutRule();
				return true;

				default:
				return false;
			}
		}

		public DetailTabInfo ReadSingleDetailTabInfo()
		{
			var result = new DetailTabInfo();
			ReadAllFields(result, ReadFieldOfDetailTabInfo);
			InitializeApiResponse(result);
			return result;
		}

		public List<DetailTabInfo> ReadListOfDetailTabInfo()
		{
			var result = ReadList<DetailTabInfo>(ReadFieldOfDetailTabInfo);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}
			return result;
		}

		/// <summary>
		/// Walks every section and every layout rule. A null list is skipped, and an empty list
		/// simply produces no calls.
		/// </summary>
		private static void InitializeApiResponse(DetailTabInfo x)
		{
			if (x.SECTIONS != null)
			{
				foreach (var item in x.SECTIONS)
				{
					InitializeApiResponse(item);
				}
			}
			if (x.LAYOUT_RULES != null)
			{
				foreach (var item in x.LAYOUT_RULES)
				{
					InitializeApiResponse(item);
				}
			}
		}

		/// <summary>
		/// Five-key callback. DocumentTemplate gets no post-read pass, so its Single and List
		/// readers return the parsed object exactly as the callback left it.
		/// </summary>
		private bool ReadFieldOfDocumentTemplate(string field, DocumentTemplate x)
		{
			switch (field)
			{
				case "TEMPLATE_ID":
				x.TEMPLATE_ID = ReadValueLong();
				return true;

				case "LOOKUP_TEMPLATE_ID":
				x.LOOKUP_TEMPLATE_ID = ReadValueLongNullable();
				return true;

				case "TEMPLATE_NAME":
				x.TEMPLATE_NAME = ReadValueText();
				return true;

				case "RELATED_OBJECT_NAME":
				x.RELATED_OBJECT_NAME = ReadValueText();
				return true;

				case "IS_LOOKUP":
				x.IS_LOOKUP = ReadValueBoolean();
				return true;

				default:
				return false;
			}
		}

		public DocumentTemplate ReadSingleDocumentTemplate()
		{
			var result = new DocumentTemplate();
			ReadAllFields(result, ReadFieldOfDocumentTemplate);
			return result;
		}

		public List<DocumentTemplate> ReadListOfDocumentTemplate()
		{
			return ReadList<DocumentTemplate>(ReadFieldOfDocumentTemplate);
		}

		/// <summary>
		/// Pairs the stored OPTION_VALUE text with the OPTION_DISPLAY text; both are read as text.
		/// </summary>
		private bool ReadFieldOfDropdownOption(string field, DropdownOption x)
		{
			switch (field)
			{
				case "OPTION_VALUE":
				x.OPTION_VALUE = ReadValueText();
				return true;

				case "OPTION_DISPLAY":
				x.OPTION_DISPLAY = ReadValueText();
				return true;

				default:
				return false;
			}
		}

		public DropdownOption ReadSingleDropdownOption()
		{
			var result = new DropdownOption();
			ReadAllFields(result, ReadFieldOfDropdownOption);
			return result;
		}

		public List<DropdownOption> ReadListOfDropdownOption()
		{
			return ReadList<DropdownOption>(ReadFieldOfDropdownOption);
		}

		/// <summary>
		/// Edit uses the same key names as Detail and DetailTabInfo for RECORD_TYPE, RECORD_ID,
		/// SECTIONS and LAYOUT_RULES, reads them with the same readers, and adds a TOP_MESSAGE
		/// text.
		/// </summary>
		private bool ReadFieldOfEdit(string field, Edit x)
		{
			switch (field)
			{
				case "RECORD_TYPE":
				x.RECORD_TYPE = ReadValueText();
				return true;

				case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;

				case "SECTIONS":
				x.SECTIONS = ReadListOfEntitySection();
				return true;

				case "LAYOUT_RULES":
				x.LAYOUT_RULES = ReadListOfScreenLayoutRule();
				return true;

				case "TOP_MESSAGE":
				x.TOP_MESSAGE = ReadValueText();
				return true;

				default:
				return false;
			}
		}

		public Edit ReadSingleEdit()
		{
			var result = new Edit();
			ReadAllFields(result, ReadFieldOfEdit);
			InitializeApiResponse(result);
			return result;
		}

		public List<Edit> ReadListOfEdit()
		{
			var result = ReadList<Edit>(ReadFieldOfEdit);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}
			return result;
		}

		/// <summary>
		/// Same walk as the DetailTabInfo overload: after the whole Edit is read, each section and
		/// each layout rule is passed to its own overload.
		/// </summary>
		private static void InitializeApiResponse(Edit x)
		{
			if (x.SECTIONS != null)
			{
				foreach (var item in x.SECTIONS)
				{
					InitializeApiResponse(item);
				}
			}
			if (x.LAYOUT_RULES != null)
			{
				foreach (var item in x.LAYOUT_RULES)
				{
					InitializeApiResponse(item);
				}
			}
		}

		/// <summary>
		/// EditField holds one value slot per kind, and the reader is chosen purely by the key. For
		/// example, "DECIMAL_VALUE" goes to ReadValueDecimalNullable and "DATE_TO_REMEMBER_VALUES"
		/// goes to ReadListOfDateToRemember in this file. Nothing here stops one JSON object from
		/// filling several slots at once.
		/// </summary>
		private bool ReadFieldOfEditField(string field, EditField x)
		{
			switch (field)
			{
				case "FIELD_ID":
				x.FIELD_ID = ReadValueText();
				return true;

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

				case "DATE_TO_REMEMBER_VALUES":
				x.DATE_TO_REMEMBER_VALUES = ReadListOfDateToRemember();
				return true;

				case "JSON_VALUE":
				x.JSON_VALUE = ReadValueText();
				return true;

				default:
				return false;
			}
		}

		public EditField ReadSingleEditField()
		{
			var result = new EditField();
			ReadAllFields(result, ReadFieldOfEditField);
			InitializeApiResponse(result);
			return result;
		}

		public List<EditField> ReadListOfEditField()
		{
			var result = ReadList<EditField>(ReadFieldOfEditField);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}
			return result;
		}

		/// <summary>
		/// The body is empty, so the calls from ReadSingleEditField and ReadListOfEditField do
		/// nothing. They still follow the same read-then-initialize shape as the other types.
		/// </summary>
		private static void InitializeApiResponse(EditField x)
		{
		}

		/// <summary>
		/// Email callback. Besides copying each key into its own property, it mirrors the id into
		/// the base class when EMAIL_ID arrives.
		/// </summary>
		private bool ReadFieldOfEmail(string field, Email x)
		{
			switch (field)
			{
				case "EMAIL_ID":
				// The next statement copies the id just read into the ID declared on
				// BusinessEntityBase. The cast makes the assignment reach that base member even if
				// Email declares its own ID that hides it.
				x.EMAIL_ID = ReadValueLong();
				((BusinessEntityBase)x).ID = x.EMAIL_ID;
				return true;

				case "GMAIL_MESSAGE_ID":
				x.GMAIL_MESSAGE_ID = ReadValueText();
				return true;

				case "EMAIL_DATE_UTC":
				x.EMAIL_DATE_UTC = ReadValueDateNullable();
				return true;

				case "EMAIL_FROM":
				x.EMAIL_FROM = ReadValueText();
				return true;

				case "EMAIL_TO":
				x.EMAIL_TO = ReadValueText();
				return true;

				case "EMAIL_CC":
				x.EMAIL_CC = ReadValueText();
				return true;

				case "SUBJECT":
				x.SUBJECT = ReadValueText();
				return true;

				case "BODY":
				x.BODY = ReadValueText();
				return true;

				case "BODY_EXTRACT":
				x.BODY_EXTRACT = ReadValueText();
				return true;

				case "FORMAT":
				x.FORMAT = ReadValueText();
				return true;

				case "SIZE":
				x.SIZE = ReadValueLong();
				return true;

				case "OWNER_USER_ID":
				x.OWNER_USER_ID = ReadValueInt();
				return true;

				case "VISIBLE_TO":
				x.VISIBLE_TO = ReadValueText();
				return true;

				case "VISIBLE_TEAM_ID":
				x.VISIBLE_TEAM_ID = ReadValueLongNullable();
				return true;

				case "VISIBLE_USER_IDS":
				x.VISIBLE_USER_IDS = ReadValueText();
				return true;

				case "DATE_CREATED_UTC":
				// DATE_CREATED_UTC uses the non-nullable date reader, while EMAIL_DATE_UTC and
				// QUEUED_SEND_DATE_UTC use the nullable one.
				x.DATE_CREATED_UTC = ReadValueDate();
				return true;

				case "EMAILLINKS":
				x.EMAILLINKS = ReadListOfEmailLink();
				return true;

				case "TAGS":
				x.TAGS = ReadListOfEmailTag();
				return true;

				case "RELATED":
				// RELATED is built by ReadSingleRelated and later handed to its own
				// InitializeApiResponse overload.
				x.RELATED = ReadValueObject(ReadSingleRelated);
				return true;

				case "CAN_EDIT":
				x.CAN_EDIT = ReadValueBoolean();
				return true;

				case "CAN_DELETE":
				x.CAN_DELETE = ReadValueBoolean();
				return true;

				case "FOLLOW_ID":
				x.FOLLOW_ID = ReadValueLongNullable();
				return true;

				case "EMAIL_BCC":
				x.EMAIL_BCC = ReadValueText();
				return true;

				case "QUEUED_SEND_DATE_UTC":
				x.QUEUED_SEND_DATE_UTC = ReadValueDateNullable();
				return true;

				// EDIT_LAYOUT and DETAIL_LAYOUT are two separate objects built by the same
				// ReadSingleScreenLayoutMetadata reader.
				case "EDIT_LAYOUT":
				x.EDIT_LAYOUT = ReadValueObject(ReadSingleScreenLayoutMetadata);
				return true;

				case "DETAIL_LAYOUT":
				x.DETAIL_LAYOUT = ReadValueObject(ReadSingleScreenLayoutMetadata);
				return true;

				default:
				return false;
			}
		}

		public Email ReadSingleEmail()
		{
			var result = new Email();
			ReadAllFields(result, ReadFieldOfEmail);
			// This call must follow ReadAllFields. Given
			// {"EMAILLINKS":[{"EMAIL_ID":7}],"EMAIL_ID":42}, the link holds 7 while it is being
			// read, and only this later pass sets it to 42.
			InitializeApiResponse(result);
			return result;
		}

		public List<Email> ReadListOfEmail()
		{
			var result = ReadList<Email>(ReadFieldOfEmail);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}
			return result;
		}

		private static void InitializeApiResponse(Email x)
		{
			// Copies the parent's EMAIL_ID into every link and tag, overwriting whatever EMAIL_ID
			// those items carried. After this, each child refers to the email that contains it.
			if (x.EMAILLINKS != null)
			{
				foreach (var item in x.EMAILLINKS)
				{
					item.EMAIL_ID = x.EMAIL_ID;
				}
			}
			if (x.TAGS != null)
			{
				foreach (var item in x.TAGS)
				{
					item.EMAIL_ID = x.EMAIL_ID;
				}
			}
			// The remaining children are separate objects passed to their own overloads. The
			// object casts keep each null test a reference comparison.
			if ((object)x.RELATED != null)
			{
				InitializeApiResponse(x.RELATED);
			}
			if ((object)x.EDIT_LAYOUT != null)
			{
				InitializeApiResponse(x.EDIT_LAYOUT);
			}
			if ((object)x.DETAIL_LAYOUT != null)
			{
				InitializeApiResponse(x.DETAIL_LAYOUT);
			}
		}

		/// <summary>
		/// Compose form callback. It mixes text, integer limits, nested groups and several list
		/// shapes, each read by the reader its key selects.
		/// </summary>
		private bool ReadFieldOfEmailCompose(string field, EmailCompose x)
		{
			switch (field)
			{
				case "EMAIL_COMPOSE_SESSION_ID":
				x.EMAIL_COMPOSE_SESSION_ID = ReadValueText();
				return true;

				case "FROM_EMAIL_OPTIONS":
				x.FROM_EMAIL_OPTIONS = ReadListText();
				return true;

				case "FROM_EMAIL":
				x.FROM_EMAIL = ReadValueText();
				return true;

				case "FROM_NAME":
				x.FROM_NAME = ReadValueText();
				return true;

				case "TO":
				// TO is a list of recipient objects, while CC and BCC below are single text
				// values.
				x.TO = ReadListOfEmailRecipient();
				return true;

				case "CC":
				x.CC = ReadValueText();
				return true;

				case "BCC":
				x.BCC = ReadValueText();
				return true;

				case "SUBJECT":
				x.SUBJECT = ReadValueText();
				return true;

				case "BODY":
				x.BODY = ReadValueText();
				return true;

				case "OBJECT_NAME":
				x.OBJECT_NAME = ReadValueText();
				return true;

				case "TEMPLATE_ID":
				x.TEMPLATE_ID = ReadValueLongNullable();
				return true;

				case "EMAIL_TEMPLATE_OPTIONS":
				x.EMAIL_TEMPLATE_OPTIONS = ReadListOfEmailTemplateGroup();
				return true;

				case "TEMPLATE_FILES":
				x.TEMPLATE_FILES = ReadListOfFileAttachment();
				return true;

				case "TEMPLATE_FILE_IDS":
				// TEMPLATE_FILE_IDS and EXISTING_FILES are read as lists of longs, while
				// UPLOADED_FILES is read as a list of strings.
				x.TEMPLATE_FILE_IDS = ReadListLong();
				return true;

				case "UPLOADED_FILES":
				x.UPLOADED_FILES = ReadListText();
				return true;

				case "EMAIL_SCHEDULE_OPTIONS":
				x.EMAIL_SCHEDULE_OPTIONS = ReadListOfKeyValue();
				return true;

				case "EMAIL_SCHEDULE":
				x.EMAIL_SCHEDULE = ReadValueText();
				return true;

				case "SCHEDULE_DATE_UTC":
				x.SCHEDULE_DATE_UTC = ReadValueDateNullable();
				return true;

				case "ALLOW_SCHEDULE_EMAILS":
				x.ALLOW_SCHEDULE_EMAILS = ReadValueBoolean();
				return true;

				// EMAIL_REMAINING_TODAY and the limits that follow are read with ReadValueInt.
				case "EMAIL_REMAINING_TODAY":
				x.EMAIL_REMAINING_TODAY = ReadValueInt();
				return true;

				case "EMAIL_LIMIT_PER_DAY":
				x.EMAIL_LIMIT_PER_DAY = ReadValueInt();
				return true;

				case "MAX_RECIPIENTS_ALLOWED":
				x.MAX_RECIPIENTS_ALLOWED = ReadValueInt();
				return true;

				case "MAX_EMAIL_ATTACHMENT_FILENAME_LENGTH":
				x.MAX_EMAIL_ATTACHMENT_FILENAME_LENGTH = ReadValueInt();
				return true;

				case "COLLECTIVE_ATTACHMENT_SIZE_LIMIT_MB":
				x.COLLECTIVE_ATTACHMENT_SIZE_LIMIT_MB = ReadValueInt();
				return true;

				case "ADVANCED_MENU_ITEMS":
				x.ADVANCED_MENU_ITEMS = ReadListOfRichTextAdvancedMenuItem();
				return true;

				case "EXISTING_FILES":
				x.EXISTING_FILES = ReadListLong();
				return true;

				default:
				return false;
			}
		}

		public EmailCompose ReadSingleEmailCompose()
		{
			var result = new EmailCompose();
			ReadAllFields(result, ReadFieldOfEmailCompose);
			InitializeApiResponse(result);
			return result;
		}

		public List<EmailCompose> ReadListOfEmailCompose()
		{
			var result = ReadList<EmailCompose>(ReadFieldOfEmailCompose);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}
			return result;
		}

		/// <summary>
		/// Only template groups and template files get a post-read pass. Recipients, schedule key
		/// values and menu items are left exactly as read.
		/// </summary>
		private static void InitializeApiResponse(EmailCompose x)
		{
			if (x.EMAIL_TEMPLATE_OPTIONS != null)
			{
				foreach (var item in x.EMAIL_TEMPLATE_OPTIONS)
				{
					InitializeApiResponse(item);
				}
			}
			if (x.TEMPLATE_FILES != null)
			{
				foreach (var item in x.TEMPLATE_FILES)
				{
					InitializeApiResponse(item);
				}
			}
		}

		/// <summary>
		/// EmailLink mirrors EMAIL_LINK_ID into BusinessEntityBase.ID the same way Email does. The
		/// EMAIL_ID key read here is replaced by the parent's id when the link is part of an Email
		/// parsed through ReadSingleEmail or ReadListOfEmail.
		/// </summary>
		private bool ReadFieldOfEmailLink(string field, EmailLink x)
		{
			switch (field)
			{
				case "EMAIL_LINK_ID":
				x.EMAIL_LINK_ID = ReadValueLong();
				((BusinessEntityBase)x).ID = x.EMAIL_LINK_ID;
				return true;

				case "EMAIL_ID":
				x.EMAIL_ID = ReadValueLong();
				return true;

				case "CONTACT_ID":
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

				default:
				return false;
			}
		}

		/// <summary>
		/// Standalone EmailLink readers run no post-read pass, so a link read on its own keeps the
		/// EMAIL_ID from its own JSON.
		/// </summary>
		public EmailLink ReadSingleEmailLink()
		{
			var result = new EmailLink();
			ReadAllFields(result, ReadFieldOfEmailLink);
			return result;
		}

		public List<EmailLink> ReadListOfEmailLink()
		{
			return ReadList<EmailLink>(ReadFieldOfEmailLink);
		}

		/// <summary>
		/// Preview callback. Here TO is a single recipient object read through ReadValueObject, not
		/// the list of recipients used by EmailCompose, while CC and BCC are plain text in both.
		/// </summary>
		private bool ReadFieldOfEmailPreviewMessage(string field, EmailPreviewMessage x)
		{
			switch (field)
			{
				case "SUBJECT":
				x.SUBJECT = ReadValueText();
				return true;

				case "BODY":
				x.BODY = ReadValueText();
				return true;

				case "TO":
				x.TO = ReadValueObject(ReadSingleEmailRecipient);
				return true;

				case "CC":
				x.CC = ReadValueText();
				return true;

				case "BCC":
				x.BCC = ReadValueText();
				return true;

				default:
				return false;
			}
		}

	}

}
