/*
 * Turns JSON API responses into business objects: lead statuses and tags, links, list headers and
 * their groups, field definitions, macro fields, milestones and their tab data, menu items, notes
 * and note links. Each entity has a field callback that switches on a property name, reads that
 * property's value with a typed reader, and returns false for names it does not handle.
 * ReadAllFields and ReadList are given these callbacks to fill one object or a list. Nested
 * objects and lists are read by calling other readers from inside a callback. After an object is
 * read, some entities go through a static InitializeApiResponse overload, chosen by argument type,
 * which walks nested children.
 */
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using Xamarin.Forms;

namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers: JsonParserBase
	{
		#region LeadStatus
		/// <summary>
		/// Callback contract shared by every ReadFieldOf method: true means the value for this
		/// field was consumed into x, and false means the name is not recognised and is left to the
		/// caller.
		/// </summary>
		bool ReadFieldOfLeadStatus(string field, LeadStatus x)
		{
			switch (field)
			{				
				case "LEAD_STATUS_ID":
					x.LEAD_STATUS_ID = ReadValueLong();
					// The generic ID mirrors the entity key. If the JSON has no LEAD_STATUS_ID, ID
					// keeps its default.
					x.ID = x.LEAD_STATUS_ID;
					break;
				case "LEAD_STATUS":
					x.LEAD_STATUS = ReadValueText();
					break;
				case "DEFAULT_STATUS":
					x.DEFAULT_STATUS = ReadValueBoolean();
					break;
				case "STATUS_TYPE":
					x.STATUS_TYPE = ReadValueShortNullable();
					break;
				case "FIELD_ORDER":
					x.FIELD_ORDER = ReadValueInt();
					break;
				case "LABEL":
					x.LABEL = ReadValueText();
					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Post-processing runs only after ReadAllFields has returned, so InitializeApiResponse
		/// sees the fully populated object.
		/// </summary>
		public LeadStatus ReadSingleLeadStatus()
		{
			var x = new LeadStatus();
			ReadAllFields(x, ReadFieldOfLeadStatus);							
			InitializeApiResponse(x);
			return x;
		}

		public List<LeadStatus> ReadListOfLeadStatus()
		{
			var list = ReadList<LeadStatus>(ReadFieldOfLeadStatus);
			// ReadList can yield null, which is returned unchanged. An empty list skips the loop.
			if (list != null)
				foreach (var x in list)
					InitializeApiResponse(x);
			return list;
		}

		/// <summary>
		/// Static wrapper so every entity can be post-processed through the same overloaded name.
		/// For LeadStatus it just forwards to the object's own InitializeApiResponse.
		/// </summary>
		static void InitializeApiResponse(LeadStatus x)
		{
			x.InitializeApiResponse();
		}
		#endregion

		#region LeadTag
		bool ReadFieldOfLeadTag(string field, LeadTag x)
		{
			switch (field)
			{				
				case "TAG_NAME":
					x.TAG_NAME = ReadValueText();
					break;
				
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// LeadTag has no post-processing step, unlike LeadStatus, so the object is returned as
		/// soon as its fields are read.
		/// </summary>
		public LeadTag ReadSingleLeadTag()
		{
			var x = new LeadTag();
			ReadAllFields(x, ReadFieldOfLeadTag);			
			return x;
		}

		public List<LeadTag> ReadListOfLeadTag()
		{
			return ReadList<LeadTag>(ReadFieldOfLeadTag);
		}
		#endregion

		#region Link
		bool ReadFieldOfLink(string field, Link x)
		{
			switch (field)
			{				
				case "LINK_ID":
					x.LINK_ID = ReadValueLong();
					// Same key mirroring as for lead statuses: ID follows LINK_ID.
					x.ID = x.LINK_ID;
					break;
				case "CONTACT_ID":
					x.CONTACT_ID = ReadValueLongNullable();
					break;
				case "OPPORTUNITY_ID":
					x.OPPORTUNITY_ID = ReadValueLongNullable();
					break;
				case "SECOND_OPPORTUNITY_ID":
					x.SECOND_OPPORTUNITY_ID = ReadValueLongNullable();
					break;
				case "ORGANISATION_ID":
					x.ORGANISATION_ID = ReadValueLongNullable();
					break;
				case "PROJECT_ID":
					x.PROJECT_ID = ReadValueLongNullable();
					break;
				case "SECOND_PROJECT_ID":
					x.SECOND_PROJECT_ID = ReadValueLongNullable();
					break;
				case "ROLE":
					x.ROLE = ReadValueText();
					break;
				case "DETAILS":
					x.DETAILS = ReadValueText();
					break;
				default:
					return false;
			}
			return true;
		}

		public Link ReadSingleLink()
		{
			var x = new Link();
			ReadAllFields(x, ReadFieldOfLink);			
			return x;
		}

		public List<Link> ReadListOfLink()
		{
			return ReadList<Link>(ReadFieldOfLink);
		}
		#endregion

		#region ListHeader
		bool ReadFieldOfListHeader(string field, ListHeader x)
		{
			switch (field)
			{				
				// ListHeader takes ID straight from an "ID" property instead of mirroring an
				// entity-specific key.
				case "ID":
					x.ID = ReadValueLong();
					break;
				case "TITLE":
					// TITLE and the other display slots are nested JSON objects, each parsed by
					// ReadSingleFieldValue through ReadValueObject.
					x.TITLE = ReadValueObject(ReadSingleFieldValue);
					break;
				case "SUBTITLE":
					x.SUBTITLE = ReadValueObject(ReadSingleFieldValue);
					break;
				case "SIDE_DETAIL":
					x.SIDE_DETAIL = ReadValueObject(ReadSingleFieldValue);
					break;
				case "ICON":
					x.ICON = ReadValueObject(ReadSingleIconValue);
					break;
				case "OBJECT_NAME":
					x.OBJECT_NAME = ReadValueText();
					break;
				case "ENTITY_FIELDS":
					// The nested entity fields are only stored here. Their post-processing happens
					// later, in InitializeApiResponse(ListHeader).
					x.ENTITY_FIELDS = ReadListOfEntityField();
					break;
				case "SUBSUBTITLE":
					x.SUBSUBTITLE = ReadValueObject(ReadSingleFieldValue);
					break;
				case "GROUP_BY":
					x.GROUP_BY = ReadValueObject(ReadSingleFieldValue);
					break;
				default:
					return false;
			}
			return true;
		}

		public ListHeader ReadSingleListHeader()
		{
			var x = new ListHeader();
			ReadAllFields(x, ReadFieldOfListHeader);							
			InitializeApiResponse(x);
			return x;
		}

		public List<ListHeader> ReadListOfListHeader()
		{
			var list = ReadList<ListHeader>(ReadFieldOfListHeader);
			if (list != null)
				foreach (var x in list)
					InitializeApiResponse(x);
			return list;
		}

		/// <summary>
		/// ListHeader has no initialization of its own. Only its ENTITY_FIELDS are initialized,
		/// each through the overload for its element type. If ENTITY_FIELDS is missing, nothing is
		/// done.
		/// </summary>
		static void InitializeApiResponse(ListHeader x)
		{
			if (x.ENTITY_FIELDS != null)
				foreach (var item in x.ENTITY_FIELDS)
					InitializeApiResponse(item);
		}
		#endregion

		#region ListHeaderGroup
		bool ReadFieldOfListHeaderGroup(string field, ListHeaderGroup x)
		{
			switch (field)
			{				
				// GROUP_ID is text here, while the field definition reader below reads a GROUP_ID
				// property as a nullable long. Each reader fixes the type of the keys it owns.
				case "GROUP_ID":
					x.GROUP_ID = ReadValueText();
					break;
				case "GROUP_NAME":
					x.GROUP_NAME = ReadValueText();
					break;
				case "ITEMS":
					// ReadListOfListHeader already initializes each header.
					// InitializeApiResponse(ListHeaderGroup) then walks the same headers again, so
					// header entity fields in a group go through initialization twice.
					x.ITEMS = ReadListOfListHeader();
					break;
				case "TOTAL_COUNT":
					x.TOTAL_COUNT = ReadValueInt();
					break;
				default:
					return false;
			}
			return true;
		}

		public ListHeaderGroup ReadSingleListHeaderGroup()
		{
			var x = new ListHeaderGroup();
			ReadAllFields(x, ReadFieldOfListHeaderGroup);							
			InitializeApiResponse(x);
			return x;
		}

		public List<ListHeaderGroup> ReadListOfListHeaderGroup()
		{
			var list = ReadList<ListHeaderGroup>(ReadFieldOfListHeaderGroup);
			if (list != null)
				foreach (var x in list)
					InitializeApiResponse(x);
			return list;
		}

		/// <summary>
		/// Walks the group's ITEMS and forwards each header to the ListHeader overload. A null
		/// ITEMS list is skipped.
		/// </summary>
		static void InitializeApiResponse(ListHeaderGroup x)
		{
			if (x.ITEMS != null)
				foreach (var item in x.ITEMS)
					InitializeApiResponse(item);
		}
		#endregion

		#region LookupEntityFieldDefinition
		bool ReadFieldOfLookupEntityFieldDefinition(string field, LookupEntityFieldDefinition x)
		{
			switch (field)
			{				
				case "CUSTOM_FIELD_ID":
					x.CUSTOM_FIELD_ID = ReadValueText();
					break;
				case "ORDER_ID":
					x.ORDER_ID = ReadValueLong();
					break;
				case "FIELD_FOR":
					x.FIELD_FOR = ReadValueText();
					break;
				case "FIELD_NAME":
					x.FIELD_NAME = ReadValueText();
					break;
				case "FIELD_TYPE":
					x.FIELD_TYPE = ReadValueText();
					break;
				case "FIELD_HELP_TEXT":
					x.FIELD_HELP_TEXT = ReadValueText();
					break;
				case "DEFAULT_STRING_VALUE":
					x.DEFAULT_STRING_VALUE = ReadValueText();
					break;
				case "DEFAULT_BOOLEAN_VALUE":
					x.DEFAULT_BOOLEAN_VALUE = ReadValueBooleanNullable();
					break;
				case "DEFAULT_DATE_VALUE":
					x.DEFAULT_DATE_VALUE = ReadValueDateNullable();
					break;
				case "GROUP_ID":
					x.GROUP_ID = ReadValueLongNullable();
					break;
				case "EDITABLE":
					x.EDITABLE = ReadValueBooleanNullable();
					break;
				case "VISIBLE":
					x.VISIBLE = ReadValueBooleanNullable();
					break;
				case "DEFAULT_STRING_VALUES":
					// DEFAULT_STRING_VALUES is a JSON array of strings, read as a list rather than
					// a single value.
					x.DEFAULT_STRING_VALUES = ReadListText();
					break;
				case "RELATED_LIST_NAME":
					x.RELATED_LIST_NAME = ReadValueText();
					break;
				case "IS_CUSTOM_FIELD":
					// IS_CUSTOM_FIELD uses the non-nullable boolean reader, while EDITABLE and
					// VISIBLE above keep a nullable result.
					x.IS_CUSTOM_FIELD = ReadValueBoolean();
					break;
				case "DEFAULT_DECIMAL_VALUE":
					x.DEFAULT_DECIMAL_VALUE = ReadValueDecimalNullable();
					break;
				default:
					return false;
			}
			return true;
		}

		public LookupEntityFieldDefinition ReadSingleLookupEntityFieldDefinition()
		{
			var x = new LookupEntityFieldDefinition();
			ReadAllFields(x, ReadFieldOfLookupEntityFieldDefinition);							
			InitializeApiResponse(x);
			return x;
		}

		public List<LookupEntityFieldDefinition> ReadListOfLookupEntityFieldDefinition()
		{
			var list = ReadList<LookupEntityFieldDefinition>(ReadFieldOfLookupEntityFieldDefinition);
			if (list != null)
				foreach (var x in list)
					InitializeApiResponse(x);

            // These definitions have no ID case in their field reader, so IDs are assigned here by
            // position after initialization, starting at 1. For example, three definitions get IDs
            // 1, 2 and 3. Each call restarts the count, so IDs are unique only within one returned
            // list, and ReadSingleLookupEntityFieldDefinition assigns none.
            long id = 1;
            // The null-conditional call skips a null list. An empty list leaves the counter
            // untouched.
            list?.ForEach(x => x.ID = id++);

            return list;
		}

		/// <summary>
		/// Forwards to the definition's own InitializeApiResponse, mirroring the LeadStatus
		/// wrapper.
		/// </summary>
		static void InitializeApiResponse(LookupEntityFieldDefinition x)
		{
			x.InitializeApiResponse();
		}
		#endregion

		#region MacroFields
		bool ReadFieldOfMacroFields(string field, MacroFields x)
		{
			switch (field)
			{				
				case "SUBJECT":
					x.SUBJECT = ReadValueText();
					break;
				case "STATUS":
					x.STATUS = ReadValueText();
					break;
				case "PUBLIC_COMMENT":
					x.PUBLIC_COMMENT = ReadValueText();
					break;
				case "PRIVATE_COMMENT":
					x.PRIVATE_COMMENT = ReadValueText();
					break;
				case "FILE_ATTACHMENTS":
					// File attachments are read as a nested list and initialized one by one in
					// InitializeApiResponse(MacroFields).
					x.FILE_ATTACHMENTS = ReadListOfFileAttachment();
					break;
				default:
					return false;
			}
			return true;
		}

		public MacroFields ReadSingleMacroFields()
		{
			var x = new MacroFields();
			ReadAllFields(x, ReadFieldOfMacroFields);							
			InitializeApiResponse(x);
			return x;
		}

		public List<MacroFields> ReadListOfMacroFields()
		{
			var list = ReadList<MacroFields>(ReadFieldOfMacroFields);
			if (list != null)
				foreach (var x in list)
					InitializeApiResponse(x);
			return list;
		}

		/// <summary>
		/// Only the attachments need post-processing. A MacroFields object without FILE_ATTACHMENTS
		/// is left as read.
		/// </summary>
		static void InitializeApiResponse(MacroFields x)
		{
			if (x.FILE_ATTACHMENTS != null)
				foreach (var item in x.FILE_ATTACHMENTS)
					InitializeApiResponse(item);
		}
		#endregion

		#region Milestone
		bool ReadFieldOfMilestone(string field, Milestone x)
		{
			switch (field)
			{				
				case "MILESTONE_ID":
					x.MILESTONE_ID = ReadValueLong();
					// ID follows MILESTONE_ID, as with the other keyed entities.
					x.ID = x.MILESTONE_ID;
					break;
				case "PROJECT_ID":
					x.PROJECT_ID = ReadValueLongNullable();
					break;
				case "TITLE":
					x.TITLE = ReadValueText();
					break;
				case "DUE_DATE":
					x.DUE_DATE = ReadValueDate();
					break;
				case "COMPLETED":
					x.COMPLETED = ReadValueBoolean();
					break;
				case "COMPLETED_DATE_UTC":
					x.COMPLETED_DATE_UTC = ReadValueDateNullable();
					break;
				case "RESPONSIBLE_USER_ID":
					x.RESPONSIBLE_USER_ID = ReadValueIntNullable();
					break;
				case "DATE_CREATED_UTC":
					x.DATE_CREATED_UTC = ReadValueDate();
					break;
				case "DATE_UPDATED_UTC":
					x.DATE_UPDATED_UTC = ReadValueDate();
					break;
				case "MOVE_FORWARD":
					x.MOVE_FORWARD = ReadValueBoolean();
					break;
				case "MOVE_TASKS":
					x.MOVE_TASKS = ReadValueBoolean();
					break;
				case "SKIP_WEEKENDS":
					x.SKIP_WEEKENDS = ReadValueBoolean();
					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Milestones, add options and milestone items are returned without any
		/// InitializeApiResponse step.
		/// </summary>
		public Milestone ReadSingleMilestone()
		{
			var x = new Milestone();
			ReadAllFields(x, ReadFieldOfMilestone);			
			return x;
		}

		public List<Milestone> ReadListOfMilestone()
		{
			return ReadList<Milestone>(ReadFieldOfMilestone);
		}
		#endregion

		#region MilestoneAddOption
		bool ReadFieldOfMilestoneAddOption(string field, MilestoneAddOption x)
		{
			switch (field)
			{				
				case "RECORD_TYPE":
					x.RECORD_TYPE = ReadValueText();
					break;
				case "CAN_ADD":
					x.CAN_ADD = ReadValueBoolean();
					break;
				default:
					return false;
			}
			return true;
		}

		public MilestoneAddOption ReadSingleMilestoneAddOption()
		{
			var x = new MilestoneAddOption();
			ReadAllFields(x, ReadFieldOfMilestoneAddOption);			
			return x;
		}

		public List<MilestoneAddOption> ReadListOfMilestoneAddOption()
		{
			return ReadList<MilestoneAddOption>(ReadFieldOfMilestoneAddOption);
		}
		#endregion

		#region MilestoneItem
		bool ReadFieldOfMilestoneItem(string field, MilestoneItem x)
		{
			switch (field)
			{				
				case "RECORD_ID":
					x.RECORD_ID = ReadValueLong();
					break;
				case "RECORD_TYPE":
					x.RECORD_TYPE = ReadValueText();
					break;
				case "CAN_EDIT":
					x.CAN_EDIT = ReadValueBoolean();
					break;
				case "CAN_DELETE":
					x.CAN_DELETE = ReadValueBoolean();
					break;
				case "TITLE":
					x.TITLE = ReadValueText();
					break;
				case "SUBTITLE":
					x.SUBTITLE = ReadValueText();
					break;
				case "USER":
					x.USER = ReadValueText();
					break;
				case "DATE_DUE":
					x.DATE_DUE = ReadValueDateNullable();
					break;
				case "COMPLETED":
					x.COMPLETED = ReadValueBoolean();
					break;
				case "OWNER_USER_ID":
					x.OWNER_USER_ID = ReadValueInt();
					break;
				default:
					return false;
			}
			return true;
		}

		public MilestoneItem ReadSingleMilestoneItem()
		{
			var x = new MilestoneItem();
			ReadAllFields(x, ReadFieldOfMilestoneItem);			
			return x;
		}

		public List<MilestoneItem> ReadListOfMilestoneItem()
		{
			return ReadList<MilestoneItem>(ReadFieldOfMilestoneItem);
		}
		#endregion

		#region MilestoneTabInfo
		bool ReadFieldOfMilestoneTabInfo(string field, MilestoneTabInfo x)
		{
			switch (field)
			{				
				case "SECTIONS":
					// ReadListOfMilestoneTabSection initializes each section as it is read, and
					// InitializeApiResponse(MilestoneTabInfo) walks the sections again. Both calls
					// reach the empty section overload, so neither changes anything.
					x.SECTIONS = ReadListOfMilestoneTabSection();
					break;
				default:
					return false;
			}
			return true;
		}

		public MilestoneTabInfo ReadSingleMilestoneTabInfo()
		{
			var x = new MilestoneTabInfo();
			ReadAllFields(x, ReadFieldOfMilestoneTabInfo);							
			InitializeApiResponse(x);
			return x;
		}

		public List<MilestoneTabInfo> ReadListOfMilestoneTabInfo()
		{
			var list = ReadList<MilestoneTabInfo>(ReadFieldOfMilestoneTabInfo);
			if (list != null)
				foreach (var x in list)
					InitializeApiResponse(x);
			return list;
		}

		static void InitializeApiResponse(MilestoneTabInfo x)
		{
			if (x.SECTIONS != null)
				foreach (var item in x.SECTIONS)
					InitializeApiResponse(item);
		}
		#endregion

		#region MilestoneTabSection
		bool ReadFieldOfMilestoneTabSection(string field, MilestoneTabSection x)
		{
			switch (field)
			{				
				case "SECTION_RENDER_ID":
					x.SECTION_RENDER_ID = ReadValueText();
					break;
				case "SECTION_LABEL":
					x.SECTION_LABEL = ReadValueText();
					break;
				case "MILESTONE_ITEMS":
					// Milestone items are read with the plain list reader, which has no
					// post-processing.
					x.MILESTONE_ITEMS = ReadListOfMilestoneItem();
					break;
				default:
					return false;
			}
			return true;
		}

		public MilestoneTabSection ReadSingleMilestoneTabSection()
		{
			var x = new MilestoneTabSection();
			ReadAllFields(x, ReadFieldOfMilestoneTabSection);							
			InitializeApiResponse(x);
			return x;
		}

		public List<MilestoneTabSection> ReadListOfMilestoneTabSection()
		{
			var list = ReadList<MilestoneTabSection>(ReadFieldOfMilestoneTabSection);
			if (list != null)
				foreach (var x in list)
					InitializeApiResponse(x);
			return list;
		}

		/// <summary>
		/// Empty body: sections and their milestone items get no post-processing, so the calls from
		/// the section readers and from the tab-info overload do nothing.
		/// </summary>
		static void InitializeApiResponse(MilestoneTabSection x)
		{
		}
		#endregion

		#region NavigationMenuItem
		bool ReadFieldOfNavigationMenuItem(string field, NavigationMenuItem x)
		{
			switch (field)
			{				
				case "OBJECT_NAME":
					x.OBJECT_NAME = ReadValueText();
					break;
				case "CAN_ADD_FROM_MENU_ITEM":
					x.CAN_ADD_FROM_MENU_ITEM = ReadValueBoolean();
					break;
				case "LABEL":
					x.LABEL = ReadValueText();
					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Menu items are plain values with no nested data and no initialization step.
		/// </summary>
		public NavigationMenuItem ReadSingleNavigationMenuItem()
		{
			var x = new NavigationMenuItem();
			ReadAllFields(x, ReadFieldOfNavigationMenuItem);			
			return x;
		}

		public List<NavigationMenuItem> ReadListOfNavigationMenuItem()
		{
			return ReadList<NavigationMenuItem>(ReadFieldOfNavigationMenuItem);
		}
		#endregion

		#region Note
		bool ReadFieldOfNote(string field, Note x)
		{
			switch (field)
			{				
				case "NOTE_ID":
					x.NOTE_ID = ReadValueLong();
					// ID follows NOTE_ID. InitializeApiResponse(Note) later copies this NOTE_ID
					// into every note link.
					x.ID = x.NOTE_ID;
					break;
				case "TITLE":
					x.TITLE = ReadValueText();
					break;
				case "BODY":
					x.BODY = ReadValueText();
					break;
				case "LINK_SUBJECT_ID":
					x.LINK_SUBJECT_ID = ReadValueLongNullable();
					break;
				case "LINK_SUBJECT_TYPE":
					x.LINK_SUBJECT_TYPE = ReadValueText();
					break;
				case "OWNER_USER_ID":
					x.OWNER_USER_ID = ReadValueInt();
					break;
				case "VISIBLE_TO":
					x.VISIBLE_TO = ReadValueText();
					break;
				case "VISIBLE_TEAM_ID":
					x.VISIBLE_TEAM_ID = ReadValueLongNullable();
					break;
				case "VISIBLE_USER_IDS":
					x.VISIBLE_USER_IDS = ReadValueText();
					break;
				case "DATE_CREATED_UTC":
					x.DATE_CREATED_UTC = ReadValueDateNullable();
					break;
				case "DATE_UPDATED_UTC":
					x.DATE_UPDATED_UTC = ReadValueDate();
					break;
				case "NOTELINKS":
					x.NOTELINKS = ReadListOfNoteLink();
					break;
				case "RELATED":
					// RELATED and the two layout properties are nested objects. Each is
					// initialized in InitializeApiResponse(Note) only when present.
					x.RELATED = ReadValueObject(ReadSingleRelated);
					break;
				case "CAN_EDIT":
					x.CAN_EDIT = ReadValueBoolean();
					break;
				case "CAN_DELETE":
					x.CAN_DELETE = ReadValueBoolean();
					break;
				case "FOLLOW_ID":
					x.FOLLOW_ID = ReadValueLongNullable();
					break;
				case "PROVIDER":
					x.PROVIDER = ReadValueText();
					break;
				case "URL":
					x.URL = ReadValueText();
					break;
				case "EDIT_LAYOUT":
					// EDIT_LAYOUT and DETAIL_LAYOUT share one ScreenLayoutMetadata reader and
					// differ only in the property they fill.
					x.EDIT_LAYOUT = ReadValueObject(ReadSingleScreenLayoutMetadata);
					break;
				case "DETAIL_LAYOUT":
					x.DETAIL_LAYOUT = ReadValueObject(ReadSingleScreenLayoutMetadata);
					break;
				default:
					return false;
			}
			return true;
		}

		public Note ReadSingleNote()
		{
			var x = new Note();
			ReadAllFields(x, ReadFieldOfNote);							
			InitializeApiResponse(x);
			return x;
		}

		public List<Note> ReadListOfNote()
		{
			var list = ReadList<Note>(ReadFieldOfNote);
			if (list != null)
				foreach (var x in list)
					InitializeApiResponse(x);
			return list;
		}

		/// <summary>
		/// Links inherit the parent note's key. A note with NOTE_ID 42 and two links sets both
		/// links' NOTE_ID to 42, replacing whatever the link JSON held. If the note JSON had no
		/// NOTE_ID, the links receive the note's default value.
		/// </summary>
		static void InitializeApiResponse(Note x)
		{
			// The links are only re-keyed here, not passed to an InitializeApiResponse overload.
			// The nested related object and layouts are initialized next, each only if non-null.
			if (x.NOTELINKS != null)
				foreach (var item in x.NOTELINKS)
					item.NOTE_ID = x.NOTE_ID;

			if (x.RELATED != null)
				InitializeApiResponse(x.RELATED);

			if (x.EDIT_LAYOUT != null)
				InitializeApiResponse(x.EDIT_LAYOUT);

			if (x.DETAIL_LAYOUT != null)
				InitializeApiResponse(x.DETAIL_LAYOUT);
		}
		#endregion

		#region NoteLink
		/// <summary>
		/// Field reader for the note links nested under a note's NOTELINKS.
		/// </summary>
		bool ReadFieldOfNoteLink(string field, NoteLink x)
		{
			switch (field)
			{				
				case "NOTE_LINK_ID":
					x.NOTE_LINK_ID = ReadValueLong();
					// ID follows NOTE_LINK_ID, as with the other keyed entities.
					x.ID = x.NOTE_LINK_ID;
					break;
				case "NOTE_ID":
					// When the link is read as part of a Note, this value is overwritten
					// afterwards by InitializeApiResponse(Note) with the parent's NOTE_ID.
					x.NOTE_ID = ReadValueLong();
					break;
				case "CONTACT_ID":
					x.CONTACT_ID = ReadValueLongNullable();
					break;
				case "ORGANISATION_ID":
					x.ORGANISATION_ID = ReadValueLongNullable();
					break;
				case "OPPORTUNITY_ID":
					x.OPPORTUNITY_ID = ReadValueLongNullable();
					break;
				case "PROJECT_ID":
					x.PROJECT_ID = ReadValueLongNullable();
					break;
				case "LEAD_ID":
					x.LEAD_ID = ReadValueLongNullable();
					break;
				default:
					return false;
			}
			return true;
		}

#endregion
	}
}
