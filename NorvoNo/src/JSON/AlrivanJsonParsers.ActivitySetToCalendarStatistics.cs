/*
 * Turns JSON from the API into business objects for activity sets, activity tabs, macro results,
 * app metadata, follow settings, bulk actions and calendar items. Each type gets a private
 * dispatcher that matches one property name, reads its value with the typed reader for that
 * property and returns true, or returns false for any name it does not know. The public ReadSingle
 * and ReadListOf methods pass that dispatcher to the base class's ReadAllFields or ReadList. A
 * dispatcher reads a nested object or list by calling the matching reader, so parsing descends
 * depth-first through the JSON. For some types, a static InitializeApiResponse overload runs after
 * the whole object is read, to walk its children or fix them up.
 */
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;

namespace NorvoNo.JSON
{
  #pragma warning disable CS0108 // Member hides inherited member; missing new Keyword
  public partial class AlrivanJsonParsers : JsonParserBase
  {
    /// <summary>
    /// Returns the list exactly as ReadList builds it; no InitializeApiResponse pass runs over the
    /// items.
    /// </summary>
    public List<ActivityItem> ReadListOfActivityItem()
    {
      return ReadList<ActivityItem>(ReadFieldOfActivityItem);
    }
    private bool ReadFieldOfActivitySet(string field, ActivitySet x)
    {
      switch (field)
      {
        // The cast sends the id to BusinessEntityBase's ID, even if ActivitySet declares a member
        // with the same name. The set's own field and the base ID then hold the same value.
        case "ACTIVITYSET_ID": x.ACTIVITYSET_ID = ReadValueLong(); ((BusinessEntityBase)x).ID = x.ACTIVITYSET_ID; return true;
        case "NAME": x.NAME = ReadValueText(); return true;
        case "FOR_CONTACTS": x.FOR_CONTACTS = ReadValueBoolean(); return true;
        case "FOR_ORGANISATIONS": x.FOR_ORGANISATIONS = ReadValueBoolean(); return true;
        case "FOR_OPPORTUNITIES": x.FOR_OPPORTUNITIES = ReadValueBoolean(); return true;
        case "FOR_PROJECTS": x.FOR_PROJECTS = ReadValueBoolean(); return true;
        case "FOR_LEADS": x.FOR_LEADS = ReadValueBoolean(); return true;
        case "OWNER_USER_ID": x.OWNER_USER_ID = ReadValueInt(); return true;
        // Each child's ACTIVITYSET_ID read here is later overwritten with the parent's id in
        // InitializeApiResponse.
        case "ACTIVITIES": x.ACTIVITIES = ReadListOfActivitySetActivity(); return true;
        default: return false;
      }
    }
    public ActivitySet ReadSingleActivitySet()
    {
      var result = new ActivitySet();
      ReadAllFields(result, ReadFieldOfActivitySet);
      // This pass has to run after ReadAllFields has finished. JSON property order is not fixed,
      // so ACTIVITIES can come before ACTIVITYSET_ID, and the parent id is only certain to be
      // known once every field has been read.
      InitializeApiResponse(result);
      return result;
    }
    public List<ActivitySet> ReadListOfActivitySet()
    {
      var result = ReadList<ActivitySet>(ReadFieldOfActivitySet);
      // ReadList can give back null, and that null is returned to the caller unchanged; only a
      // real list is walked.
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
    /// Copies the parent's id onto every child activity and replaces whatever the child carried.
    /// Example: a set with ACTIVITYSET_ID 42 holding a child that sent 7 leaves the child with 42.
    /// If the set had no ACTIVITYSET_ID property, the children get the set's unassigned default
    /// instead.
    /// </summary>
    private static void InitializeApiResponse(ActivitySet x)
    {
      if (x.ACTIVITIES != null)
      {
        foreach (var item in x.ACTIVITIES)
        {
          item.ACTIVITYSET_ID = x.ACTIVITYSET_ID;
        }
      }
    }
    private bool ReadFieldOfActivitySetActivity(string field, ActivitySetActivity x)
    {
      switch (field)
      {
        // As with ActivitySet, the activity's own id is also written to the base-class ID through
        // the cast.
        case "ACTIVITY_ID": x.ACTIVITY_ID = ReadValueLong(); ((BusinessEntityBase)x).ID = x.ACTIVITY_ID; return true;
        // Kept only when the activity is read on its own; inside an ActivitySet it is overwritten
        // by the parent's id.
        case "ACTIVITYSET_ID": x.ACTIVITYSET_ID = ReadValueLong(); return true;
        case "ACTIVITY_NAME": x.ACTIVITY_NAME = ReadValueText(); return true;
        case "ACTIVITY_DETAILS": x.ACTIVITY_DETAILS = ReadValueText(); return true;
        case "ACTIVITY_TYPE": x.ACTIVITY_TYPE = ReadValueText(); return true;
        // Optional properties use the Nullable readers, so their fields can hold null. Properties
        // read with the plain readers get a concrete value whenever they appear.
        case "CATEGORY_ID": x.CATEGORY_ID = ReadValueLongNullable(); return true;
        case "REMINDER": x.REMINDER = ReadValueBoolean(); return true;
        case "REMINDER_DAYS_BEFORE_DUE": x.REMINDER_DAYS_BEFORE_DUE = ReadValueIntNullable(); return true;
        case "REMINDER_TIME": x.REMINDER_TIME = ReadValueText(); return true;
        case "PUBLICLY_VISIBLE": x.PUBLICLY_VISIBLE = ReadValueBoolean(); return true;
        case "OWNER_VISIBLE": x.OWNER_VISIBLE = ReadValueBoolean(); return true;
        case "OWNER_USER_ID": x.OWNER_USER_ID = ReadValueInt(); return true;
        case "RESPONSIBLE_USER_ID": x.RESPONSIBLE_USER_ID = ReadValueIntNullable(); return true;
        case "ASSIGNED_TEAM_ID": x.ASSIGNED_TEAM_ID = ReadValueLongNullable(); return true;
        case "SKIP_SUN": x.SKIP_SUN = ReadValueBoolean(); return true;
        case "SKIP_MON": x.SKIP_MON = ReadValueBoolean(); return true;
        case "SKIP_TUE": x.SKIP_TUE = ReadValueBoolean(); return true;
        case "SKIP_WED": x.SKIP_WED = ReadValueBoolean(); return true;
        case "SKIP_THU": x.SKIP_THU = ReadValueBoolean(); return true;
        case "SKIP_FRI": x.SKIP_FRI = ReadValueBoolean(); return true;
        case "SKIP_SAT": x.SKIP_SAT = ReadValueBoolean(); return true;
        case "DUE_DAYS_AFTER_START": x.DUE_DAYS_AFTER_START = ReadValueIntNullable(); return true;
        case "DUE_DAYS_BEFORE_END": x.DUE_DAYS_BEFORE_END = ReadValueIntNullable(); return true;
        case "EVENT_DAYS_AFTER_START": x.EVENT_DAYS_AFTER_START = ReadValueIntNullable(); return true;
        case "EVENT_DAYS_BEFORE_END": x.EVENT_DAYS_BEFORE_END = ReadValueIntNullable(); return true;
        case "EVENT_TIME": x.EVENT_TIME = ReadValueText(); return true;
        // Here ALL_DAY is read as a nullable boolean, while CalendarEventLite reads its ALL_DAY as
        // a plain boolean.
        case "ALL_DAY": x.ALL_DAY = ReadValueBooleanNullable(); return true;
        case "DURATION": x.DURATION = ReadValueIntNullable(); return true;
        case "CAN_CHANGE_DUE_DATE": x.CAN_CHANGE_DUE_DATE = ReadValueBoolean(); return true;
        case "ASSIGN_DUE_DATE_WHEN_APPLIED": x.ASSIGN_DUE_DATE_WHEN_APPLIED = ReadValueBoolean(); return true;
        default: return false;
      }
    }
    /// <summary>
    /// No post-read pass runs here, so ACTIVITYSET_ID stays as it was in the JSON.
    /// </summary>
    public ActivitySetActivity ReadSingleActivitySetActivity()
    {
      var result = new ActivitySetActivity();
      ReadAllFields(result, ReadFieldOfActivitySetActivity);
      return result;
    }
    public List<ActivitySetActivity> ReadListOfActivitySetActivity()
    {
      return ReadList<ActivitySetActivity>(ReadFieldOfActivitySetActivity);
    }
    private bool ReadFieldOfActivitySetAssignment(string field, ActivitySetAssignment x)
    {
      switch (field)
      {
        // ACTIVITY_SET_ID is only stored on the assignment; unlike ActivitySet, nothing copies it
        // to a base-class ID.
        case "ACTIVITY_SET_ID": x.ACTIVITY_SET_ID = ReadValueLong(); return true;
        case "START_DATE": x.START_DATE = ReadValueDate(); return true;
        case "END_DATE": x.END_DATE = ReadValueDateNullable(); return true;
        // ASSIGNMENTS and ACTIVITY_DATES are read by their own list readers, and nothing in this
        // assignment's code walks them afterward.
        case "ASSIGNMENTS": x.ASSIGNMENTS = ReadListOfActivityAssignment(); return true;
        case "PIPELINE_ID": x.PIPELINE_ID = ReadValueLongNullable(); return true;
        case "STAGE_ID": x.STAGE_ID = ReadValueLongNullable(); return true;
        case "ACTIVITY_DATES": x.ACTIVITY_DATES = ReadListOfActivityDate(); return true;
        default: return false;
      }
    }
    public ActivitySetAssignment ReadSingleActivitySetAssignment()
    {
      var result = new ActivitySetAssignment();
      ReadAllFields(result, ReadFieldOfActivitySetAssignment);
      // This calls the ActivitySetAssignment overload, which does nothing, so the result is
      // returned as read.
      InitializeApiResponse(result);
      return result;
    }
    public List<ActivitySetAssignment> ReadListOfActivitySetAssignment()
    {
      var result = ReadList<ActivitySetAssignment>(ReadFieldOfActivitySetAssignment);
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
    /// Empty, so an assignment, with its nested lists, comes back unchanged.
    /// </summary>
    private static void InitializeApiResponse(ActivitySetAssignment x)
    {
    }
    private bool ReadFieldOfActivityTabInfo(string field, ActivityTabInfo x)
    {
      switch (field)
      {
        case "SECTIONS": x.SECTIONS = ReadListOfActivityTabSection(); return true;
        case "ADD_OPTIONS": x.ADD_OPTIONS = ReadListOfActivityAddOption(); return true;
        default: return false;
      }
    }
    public ActivityTabInfo ReadSingleActivityTabInfo()
    {
      var result = new ActivityTabInfo();
      ReadAllFields(result, ReadFieldOfActivityTabInfo);
      InitializeApiResponse(result);
      return result;
    }
    public List<ActivityTabInfo> ReadListOfActivityTabInfo()
    {
      var result = ReadList<ActivityTabInfo>(ReadFieldOfActivityTabInfo);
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
    /// Visits only SECTIONS; ADD_OPTIONS is left as read.
    /// </summary>
    private static void InitializeApiResponse(ActivityTabInfo x)
    {
      if (x.SECTIONS != null)
      {
        foreach (var item in x.SECTIONS)
        {
          // This resolves to the ActivityTabSection overload, which has an empty body, so the
          // activity items of each section are not touched.
          InitializeApiResponse(item);
        }
      }
    }
    private bool ReadFieldOfActivityTabSection(string field, ActivityTabSection x)
    {
      switch (field)
      {
        case "SECTION_RENDER_ID": x.SECTION_RENDER_ID = ReadValueText(); return true;
        case "SECTION_LABEL": x.SECTION_LABEL = ReadValueText(); return true;
        // The count is taken as sent; nothing here compares it with how many ACTIVITIES were read.
        case "TOTAL_COUNT": x.TOTAL_COUNT = ReadValueInt(); return true;
        case "ACTIVITIES": x.ACTIVITIES = ReadListOfActivityItem(); return true;
        default: return false;
      }
    }
    public ActivityTabSection ReadSingleActivityTabSection()
    {
      var result = new ActivityTabSection();
      ReadAllFields(result, ReadFieldOfActivityTabSection);
      InitializeApiResponse(result);
      return result;
    }
    public List<ActivityTabSection> ReadListOfActivityTabSection()
    {
      var result = ReadList<ActivityTabSection>(ReadFieldOfActivityTabSection);
      if (result != null)
      {
        foreach (var item in result)
        {
          InitializeApiResponse(item);
        }
      }
      return result;
    }
    private static void InitializeApiResponse(ActivityTabSection x)
    {
    }
    private bool ReadFieldOfApplyMacroResult(string field, ApplyMacroResult x)
    {
      switch (field)
      {
        case "TICKET_UPDATED": x.TICKET_UPDATED = ReadValueBoolean(); return true;
        // ReadValueObject is given ReadSingleTicketDetail as the reader for the nested object, so
        // the ticket is parsed by that method.
        case "TICKET_DETAIL": x.TICKET_DETAIL = ReadValueObject(ReadSingleTicketDetail); return true;
        case "REPLY_MESSAGE_HTML": x.REPLY_MESSAGE_HTML = ReadValueText(); return true;
        case "IS_PUBLIC_REPLY": x.IS_PUBLIC_REPLY = ReadValueBooleanNullable(); return true;
        case "FILE_ATTACHMENTS": x.FILE_ATTACHMENTS = ReadListOfFileAttachment(); return true;
        default: return false;
      }
    }
    public ApplyMacroResult ReadSingleApplyMacroResult()
    {
      var result = new ApplyMacroResult();
      ReadAllFields(result, ReadFieldOfApplyMacroResult);
      InitializeApiResponse(result);
      return result;
    }
    public List<ApplyMacroResult> ReadListOfApplyMacroResult()
    {
      var result = ReadList<ApplyMacroResult>(ReadFieldOfApplyMacroResult);
      if (result != null)
      {
        foreach (var item in result)
        {
          InitializeApiResponse(item);
        }
      }
      return result;
    }
    private static void InitializeApiResponse(ApplyMacroResult x)
    {
      // The is-null pattern checks for a null reference directly and does not call any overloaded
      // == operator on the type.
      if (!(x.TICKET_DETAIL is null))
      {
        // Calls the TicketDetail overload, so the nested ticket's children are also initialized
        // after the macro result is read.
        InitializeApiResponse(x.TICKET_DETAIL);
      }
      if (x.FILE_ATTACHMENTS != null)
      {
        foreach (var item in x.FILE_ATTACHMENTS)
        {
          // Each attachment goes through the FileAttachment overload, one at a time, in list
          // order.
          InitializeApiResponse(item);
        }
      }
    }
    private bool ReadFieldOfAppMetadata(string field, AppMetadata x)
    {
      switch (field)
      {
        // Unlike ActivitySet and ActivitySetActivity, no cast is used, so the text value goes to
        // AppMetadata's own ID member.
        case "ID": x.ID = ReadValueText(); return true;
        case "CUSTOM_APP_ID": x.CUSTOM_APP_ID = ReadValueLongNullable(); return true;
        case "LABEL": x.LABEL = ReadValueText(); return true;
        case "HEX_COLOR": x.HEX_COLOR = ReadValueText(); return true;
        case "ICON": x.ICON = ReadValueText(); return true;
        case "HOME_DASHBOARD_ID": x.HOME_DASHBOARD_ID = ReadValueText(); return true;
        default: return false;
      }
    }
    /// <summary>
    /// AppMetadata has no nested objects, and no post-read pass runs.
    /// </summary>
    public AppMetadata ReadSingleAppMetadata()
    {
      var result = new AppMetadata();
      ReadAllFields(result, ReadFieldOfAppMetadata);
      return result;
    }
    public List<AppMetadata> ReadListOfAppMetadata()
    {
      return ReadList<AppMetadata>(ReadFieldOfAppMetadata);
    }
    private bool ReadFieldOfAutoFollowSettings(string field, AutoFollowSettings x)
    {
      switch (field)
      {
        // Every property of this type is a plain boolean; a property missing from the JSON leaves
        // its field at the value it had after construction.
        case "NEW_ITEMS": x.NEW_ITEMS = ReadValueBoolean(); return true;
        case "UPDATED_ITEMS": x.UPDATED_ITEMS = ReadValueBoolean(); return true;
        case "COMMENTED_ITEMS": x.COMMENTED_ITEMS = ReadValueBoolean(); return true;
        case "ASSIGNED_TASKS": x.ASSIGNED_TASKS = ReadValueBoolean(); return true;
        case "ASSIGNED_LEADS": x.ASSIGNED_LEADS = ReadValueBoolean(); return true;
        case "ASSIGNED_PROJECTS": x.ASSIGNED_PROJECTS = ReadValueBoolean(); return true;
        case "ASSIGNED_OPPORTUNITIES": x.ASSIGNED_OPPORTUNITIES = ReadValueBoolean(); return true;
        case "TASKS_ASSIGNED_TO_OTHERS": x.TASKS_ASSIGNED_TO_OTHERS = ReadValueBoolean(); return true;
        case "LEADS_ASSIGNED_TO_OTHERS": x.LEADS_ASSIGNED_TO_OTHERS = ReadValueBoolean(); return true;
        case "PROJECTS_ASSIGNED_TO_OTHERS": x.PROJECTS_ASSIGNED_TO_OTHERS = ReadValueBoolean(); return true;
        case "OPPORTUNITIES_ASSIGNED_TO_OTHERS": x.OPPORTUNITIES_ASSIGNED_TO_OTHERS = ReadValueBoolean(); return true;
        default: return false;
      }
    }
    public AutoFollowSettings ReadSingleAutoFollowSettings()
    {
      var result = new AutoFollowSettings();
      ReadAllFields(result, ReadFieldOfAutoFollowSettings);
      return result;
    }
    public List<AutoFollowSettings> ReadListOfAutoFollowSettings()
    {
      return ReadList<AutoFollowSettings>(ReadFieldOfAutoFollowSettings);
    }
    private bool ReadFieldOfBulkActionMenuItem(string field, BulkActionMenuItem x)
    {
      switch (field)
      {
        case "ACTION_TYPE": x.ACTION_TYPE = ReadValueText(); return true;
        case "ACTION_LABEL": x.ACTION_LABEL = ReadValueText(); return true;
        default: return false;
      }
    }
    public BulkActionMenuItem ReadSingleBulkActionMenuItem()
    {
      var result = new BulkActionMenuItem();
      ReadAllFields(result, ReadFieldOfBulkActionMenuItem);
      return result;
    }
    public List<BulkActionMenuItem> ReadListOfBulkActionMenuItem()
    {
      return ReadList<BulkActionMenuItem>(ReadFieldOfBulkActionMenuItem);
    }
    private bool ReadFieldOfBulkApplyMacro(string field, BulkApplyMacro x)
    {
      switch (field)
      {
        // TICKET_STATUS_OPTIONS is the only property this type reads, and its options are not
        // walked afterward.
        case "TICKET_STATUS_OPTIONS": x.TICKET_STATUS_OPTIONS = ReadListOfDropdownOption(); return true;
        default: return false;
      }
    }
    public BulkApplyMacro ReadSingleBulkApplyMacro()
    {
      var result = new BulkApplyMacro();
      ReadAllFields(result, ReadFieldOfBulkApplyMacro);
      InitializeApiResponse(result);
      return result;
    }
    public List<BulkApplyMacro> ReadListOfBulkApplyMacro()
    {
      var result = ReadList<BulkApplyMacro>(ReadFieldOfBulkApplyMacro);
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
    /// Empty, so a BulkApplyMacro is returned exactly as parsed.
    /// </summary>
    private static void InitializeApiResponse(BulkApplyMacro x)
    {
    }
    private bool ReadFieldOfBulkEdit(string field, BulkEdit x)
    {
      switch (field)
      {
        case "CAN_ADD_TAGS": x.CAN_ADD_TAGS = ReadValueBoolean(); return true;
        case "CAN_ADD_LINK": x.CAN_ADD_LINK = ReadValueBoolean(); return true;
        case "CAN_CHANGE_PERMISSIONS": x.CAN_CHANGE_PERMISSIONS = ReadValueBoolean(); return true;
        case "CAN_EDIT_FIELDS": x.CAN_EDIT_FIELDS = ReadValueBoolean(); return true;
        case "CAN_COPY_PHONES_AND_ADDRESSES": x.CAN_COPY_PHONES_AND_ADDRESSES = ReadValueBoolean(); return true;
        case "CAN_TRIGGER_WORKFLOW": x.CAN_TRIGGER_WORKFLOW = ReadValueBoolean(); return true;
        // TAGS is a list of plain strings read by ReadListText, so it needs no post-read pass;
        // only FIELDS is walked later.
        case "TAGS": x.TAGS = ReadListText(); return true;
        case "FIELDS": x.FIELDS = ReadListOfEntityField(); return true;
        default: return false;
      }
    }
    public BulkEdit ReadSingleBulkEdit()
    {
      var result = new BulkEdit();
      ReadAllFields(result, ReadFieldOfBulkEdit);
      InitializeApiResponse(result);
      return result;
    }
    public List<BulkEdit> ReadListOfBulkEdit()
    {
      var result = ReadList<BulkEdit>(ReadFieldOfBulkEdit);
      if (result != null)
      {
        foreach (var item in result)
        {
          InitializeApiResponse(item);
        }
      }
      return result;
    }
    private static void InitializeApiResponse(BulkEdit x)
    {
      if (x.FIELDS != null)
      {
        foreach (var item in x.FIELDS)
        {
          // Each entity field goes through its own InitializeApiResponse overload.
          InitializeApiResponse(item);
        }
      }
    }
    private bool ReadFieldOfBulkObject(string field, BulkObject x)
    {
      switch (field)
      {
        // IDS is a list of long values read by ReadListLong, and nothing here checks it against
        // the entries in FIELDS.
        case "IDS": x.IDS = ReadListLong(); return true;
        case "FIELDS": x.FIELDS = ReadListOfEditField(); return true;
        default: return false;
      }
    }
    public BulkObject ReadSingleBulkObject()
    {
      var result = new BulkObject();
      ReadAllFields(result, ReadFieldOfBulkObject);
      InitializeApiResponse(result);
      return result;
    }
    public List<BulkObject> ReadListOfBulkObject()
    {
      var result = ReadList<BulkObject>(ReadFieldOfBulkObject);
      if (result != null)
      {
        foreach (var item in result)
        {
          InitializeApiResponse(item);
        }
      }
      return result;
    }
    private static void InitializeApiResponse(BulkObject x)
    {
      if (x.FIELDS != null)
      {
        foreach (var item in x.FIELDS)
        {
          // Each edit field goes through its own InitializeApiResponse overload.
          InitializeApiResponse(item);
        }
      }
    }
    private bool ReadFieldOfCalendarEventLite(string field, CalendarEventLite x)
    {
      switch (field)
      {
        case "EVENT_ID": x.EVENT_ID = ReadValueLong(); return true;
        case "TITLE": x.TITLE = ReadValueText(); return true;
        case "LOCATION": x.LOCATION = ReadValueText(); return true;
        // The UTC dates use the same ReadValueDate reader as every other date in this file;
        // nothing here converts them.
        case "START_DATE_UTC": x.START_DATE_UTC = ReadValueDate(); return true;
        case "END_DATE_UTC": x.END_DATE_UTC = ReadValueDate(); return true;
        case "ALL_DAY": x.ALL_DAY = ReadValueBoolean(); return true;
        case "OWNER_USER_ID": x.OWNER_USER_ID = ReadValueInt(); return true;
        case "OWNER_USER_NAME": x.OWNER_USER_NAME = ReadValueText(); return true;
        default: return false;
      }
    }
    public CalendarEventLite ReadSingleCalendarEventLite()
    {
      var result = new CalendarEventLite();
      ReadAllFields(result, ReadFieldOfCalendarEventLite);
      return result;
    }
    public List<CalendarEventLite> ReadListOfCalendarEventLite()
    {
      return ReadList<CalendarEventLite>(ReadFieldOfCalendarEventLite);
    }
    private bool ReadFieldOfCalendarItems(string field, CalendarItems x)
    {
      switch (field)
      {
        // The three calendar lists are read independently; any of them can be absent, which leaves
        // that field unset.
        case "EVENTS": x.EVENTS = ReadListOfCalendarEventLite(); return true;
        case "TASKS": x.TASKS = ReadListOfCalendarTaskLite(); return true;
        case "MILESTONES": x.MILESTONES = ReadListOfCalendarMilestoneLite(); return true;
        default: return false;
      }
    }
    public CalendarItems ReadSingleCalendarItems()
    {
      var result = new CalendarItems();
      ReadAllFields(result, ReadFieldOfCalendarItems);
      InitializeApiResponse(result);
      return result;
    }
    public List<CalendarItems> ReadListOfCalendarItems()
    {
      var result = ReadList<CalendarItems>(ReadFieldOfCalendarItems);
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
    /// Empty, so the events, tasks and milestones come back exactly as their list readers produced
    /// them.
    /// </summary>
    private static void InitializeApiResponse(CalendarItems x)
    {
    }
    private bool ReadFieldOfCalendarMilestoneLite(string field, CalendarMilestoneLite x)
    {
      switch (field)
      {
        case "MILESTONE_ID": x.MILESTONE_ID = ReadValueLong(); return true;
        case "TITLE": x.TITLE = ReadValueText(); return true;
        case "DUE_DATE": x.DUE_DATE = ReadValueDate(); return true;
        // RESPONSIBLE_CONTACT is read as text, not as a numeric id.
        case "RESPONSIBLE_CONTACT": x.RESPONSIBLE_CONTACT = ReadValueText(); return true;
        case "PROJECT_ID": x.PROJECT_ID = ReadValueLong(); return true;
        case "PROJECT_NAME": x.PROJECT_NAME = ReadValueText(); return true;
        default: return false;
      }
    }
    public CalendarMilestoneLite ReadSingleCalendarMilestoneLite()
    {
      var result = new CalendarMilestoneLite();
      ReadAllFields(result, ReadFieldOfCalendarMilestoneLite);
      return result;
    }
    public List<CalendarMilestoneLite> ReadListOfCalendarMilestoneLite()
    {
      return ReadList<CalendarMilestoneLite>(ReadFieldOfCalendarMilestoneLite);
    }
    /// <summary>
    /// Pairs one date with a count of events. A property that is missing leaves its field at the
    /// default, and any other property name returns false.
    /// </summary>
    private bool ReadFieldOfCalendarStatistics(string field, CalendarStatistics x)
    {
      switch (field)
      {
        case "ACTIVITY_DATE": x.ACTIVITY_DATE = ReadValueDate(); return true;
        case "NUMBER_OF_EVENTS": x.NUMBER_OF_EVENTS = ReadValueInt(); return true;
        default: return false;
      }
    }
  }
}
