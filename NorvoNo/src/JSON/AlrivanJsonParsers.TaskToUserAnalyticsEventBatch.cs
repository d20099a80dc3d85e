/*
 * Maps JSON field names onto the properties of task, category, link, team, ticket, user and
 * analytics-event objects, recursing into nested objects and lists. Each type has a ReadFieldOf*
 * switch. For a name it knows, it reads exactly one value and returns true; for any other name it
 * returns false. ReadSingle* and ReadListOf* pass that switch to the shared ReadAllFields and
 * ReadList helpers. Nested values are read by calling the matching ReadSingle* or ReadListOf* from
 * inside a switch case. After a whole object is read, an InitializeApiResponse overload runs a
 * second pass that copies parent keys into children and prepares nested objects, so the result
 * does not depend on the order in which fields arrive.
 */
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
#pragma warning disable IDE1006 // Naming Styles

namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers : JsonParserBase
	{
		/// <summary>
		/// Called once per field name while a task object is read. Each case consumes that field's
		/// value with a reader matched to the property type, using nullable readers where the
		/// property may hold null. Returning false tells the caller this switch did not handle the
		/// name.
		/// </summary>
		private bool ReadFieldOfTask(string field, NorvoNo.BL.Task x)
		{
			switch (field) {
			case "TASK_ID":
				// The key is written to ID as well, so both hold the same value once this field is
				// read. TaskCategory, TaskLink, Team, TeamMember and User do the same with their
				// own key field.
				x.TASK_ID = ReadValueLong();
				x.ID = x.TASK_ID;
				return true;
			case "TITLE":
				x.TITLE = ReadValueText();
				return true;
			case "CATEGORY_ID":
				x.CATEGORY_ID = ReadValueLongNullable();
				return true;
			case "DUE_DATE":
				x.DUE_DATE = ReadValueDateNullable();
				return true;
			case "COMPLETED_DATE_UTC":
				x.COMPLETED_DATE_UTC = ReadValueDateNullable();
				return true;
			case "PUBLICLY_VISIBLE":
				x.PUBLICLY_VISIBLE = ReadValueBoolean();
				return true;
			case "COMPLETED":
				x.COMPLETED = ReadValueBoolean();
				return true;
			case "PROJECT_ID":
				x.PROJECT_ID = ReadValueLongNullable();
				return true;
			case "OPPORTUNITY_ID":
				x.OPPORTUNITY_ID = ReadValueLongNullable();
				return true;
			case "MILESTONE_ID":
				x.MILESTONE_ID = ReadValueLongNullable();
				return true;
			case "PIPELINE_ID":
				x.PIPELINE_ID = ReadValueLongNullable();
				return true;
			case "STAGE_ID":
				x.STAGE_ID = ReadValueLongNullable();
				return true;
			case "DETAILS":
				x.DETAILS = ReadValueText();
				return true;
			case "STATUS":
				x.STATUS = ReadValueText();
				return true;
			case "PRIORITY":
				x.PRIORITY = ReadValueShortNullable();
				return true;
			case "PERCENT_COMPLETE":
				x.PERCENT_COMPLETE = ReadValueShortNullable();
				return true;
			case "START_DATE":
				x.START_DATE = ReadValueDateNullable();
				return true;
			case "ASSIGNED_BY_USER_ID":
				x.ASSIGNED_BY_USER_ID = ReadValueIntNullable();
				return true;
			case "PARENT_TASK_ID":
				x.PARENT_TASK_ID = ReadValueLongNullable();
				return true;
			case "RESPONSIBLE_USER_ID":
				x.RESPONSIBLE_USER_ID = ReadValueIntNullable();
				return true;
			case "OWNER_USER_ID":
				x.OWNER_USER_ID = ReadValueInt();
				return true;
			case "OWNER_VISIBLE":
				x.OWNER_VISIBLE = ReadValueBoolean();
				return true;
			case "DATE_CREATED_UTC":
				x.DATE_CREATED_UTC = ReadValueDate();
				return true;
			case "DATE_UPDATED_UTC":
				x.DATE_UPDATED_UTC = ReadValueDate();
				return true;
			case "REMINDER_DATE_UTC":
				x.REMINDER_DATE_UTC = ReadValueDateNullable();
				return true;
			case "ASSIGNED_TEAM_ID":
				x.ASSIGNED_TEAM_ID = ReadValueLongNullable();
				return true;
			case "TASKLINKS":
				// The links may be read before TASK_ID if TASKLINKS comes first in the input.
				// InitializeApiResponse later overwrites each link's TASK_ID with the parent's
				// key, so field order does not matter.
				x.TASKLINKS = ReadListOfTaskLink();
				return true;
			case "RELATED":
				// The nested object is read through the reader passed in. The null check in
				// InitializeApiResponse allows for RELATED ending up null.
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
			case "RECURRENCE":
				x.RECURRENCE = ReadValueText();
				return true;
			case "CREATE_TASK_FOR_EACH_TEAM_MEMBER":
				x.CREATE_TASK_FOR_EACH_TEAM_MEMBER = ReadValueBoolean();
				return true;
			case "EMAIL_ID":
				x.EMAIL_ID = ReadValueLongNullable();
				return true;
			case "EDIT_LAYOUT":
				// EDIT_LAYOUT and DETAIL_LAYOUT share one reader, so both hold the same
				// screen-layout type.
				x.EDIT_LAYOUT = ReadValueObject(ReadSingleScreenLayoutMetadata);
				return true;
			case "DETAIL_LAYOUT":
				x.DETAIL_LAYOUT = ReadValueObject(ReadSingleScreenLayoutMetadata);
				return true;
			case "CUSTOMFIELDS":
				x.CUSTOMFIELDS = ReadListOfField();
				return true;
			case "CUSTOMFIELDS_METADATA":
				x.CUSTOMFIELDS_METADATA = ReadListOfLookupEntityFieldDefinition();
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Builds a new task, fills it from the current object, then runs the fix-up pass. The
		/// fix-up must come after ReadAllFields because TASK_ID is only known once every field has
		/// been read.
		/// </summary>
		public NorvoNo.BL.Task ReadSingleTask()
		{
			var r = new NorvoNo.BL.Task();
			ReadAllFields(r, ReadFieldOfTask);
			InitializeApiResponse(r);
			return r;
		}

		public List<NorvoNo.BL.Task> ReadListOfTask()
		{
			// A null result from ReadList is returned unchanged. Each task in a non-null list gets
			// the same fix-up as ReadSingleTask.
			var result = ReadList<NorvoNo.BL.Task>(ReadFieldOfTask);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			return result;
		}

		/// <summary>
		/// Second pass over a fully read task. Example: a task with TASK_ID 42 and two links ends
		/// with both links at TASK_ID 42, whatever TASK_ID their own JSON carried. Related, layout
		/// and custom-field metadata objects go through their own overloads.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.Task x)
		{
			if (x.TASKLINKS != null)
				foreach (var link in x.TASKLINKS)
					link.TASK_ID = x.TASK_ID;
			if (x.RELATED != null)
				InitializeApiResponse(x.RELATED);
			if (x.EDIT_LAYOUT != null)
				InitializeApiResponse(x.EDIT_LAYOUT);
			if (x.DETAIL_LAYOUT != null)
				InitializeApiResponse(x.DETAIL_LAYOUT);
			if (x.CUSTOMFIELDS_METADATA != null)
				foreach (var elem in x.CUSTOMFIELDS_METADATA)
					InitializeApiResponse(elem);
			// The task's own initialisation runs last, after every nested object has had its pass,
			// so it sees them already prepared.
			x.InitializeApiResponse();
		}

		/// <summary>
		/// Categories have no nested objects and get no second pass. ReadSingleTaskCategory and
		/// ReadListOfTaskCategory therefore return straight after reading.
		/// </summary>
		private bool ReadFieldOfTaskCategory(string field, NorvoNo.BL.TaskCategory x)
		{
			switch (field) {
			case "CATEGORY_ID":
				x.CATEGORY_ID = ReadValueLong();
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
			default:
				return false;
			}
		}

		public NorvoNo.BL.TaskCategory ReadSingleTaskCategory()
		{
			var r = new NorvoNo.BL.TaskCategory();
			ReadAllFields(r, ReadFieldOfTaskCategory);
			return r;
		}

		public List<NorvoNo.BL.TaskCategory> ReadListOfTaskCategory()
		{
			var result = ReadList<NorvoNo.BL.TaskCategory>(ReadFieldOfTaskCategory);
			return result;
		}

		/// <summary>
		/// When a link is read as part of a task, the TASK_ID read here is replaced by the parent's
		/// key. A link read alone through ReadSingleTaskLink keeps the value from its own JSON.
		/// </summary>
		private bool ReadFieldOfTaskLink(string field, NorvoNo.BL.TaskLink x)
		{
			switch (field) {
			case "TASK_LINK_ID":
				x.TASK_LINK_ID = ReadValueLong();
				x.ID = x.TASK_LINK_ID;
				return true;
			case "TASK_ID":
				x.TASK_ID = ReadValueLong();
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

		public NorvoNo.BL.TaskLink ReadSingleTaskLink()
		{
			var r = new NorvoNo.BL.TaskLink();
			ReadAllFields(r, ReadFieldOfTaskLink);
			return r;
		}

		public List<NorvoNo.BL.TaskLink> ReadListOfTaskLink()
		{
			var result = ReadList<NorvoNo.BL.TaskLink>(ReadFieldOfTaskLink);
			return result;
		}

		/// <summary>
		/// Team members are read through ReadListOfTeamMember. Their TEAM_ID is then overwritten in
		/// InitializeApiResponse after the whole team is read.
		/// </summary>
		private bool ReadFieldOfTeam(string field, NorvoNo.BL.Team x)
		{
			switch (field) {
			case "TEAM_ID":
				x.TEAM_ID = ReadValueLong();
				x.ID = x.TEAM_ID;
				return true;
			case "TEAM_NAME":
				x.TEAM_NAME = ReadValueText();
				return true;
			case "ANONYMOUS_TEAM":
				x.ANONYMOUS_TEAM = ReadValueBoolean();
				return true;
			case "DATE_CREATED_UTC":
				x.DATE_CREATED_UTC = ReadValueDate();
				return true;
			case "DATE_UPDATED_UTC":
				x.DATE_UPDATED_UTC = ReadValueDate();
				return true;
			case "TEAMMEMBERS":
				x.TEAMMEMBERS = ReadListOfTeamMember();
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// The fix-up runs only after all fields are read, so member TEAM_IDs match the team even
		/// if TEAMMEMBERS came before TEAM_ID.
		/// </summary>
		public NorvoNo.BL.Team ReadSingleTeam()
		{
			var r = new NorvoNo.BL.Team();
			ReadAllFields(r, ReadFieldOfTeam);
			InitializeApiResponse(r);
			return r;
		}

		public List<NorvoNo.BL.Team> ReadListOfTeam()
		{
			var result = ReadList<NorvoNo.BL.Team>(ReadFieldOfTeam);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			return result;
		}

		/// <summary>
		/// Stamps the team's key on every member, the same way task links are handled. Example: a
		/// team with TEAM_ID 7 gives each member TEAM_ID 7, even if a member's JSON named another
		/// team. A null member list is left as is.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.Team x)
		{
			if (x.TEAMMEMBERS != null)
				foreach (var member in x.TEAMMEMBERS)
					member.TEAM_ID = x.TEAM_ID;
		}

		/// <summary>
		/// Unlike Team, TeamLite does not copy TEAM_ID into ID, and it reads no nested members.
		/// </summary>
		private bool ReadFieldOfTeamLite(string field, NorvoNo.BL.TeamLite x)
		{
			switch (field) {
			case "TEAM_ID":
				x.TEAM_ID = ReadValueLong();
				return true;
			case "TEAM_NAME":
				x.TEAM_NAME = ReadValueText();
				return true;
			default:
				return false;
			}
		}

		public NorvoNo.BL.TeamLite ReadSingleTeamLite()
		{
			var r = new NorvoNo.BL.TeamLite();
			ReadAllFields(r, ReadFieldOfTeamLite);
			return r;
		}

		public List<NorvoNo.BL.TeamLite> ReadListOfTeamLite()
		{
			var result = ReadList<NorvoNo.BL.TeamLite>(ReadFieldOfTeamLite);
			return result;
		}

		private bool ReadFieldOfTeamMember(string field, NorvoNo.BL.TeamMember x)
		{
			switch (field) {
			// PERMISSION_ID, not TEAM_ID or MEMBER_USER_ID, is the value mirrored into ID for a
			// team member.
			case "PERMISSION_ID":
				x.PERMISSION_ID = ReadValueLong();
				x.ID = x.PERMISSION_ID;
				return true;
			case "TEAM_ID":
				x.TEAM_ID = ReadValueLong();
				return true;
			case "MEMBER_USER_ID":
				x.MEMBER_USER_ID = ReadValueInt();
				return true;
			default:
				return false;
			}
		}

		public NorvoNo.BL.TeamMember ReadSingleTeamMember()
		{
			var r = new NorvoNo.BL.TeamMember();
			ReadAllFields(r, ReadFieldOfTeamMember);
			return r;
		}

		public List<NorvoNo.BL.TeamMember> ReadListOfTeamMember()
		{
			var result = ReadList<NorvoNo.BL.TeamMember>(ReadFieldOfTeamMember);
			return result;
		}

		/// <summary>
		/// FILE_ATTACHMENTS is read here with ReadListOfFileAttachment. TicketCommentDetail reads
		/// the same field name with ReadListOfRelatedFileAttachment, so a change to one reader does
		/// not carry over to the other.
		/// </summary>
		private bool ReadFieldOfTicketComment(string field, NorvoNo.BL.TicketComment x)
		{
			switch (field) {
			case "PUBLIC_COMMENT":
				x.PUBLIC_COMMENT = ReadValueBoolean();
				return true;
			case "BODY_HTML":
				x.BODY_HTML = ReadValueText();
				return true;
			case "AUTHOR_CONTACT_ID":
				x.AUTHOR_CONTACT_ID = ReadValueLongNullable();
				return true;
			case "TICKET_STATUS":
				x.TICKET_STATUS = ReadValueText();
				return true;
			case "FILE_ATTACHMENTS":
				x.FILE_ATTACHMENTS = ReadListOfFileAttachment();
				return true;
			default:
				return false;
			}
		}

		public NorvoNo.BL.TicketComment ReadSingleTicketComment()
		{
			var r = new NorvoNo.BL.TicketComment();
			ReadAllFields(r, ReadFieldOfTicketComment);
			InitializeApiResponse(r);
			return r;
		}

		public List<NorvoNo.BL.TicketComment> ReadListOfTicketComment()
		{
			var result = ReadList<NorvoNo.BL.TicketComment>(ReadFieldOfTicketComment);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			return result;
		}

		/// <summary>
		/// Only the attachments need a second pass, and each goes to the overload for its own type.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.TicketComment x)
		{
			if (x.FILE_ATTACHMENTS != null)
				foreach (var attachment in x.FILE_ATTACHMENTS)
					InitializeApiResponse(attachment);
		}

		/// <summary>
		/// RECORD_ID is stored as read and not copied into another property. BOUNCE_BACK_MESSAGES
		/// is read as a plain list of strings through ReadListText.
		/// </summary>
		private bool ReadFieldOfTicketCommentDetail(string field, NorvoNo.BL.TicketCommentDetail x)
		{
			switch (field) {
			case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;
			case "DATE_CREATED_UTC":
				x.DATE_CREATED_UTC = ReadValueDate();
				return true;
			case "AUTHOR_CONTACT_ID":
				x.AUTHOR_CONTACT_ID = ReadValueLongNullable();
				return true;
			case "AUTHOR_CONTACT_NAME":
				x.AUTHOR_CONTACT_NAME = ReadValueText();
				return true;
			case "AUTHOR_AVATAR_URL":
				x.AUTHOR_AVATAR_URL = ReadValueText();
				return true;
			case "AUTHOR_IS_AGENT":
				x.AUTHOR_IS_AGENT = ReadValueBoolean();
				return true;
			case "BODY_HTML":
				x.BODY_HTML = ReadValueText();
				return true;
			case "PUBLIC_COMMENT":
				x.PUBLIC_COMMENT = ReadValueBoolean();
				return true;
			case "CHANNEL_ICON_NAME":
				x.CHANNEL_ICON_NAME = ReadValueText();
				return true;
			case "CHANNEL_ICON_TITLE":
				x.CHANNEL_ICON_TITLE = ReadValueText();
				return true;
			case "FILE_ATTACHMENTS":
				x.FILE_ATTACHMENTS = ReadListOfRelatedFileAttachment();
				return true;
			case "BOUNCE_BACK_MESSAGES":
				x.BOUNCE_BACK_MESSAGES = ReadListText();
				return true;
			default:
				return false;
			}
		}

		public NorvoNo.BL.TicketCommentDetail ReadSingleTicketCommentDetail()
		{
			var r = new NorvoNo.BL.TicketCommentDetail();
			ReadAllFields(r, ReadFieldOfTicketCommentDetail);
			InitializeApiResponse(r);
			return r;
		}

		public List<NorvoNo.BL.TicketCommentDetail> ReadListOfTicketCommentDetail()
		{
			var result = ReadList<NorvoNo.BL.TicketCommentDetail>(ReadFieldOfTicketCommentDetail);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			return result;
		}

		private static void InitializeApiResponse(NorvoNo.BL.TicketCommentDetail x)
		{
		}

		/// <summary>
		/// REQUESTER_CONTACT_ID uses the non-nullable long reader, whereas AUTHOR_CONTACT_ID in the
		/// comment types is read as nullable.
		/// </summary>
		private bool ReadFieldOfTicketCsat(string field, NorvoNo.BL.TicketCsat x)
		{
			switch (field) {
			case "COMMENT":
				x.COMMENT = ReadValueText();
				return true;
			case "REQUESTER_CONTACT_ID":
				x.REQUESTER_CONTACT_ID = ReadValueLong();
				return true;
			case "REQUESTER_CONTACT_NAME":
				x.REQUESTER_CONTACT_NAME = ReadValueText();
				return true;
			case "REQUESTER_CONTACT_AVATAR_URL":
				x.REQUESTER_CONTACT_AVATAR_URL = ReadValueText();
				return true;
			case "BADGE_COLOR":
				x.BADGE_COLOR = ReadValueText();
				return true;
			case "BADGE_VALUE":
				x.BADGE_VALUE = ReadValueText();
				return true;
			case "DATE_CREATED_UTC":
				x.DATE_CREATED_UTC = ReadValueDate();
				return true;
			default:
				return false;
			}
		}

		public NorvoNo.BL.TicketCsat ReadSingleTicketCsat()
		{
			var r = new NorvoNo.BL.TicketCsat();
			ReadAllFields(r, ReadFieldOfTicketCsat);
			return r;
		}

		public List<NorvoNo.BL.TicketCsat> ReadListOfTicketCsat()
		{
			var result = ReadList<NorvoNo.BL.TicketCsat>(ReadFieldOfTicketCsat);
			return result;
		}

		/// <summary>
		/// PRIORITY, CONTACT, TICKET_STATUS, TICKET_TYPE and TAGS are all read as nested render
		/// items through ReadSingleEntityRenderItem, not as plain values. TICKET_COMMENTS recurses
		/// into the comment-detail list reader.
		/// </summary>
		private bool ReadFieldOfTicketDetail(string field, NorvoNo.BL.TicketDetail x)
		{
			switch (field) {
			case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;
			case "HEADER_INFO":
				x.HEADER_INFO = ReadValueObject(ReadSingleDetailHeaderInfo);
				return true;
			case "PRIORITY":
				x.PRIORITY = ReadValueObject(ReadSingleEntityRenderItem);
				return true;
			case "CONTACT":
				x.CONTACT = ReadValueObject(ReadSingleEntityRenderItem);
				return true;
			case "TICKET_STATUS":
				x.TICKET_STATUS = ReadValueObject(ReadSingleEntityRenderItem);
				return true;
			case "TICKET_TYPE":
				x.TICKET_TYPE = ReadValueObject(ReadSingleEntityRenderItem);
				return true;
			case "TAGS":
				x.TAGS = ReadValueObject(ReadSingleEntityRenderItem);
				return true;
			case "TICKET_COMMENT_TOTAL_COUNT":
				x.TICKET_COMMENT_TOTAL_COUNT = ReadValueInt();
				return true;
			case "TICKET_COMMENTS":
				x.TICKET_COMMENTS = ReadListOfTicketCommentDetail();
				return true;
			case "DATE_CREATED_UTC":
				x.DATE_CREATED_UTC = ReadValueDate();
				return true;
			case "TICKET_CSAT":
				x.TICKET_CSAT = ReadValueObject(ReadSingleTicketCsat);
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Reading TICKET_COMMENTS already ran the comment-detail pass on each comment. The call
		/// below then walks the whole ticket.
		/// </summary>
		public NorvoNo.BL.TicketDetail ReadSingleTicketDetail()
		{
			var r = new NorvoNo.BL.TicketDetail();
			ReadAllFields(r, ReadFieldOfTicketDetail);
			InitializeApiResponse(r);
			return r;
		}

		public List<NorvoNo.BL.TicketDetail> ReadListOfTicketDetail()
		{
			var result = ReadList<NorvoNo.BL.TicketDetail>(ReadFieldOfTicketDetail);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			return result;
		}

		/// <summary>
		/// Visits the header info, the five render items and each comment detail, skipping any that
		/// are null.
		/// </summary>
		private static void InitializeApiResponse(NorvoNo.BL.TicketDetail x)
		{
			if (x.HEADER_INFO != null)
				InitializeApiResponse(x.HEADER_INFO);
			if (x.PRIORITY != null)
				InitializeApiResponse(x.PRIORITY);
			if (x.CONTACT != null)
				InitializeApiResponse(x.CONTACT);
			if (x.TICKET_STATUS != null)
				InitializeApiResponse(x.TICKET_STATUS);
			if (x.TICKET_TYPE != null)
				InitializeApiResponse(x.TICKET_TYPE);
			if (x.TAGS != null)
				InitializeApiResponse(x.TAGS);
			if (x.TICKET_COMMENTS != null)
				foreach (var elem in x.TICKET_COMMENTS)
					InitializeApiResponse(elem);
		}

		private bool ReadFieldOfTicketType(string field, NorvoNo.BL.TicketType x)
		{
			switch (field) {
			case "TICKET_TYPE":
				x.TICKET_TYPE = ReadValueText();
				return true;
			case "ENTITY_TITLE":
				x.ENTITY_TITLE = ReadValueText();
				return true;
			default:
				return false;
			}
		}

		public NorvoNo.BL.TicketType ReadSingleTicketType()
		{
			var r = new NorvoNo.BL.TicketType();
			ReadAllFields(r, ReadFieldOfTicketType);
			return r;
		}

		public List<NorvoNo.BL.TicketType> ReadListOfTicketType()
		{
			var result = ReadList<NorvoNo.BL.TicketType>(ReadFieldOfTicketType);
			return result;
		}

		/// <summary>
		/// USER_ID is read as an int and also fills ID, while CONTACT_ID is read as a long. The
		/// User type gets no second pass.
		/// </summary>
		private bool ReadFieldOfUser(string field, NorvoNo.BL.User x)
		{
			switch (field) {
			case "USER_ID":
				x.USER_ID = ReadValueInt();
				x.ID = x.USER_ID;
				return true;
			case "CONTACT_ID":
				x.CONTACT_ID = ReadValueLong();
				return true;
			case "FIRST_NAME":
				x.FIRST_NAME = ReadValueText();
				return true;
			case "LAST_NAME":
				x.LAST_NAME = ReadValueText();
				return true;
			case "TIMEZONE_ID":
				x.TIMEZONE_ID = ReadValueText();
				return true;
			case "EMAIL_ADDRESS":
				x.EMAIL_ADDRESS = ReadValueText();
				return true;
			case "EMAIL_DROPBOX_IDENTIFIER":
				x.EMAIL_DROPBOX_IDENTIFIER = ReadValueText();
				return true;
			case "ADMINISTRATOR":
				x.ADMINISTRATOR = ReadValueBoolean();
				return true;
			case "ACCOUNT_OWNER":
				x.ACCOUNT_OWNER = ReadValueBoolean();
				return true;
			case "ACTIVE":
				x.ACTIVE = ReadValueBoolean();
				return true;
			case "USER_CURRENCY":
				x.USER_CURRENCY = ReadValueText();
				return true;
			case "CONTACT_DISPLAY":
				x.CONTACT_DISPLAY = ReadValueText();
				return true;
			case "CONTACT_ORDER":
				x.CONTACT_ORDER = ReadValueText();
				return true;
			case "TASK_WEEK_START":
				x.TASK_WEEK_START = ReadValueInt();
				return true;
			case "DATE_CREATED_UTC":
				x.DATE_CREATED_UTC = ReadValueDate();
				return true;
			case "DATE_UPDATED_UTC":
				x.DATE_UPDATED_UTC = ReadValueDate();
				return true;
			default:
				return false;
			}
		}

		public NorvoNo.BL.User ReadSingleUser()
		{
			var r = new NorvoNo.BL.User();
			ReadAllFields(r, ReadFieldOfUser);
			return r;
		}

		public List<NorvoNo.BL.User> ReadListOfUser()
		{
			var result = ReadList<NorvoNo.BL.User>(ReadFieldOfUser);
			return result;
		}

		/// <summary>
		/// The switch reads no key field for an event. EVENT_PROPERTIES is a list of key/value
		/// items read through ReadListOfKeyValue.
		/// </summary>
		private bool ReadFieldOfUserAnalyticsEvent(string field, NorvoNo.BL.UserAnalyticsEvent x)
		{
			switch (field) {
			case "EVENT_NAME":
				x.EVENT_NAME = ReadValueText();
				return true;
			case "TIMESTAMP_UTC":
				x.TIMESTAMP_UTC = ReadValueDate();
				return true;
			case "EVENT_PROPERTIES":
				x.EVENT_PROPERTIES = ReadListOfKeyValue();
				return true;
			default:
				return false;
			}
		}

		public NorvoNo.BL.UserAnalyticsEvent ReadSingleUserAnalyticsEvent()
		{
			var r = new NorvoNo.BL.UserAnalyticsEvent();
			ReadAllFields(r, ReadFieldOfUserAnalyticsEvent);
			InitializeApiResponse(r);
			return r;
		}

		public List<NorvoNo.BL.UserAnalyticsEvent> ReadListOfUserAnalyticsEvent()
		{
			var result = ReadList<NorvoNo.BL.UserAnalyticsEvent>(ReadFieldOfUserAnalyticsEvent);
			if (result != null)
				foreach (var x in result)
					InitializeApiResponse(x);
			// Since no event carries a key, events are numbered by position. ns starts at 1 and
			// the post-increment assigns 1, 2, 3 to a three-event list. Numbering restarts at 1 on
			// every call, so an ID is unique only within one list. The ?. call leaves a null list
			// untouched.
			var ns = 1L;
			result?.ForEach(x => x.ID = ns++);
			return result;
		}

		private static void InitializeApiResponse(NorvoNo.BL.UserAnalyticsEvent x)
		{
		}

		/// <summary>
		/// BATCH_ID is read as a GUID. EVENTS goes through ReadListOfUserAnalyticsEvent, so the
		/// events in each batch are numbered from 1 within that batch.
		/// </summary>
		private bool ReadFieldOfUserAnalyticsEventBatch(string field, NorvoNo.BL.UserAnalyticsEventBatch x)
		{
			switch (field) {
			case "BATCH_ID":
				x.BATCH_ID = ReadValueGuid();
				return true;
			case "EVENTS":
				x.EVENTS = ReadListOfUserAnalyticsEvent();
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// By the time the batch's InitializeApiResponse runs, its events already hold their
		/// positional IDs, because they were assigned while EVENTS was read.
		/// </summary>
		public NorvoNo.BL.UserAnalyticsEventBatch ReadSingleUserAnalyticsEventBatch()
		{
			var r = new NorvoNo.BL.UserAnalyticsEventBatch();
			ReadAllFields(r, ReadFieldOfUserAnalyticsEventBatch);
			InitializeApiResponse(r);
			return r;
		}
	}
}
#pragma warning restore IDE1006 // Naming Styles
