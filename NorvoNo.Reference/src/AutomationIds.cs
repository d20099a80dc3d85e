/*
 * Builds identifier strings that all start with the same constant prefix. Fixed identifiers are
 * static readonly fields whose initializers call GetId with no argument. The compiler passes each
 * field's own name, so every value is the prefix followed by that name. Identifiers that are only
 * known at run time come from builder methods, which join the prefix, a category word with an
 * underscore, and a caller-supplied name. The only shared state is the constant Prefix. The fields
 * are filled once, during type initialization, before any of them is first read.
 */
using System.Runtime.CompilerServices;

namespace NorvoNo.Reference
{
  /// <summary>
  /// Static, so callers read the identifiers as AutomationIds.Name without creating an instance.
  /// Every string returned by a method or held by a field here starts with Prefix, so a check for
  /// that prefix separates these values from other text.
  /// </summary>
  public static class AutomationIds
  {
    /// <summary>
    /// A const value is copied into each compiled caller that reads Prefix directly, so changing it
    /// requires rebuilding those callers. The trailing underscore belongs to the prefix, so
    /// GetId("X") returns "AutomationId_X" and no separator is added anywhere else.
    /// </summary>
    public const string Prefix = "AutomationId_";

    /// <summary>
    /// With no argument, the compiler supplies the name of the member that contains the call. For
    /// the static field initializers below, that is the field's own name, so Details_Owner becomes
    /// "AutomationId_Details_Owner". An explicit argument overrides the supplied name. A null
    /// argument concatenates as empty text, so the result is just "AutomationId_". Nothing is
    /// checked or cached here.
    /// </summary>
    public static string GetId([CallerMemberName] string callerMemberName = null)
    {
      return Prefix + callerMemberName;
    }

    #region Identifier builders for dynamic fields and lists

    /// <summary>
    /// Puts "Detail_" between Prefix and fieldId, so DetailField("42") returns
    /// "AutomationId_Detail_42". No fixed field name starts with "Detail_", because the Details_
    /// and DetailInfo fields differ at the seventh character. As a result, no value built here can
    /// equal a fixed identifier below.
    /// </summary>
    public static string DetailField(string fieldId)
    {
      // fieldId is appended exactly as given, with no trimming or escaping. Spaces or extra
      // underscores stay in the result. A null or empty fieldId yields "AutomationId_Detail_".
      return Prefix + "Detail_" + fieldId;
    }

    /// <summary>
    /// RelatedField("Contacts") returns "AutomationId_Related_Contacts". The fixed field
    /// Related_Item holds "AutomationId_Related_Item", so RelatedField("Item") produces that very
    /// same string, and the two cannot be told apart.
    /// </summary>
    public static string RelatedField(string objectName)
    {
      return Prefix + "Related_" + objectName;
    }

    /// <summary>
    /// ActivityField("Task") returns "AutomationId_Activity_Task". The fixed fields that begin with
    /// Activity (ActivityAdd_, ActivityItem, ActivitySetApply_) have no underscore right after
    /// "Activity". So no value from this builder matches one of them.
    /// </summary>
    public static string ActivityField(string objectName)
    {
      return Prefix + "Activity_" + objectName;
    }

    /// <summary>
    /// EditField("Section") returns "AutomationId_Edit_Section", which is identical to the fixed
    /// field Edit_Section. No other fixed name starts with "Edit_": EditContact_, EditDetails_ and
    /// the others continue without an underscore after "Edit". So that single name is the only
    /// overlap.
    /// </summary>
    public static string EditField(string fieldId)
    {
      return Prefix + "Edit_" + fieldId;
    }

    /// <summary>
    /// Shares the "MainMenu_" stem with the fixed MainMenu_Search through MainMenu_User fields.
    /// MainMenu("Tasks") returns "AutomationId_MainMenu_Tasks", the same string as MainMenu_Tasks.
    /// Any argument equal to one of those suffixes gives a duplicate of the fixed value.
    /// </summary>
    public static string MainMenu(string pluralObjectName)
    {
      return Prefix + "MainMenu_" + pluralObjectName;
    }

    /// <summary>
    /// MilestoneField("Phase1") returns "AutomationId_Milestone_Phase1". No fixed field name begins
    /// with "Milestone_", so results here stay distinct from the fixed identifiers. As with the
    /// other builders, a null name yields the bare category string.
    /// </summary>
    public static string MilestoneField(string objectName)
    {
      return Prefix + "Milestone_" + objectName;
    }

    #endregion

    #region Identifiers

    /// <summary>
    /// Like every field in this region, the value comes from GetId with this field's name:
    /// "AutomationId_ActiveAppNavigationElement". These are static readonly rather than const
    /// because a const needs a compile-time constant, and a method call is not one.
    /// </summary>
    public static readonly string ActiveAppNavigationElement = GetId();

    /// <summary>
    /// Underscores in a field name are kept as they are. ActivityAdd_Event yields
    /// "AutomationId_ActivityAdd_Event". GetId treats the whole name as one string, and the part
    /// before the underscore has no meaning to the code.
    /// </summary>
    public static readonly string ActivityAdd_ActivitySet = GetId();
    public static readonly string ActivityAdd_Event = GetId();
    public static readonly string ActivityAdd_Task = GetId();

    /// <summary>
    /// There is no underscore after "Activity" here, so the value is "AutomationId_ActivityItem".
    /// It cannot equal any ActivityField result, since those all contain "Activity_".
    /// </summary>
    public static readonly string ActivityItem = GetId();

    /// <summary>
    /// Because each value is taken from the field name at compile time, renaming a field changes
    /// its string too. ActivitySetApply_TimeZone holds "AutomationId_ActivitySetApply_TimeZone"
    /// only while the field keeps that exact name.
    /// </summary>
    public static readonly string ActivitySetApply_ActivitySet = GetId();
    public static readonly string ActivitySetApply_PipelineStage = GetId();
    public static readonly string ActivitySetApply_End = GetId();
    public static readonly string ActivitySetApply_Event = GetId();
    public static readonly string ActivitySetApply_Start = GetId();
    public static readonly string ActivitySetApply_Task = GetId();
    public static readonly string ActivitySetApply_TimeZone = GetId();

    /// <summary>
    /// Field order has no effect on values: each string depends only on its own field's name.
    /// Reordering or sorting these lines changes nothing, for example AddAttachment_Clipboard stays
    /// "AutomationId_AddAttachment_Clipboard".
    /// </summary>
    public static readonly string AddAttachment_Camera = GetId();
    public static readonly string AddAttachment_Library = GetId();
    public static readonly string AddAttachment_File = GetId();
    public static readonly string AddAttachment_Clipboard = GetId();

    /// <summary>
    /// Holds "AutomationId_AddNewElement_Button". The "_Button" suffix is plain text inside the
    /// name; nothing in this class reads or interprets it.
    /// </summary>
    public static readonly string AddNewElement_Button = GetId();

    /// <summary>
    /// Two members of one class cannot share a name, so the compiler guarantees that all fixed
    /// values in this region differ from one another. AddressInputElement_State and
    /// AddressInputElement_Street differ exactly where their names do.
    /// </summary>
    public static readonly string AddFileAttachmentElement_Title = GetId();
    public static readonly string AddFileAttachmentElement_Button = GetId();
    public static readonly string AddressInputElement_City = GetId();
    public static readonly string AddressInputElement_Country = GetId();
    public static readonly string AddressInputElement_DeleteConfirm = GetId();
    public static readonly string AddressInputElement_PostalCode = GetId();
    public static readonly string AddressInputElement_State = GetId();
    public static readonly string AddressInputElement_Street = GetId();

    /// <summary>
    /// Alert_Ok yields "AutomationId_Alert_Ok". Letter case is copied as written, so a string
    /// comparison must use "Ok", not "OK".
    /// </summary>
    public static readonly string Alert_Ok = GetId();
    public static readonly string Alert_Cancel = GetId();

    /// <summary>
    /// Each recording field gets its own suffix. AudioRecording_Minimize is
    /// "AutomationId_AudioRecording_Minimize" and AudioRecording_Maximize is
    /// "AutomationId_AudioRecording_Maximize", so the two differ only in the word after the
    /// underscore.
    /// </summary>
    public static readonly string AudioRecording_Cancel = GetId();
    public static readonly string AudioRecording_Done = GetId();
    public static readonly string AudioRecording_Record = GetId();
    public static readonly string AudioRecording_Name = GetId();
    public static readonly string AudioRecording_Duration = GetId();
    public static readonly string AudioRecording_Minimize = GetId();
    public static readonly string AudioRecording_Maximize = GetId();

    /// <summary>
    /// AvatarUpdate_NoImage holds "AutomationId_AvatarUpdate_NoImage". The three AvatarUpdate
    /// values share the stem "AutomationId_AvatarUpdate_", so a starts-with test on that stem
    /// matches all of them.
    /// </summary>
    public static readonly string AvatarUpdate_Camera = GetId();
    public static readonly string AvatarUpdate_Library = GetId();
    public static readonly string AvatarUpdate_NoImage = GetId();

    /// <summary>
    /// A name without any underscore still gets only the prefix added: "AutomationId_BackButton".
    /// </summary>
    public static readonly string BackButton = GetId();

    /// <summary>
    /// Names with several underscores keep all of them, so this value is
    /// "AutomationId_BizCard_Done_BackToApp".
    /// </summary>
    public static readonly string BizCard_Done_BackToApp = GetId();

    /// <summary>
    /// BizCard_Intro_DoNotShowAgain becomes "AutomationId_BizCard_Intro_DoNotShowAgain". The
    /// compiler supplies the full member name regardless of its length.
    /// </summary>
    public static readonly string BizCard_Intro_DoNotShowAgain = GetId();
    public static readonly string BizCard_Intro_OkStart = GetId();

    /// <summary>
    /// BizCardDetails_ReadyText gives "AutomationId_BizCardDetails_ReadyText". It does not start
    /// with "AutomationId_BizCard_", so a starts-with test on the BizCard_ fields above does not
    /// match it.
    /// </summary>
    public static readonly string BizCardDetails_Background = GetId();
    public static readonly string BizCardDetails_LeadReassignmentMessage = GetId();
    public static readonly string BizCardDetails_ReadyText = GetId();

    /// <summary>
    /// BooleanElement_Value holds "AutomationId_BooleanElement_Value", which is a different string
    /// from BooleanInputElement_Value just below.
    /// </summary>
    public static readonly string BooleanElement_Title = GetId();
    public static readonly string BooleanElement_Value = GetId();

    /// <summary>
    /// The extra "Input" in these names carries through to the values:
    /// "AutomationId_BooleanInputElement_Title".
    /// </summary>
    public static readonly string BooleanInputElement_Title = GetId();
    public static readonly string BooleanInputElement_Value = GetId();

    /// <summary>
    /// Holds "AutomationId_BusyIndicatorElement". Like the others, it is assigned once, and
    /// readonly prevents any later assignment outside type initialization.
    /// </summary>
    public static readonly string BusyIndicatorElement = GetId();

    /// <summary>
    /// Nested stems are simply longer names. Calendar_Config_UserPicker_Search yields
    /// "AutomationId_Calendar_Config_UserPicker_Search", which starts with the Calendar_Config_
    /// stem shared by the fields around it.
    /// </summary>
    public static readonly string Calendar_CalendarView = GetId();
    public static readonly string Calendar_CalendarDay = GetId();
    public static readonly string Calendar_Config_SelectedUsersString = GetId();
    public static readonly string Calendar_Config_SelectUsersButton = GetId();
    public static readonly string Calendar_Config_EnablePermissionsButton = GetId();
    public static readonly string Calendar_Config_UserPicker_Select = GetId();
    public static readonly string Calendar_Config_UserPicker_Search = GetId();
    public static readonly string Calendar_Config_ClearAllButton = GetId();
    public static readonly string Calendar_Config_DeviceCalendarAccountBoolean = GetId();
    public static readonly string Calendar_Config_DeviceCalendarBoolean = GetId();
    public static readonly string Calendar_EventIndicator = GetId();
    public static readonly string Calendar_SearchButton = GetId();
    public static readonly string Calendar_SelectionIndicator = GetId();
    public static readonly string Calendar_Title = GetId();
    public static readonly string Calendar_TodayButton = GetId();

    /// <summary>
    /// CalendarElement_Title is "AutomationId_CalendarElement_Title". It does not begin with
    /// "AutomationId_Calendar_", so it falls outside the Calendar_ group even though its name
    /// starts with the same letters.
    /// </summary>
    public static readonly string CalendarElement_Title = GetId();
    public static readonly string CalendarElement_Value = GetId();

    /// <summary>
    /// Holds "AutomationId_CalendarEntryCell_Title".
    /// </summary>
    public static readonly string CalendarEntryCell_Title = GetId();

    /// <summary>
    /// Camera_ToggleFlash yields "AutomationId_Camera_ToggleFlash". These are separate from the
    /// AddAttachment_Camera and AvatarUpdate_Camera values, which end in "Camera" rather than
    /// starting with it.
    /// </summary>
    public static readonly string Camera_CapturePhoto = GetId();
    public static readonly string Camera_ToggleCamera = GetId();
    public static readonly string Camera_ToggleFlash = GetId();

    /// <summary>
    /// ConfigurationInputElement_DragIndicator gives
    /// "AutomationId_ConfigurationInputElement_DragIndicator". Long names produce equally long
    /// values, because no shortening is applied.
    /// </summary>
    public static readonly string ConfigurationInputElement_Title = GetId();
    public static readonly string ConfigurationInputElement_Subtitle = GetId();
    public static readonly string ConfigurationInputElement_Switch = GetId();
    public static readonly string ConfigurationInputElement_DragIndicator = GetId();

    /// <summary>
    /// This block mixes ContactDetails_, CommentDetails_ and CustomObjectDetails_ fields. Their
    /// position next to each other has no effect: ContactDetails_Phone_Mobile is
    /// "AutomationId_ContactDetails_Phone_Mobile" wherever it sits.
    /// </summary>
    public static readonly string ContactDetails_Address_Mail = GetId();
    public static readonly string ContactDetails_Address_Other = GetId();
    public static readonly string ContactDetails_AssistantName = GetId();
    public static readonly string ContactDetails_Email = GetId();
    public static readonly string ContactDetails_Phone_Assistant = GetId();
    public static readonly string ContactDetails_Phone_Fax = GetId();
    public static readonly string ContactDetails_Phone_Home = GetId();
    public static readonly string ContactDetails_Phone_Main = GetId();
    public static readonly string ContactDetails_Phone_Mobile = GetId();
    public static readonly string ContactDetails_Phone_Other = GetId();
    public static readonly string ContactDetails_DateOfBirth = GetId();
    public static readonly string ContactDetails_Title = GetId();
    public static readonly string CommentDetails_Author = GetId();
    public static readonly string CommentDetails_Date = GetId();
    public static readonly string CustomObjectDetails_Name = GetId();

    /// <summary>
    /// DashboardAddNew_Task yields "AutomationId_DashboardAddNew_Task". The fields below use
    /// "Dashboard_" with an underscore, so the two spellings produce strings with different stems.
    /// </summary>
    public static readonly string DashboardAddNew_Contact = GetId();
    public static readonly string DashboardAddNew_Entity = GetId();
    public static readonly string DashboardAddNew_Event = GetId();
    public static readonly string DashboardAddNew_Lead = GetId();
    public static readonly string DashboardAddNew_Opportunity = GetId();
    public static readonly string DashboardAddNew_Organisation = GetId();
    public static readonly string DashboardAddNew_Project = GetId();
    public static readonly string DashboardAddNew_Task = GetId();

    /// <summary>
    /// Dashboard_Config_DoneButton is "AutomationId_Dashboard_Config_DoneButton". It shares the
    /// "AutomationId_Dashboard_Config_" stem with the other configuration values in this stretch.
    /// </summary>
    public static readonly string Dashboard_Config_CancelButton = GetId();
    public static readonly string Dashboard_Config_DoneButton = GetId();

    public static readonly string Dashboard_Config_FeedbackFooter = GetId();

    public static readonly string Dashboard_Config_InputElement_Today = GetId();
    public static readonly string Dashboard_Config_InputElement_RecentActivity = GetId();
    public static readonly string Dashboard_Config_InputElement_RecentlyViewed = GetId();

    public static readonly string Dashboard_Config_ListView = GetId();

    /// <summary>
    /// Dashboard_ListEmptyElement is a prefix of Dashboard_ListEmptyElementContainer. A starts-with
    /// test on "AutomationId_Dashboard_ListEmptyElement" therefore matches both, while an exact
    /// comparison matches only one.
    /// </summary>
    public static readonly string Dashboard_ListContent = GetId();
    public static readonly string Dashboard_ListEmptyElement = GetId();
    public static readonly string Dashboard_ListEmptyElementContainer = GetId();
    public static readonly string Dashboard_ListRecord = GetId();
    public static readonly string Dashboard_ListTrailingElement = GetId();
    public static readonly string Dashboard_ListTrailingElementContainer = GetId();

    /// <summary>
    /// Holds "AutomationId_Dashboard_Tabs", which is distinct from the Dashboard_Today_*Tab values
    /// below even though the names are related.
    /// </summary>
    public static readonly string Dashboard_Tabs = GetId();
    public static readonly string Dashboard_Title = GetId();

    /// <summary>
    /// Dashboard_Today is a prefix of every Dashboard_Today_ value that follows.
    /// Dashboard_Today_DueTab and Dashboard_Today_Due_MenuItem share "Due" but are separate
    /// strings.
    /// </summary>
    public static readonly string Dashboard_Today = GetId();
    public static readonly string Dashboard_Today_StartingTab = GetId();
    public static readonly string Dashboard_Today_DueTab = GetId();
    public static readonly string Dashboard_Today_OverdueTab = GetId();
    public static readonly string Dashboard_Today_EventsTab = GetId();
    public static readonly string Dashboard_Today_Starting_MenuItem = GetId();
    public static readonly string Dashboard_Today_Due_MenuItem = GetId();
    public static readonly string Dashboard_Today_Overdue_MenuItem = GetId();
    public static readonly string Dashboard_Today_Events_MenuItem = GetId();

    /// <summary>
    /// Holds "AutomationId_Dashboard_RecentlyViewed". It is not a prefix of
    /// Dashboard_RecentActivity, because the two names part after "Recent".
    /// </summary>
    public static readonly string Dashboard_RecentlyViewed = GetId();

    /// <summary>
    /// Dashboard_RecentActivity_TypeFilter is a prefix of
    /// Dashboard_RecentActivity_TypeFilter_Selection. Likewise the UserFilter value is a prefix of
    /// its _Selection partner.
    /// </summary>
    public static readonly string Dashboard_RecentActivity = GetId();
    public static readonly string Dashboard_RecentActivity_TypeFilter = GetId();
    public static readonly string Dashboard_RecentActivity_UserFilter = GetId();
    public static readonly string Dashboard_RecentActivity_TypeFilter_Selection = GetId();
    public static readonly string Dashboard_RecentActivity_UserFilter_Selection = GetId();
    public static readonly string Dashboard_ViewAll = GetId();

    /// <summary>
    /// The plural stem gives "AutomationId_Dashboards_SearchButton". This value does not start with
    /// "AutomationId_Dashboard_".
    /// </summary>
    public static readonly string Dashboards_SearchButton = GetId();

    /// <summary>
    /// DateFieldInputView_Clear is "AutomationId_DateFieldInputView_Clear". The similar
    /// DateInputElement_ClearButton below is a different string.
    /// </summary>
    public static readonly string DateFieldInputView_Title = GetId();
    public static readonly string DateFieldInputView_Picker = GetId();
    public static readonly string DateFieldInputView_Clear = GetId();
    public static readonly string DateFieldInputView_Cancel = GetId();
    public static readonly string DateFieldInputView_Done = GetId();

    /// <summary>
    /// DateInputElement_TimeZone yields "AutomationId_DateInputElement_TimeZone". The
    /// EditEvent_TimeZone and ActivitySetApply_TimeZone values are separate strings with the same
    /// ending.
    /// </summary>
    public static readonly string DateInputElement_Title = GetId();
    public static readonly string DateInputElement_Value = GetId();
    public static readonly string DateInputElement_TimeValue = GetId();
    public static readonly string DateInputElement_TimeZone = GetId();
    public static readonly string DateInputElement_DatePicker = GetId();
    public static readonly string DateInputElement_ClearButton = GetId();

    /// <summary>
    /// DateToRememberInputElement_Delete is a prefix of DateToRememberInputElement_DeleteConfirm,
    /// so only an exact comparison tells the two apart.
    /// </summary>
    public static readonly string DateToRememberInputElement_Delete = GetId();
    public static readonly string DateToRememberInputElement_DeleteConfirm = GetId();
    public static readonly string DateToRememberInputElement_Name = GetId();
    public static readonly string DateToRememberInputElement_Reminder = GetId();
    public static readonly string DateToRememberInputElement_Repeat = GetId();
    public static readonly string DateToRememberInputElement_Value = GetId();

    /// <summary>
    /// Details_ fields are fixed strings, while DetailField builds its values at run time with the
    /// singular "Detail_". Details_Owner is "AutomationId_Details_Owner", and no DetailField result
    /// can equal it.
    /// </summary>
    public static readonly string Details_AddButton = GetId();
    public static readonly string Details_AssignedTo = GetId();
    public static readonly string Details_Background = GetId();
    public static readonly string Details_CompleteButton = GetId();
    public static readonly string Details_ConvertButton = GetId();
    public static readonly string Details_ConvertedFromLead = GetId();
    public static readonly string Details_CreatedDate = GetId();
    /// <summary>
    /// Custom field kinds are encoded only in the name. Details_CustomField_Percent yields
    /// "AutomationId_Details_CustomField_Percent", and nothing here maps the kind to anything else.
    /// </summary>
    public static readonly string Details_CustomField_Autonumber = GetId();
    public static readonly string Details_CustomField_Bit = GetId();
    public static readonly string Details_CustomField_CurrencyPrice = GetId();
    public static readonly string Details_CustomField_Date = GetId();
    public static readonly string Details_CustomField_DateTime = GetId();
    public static readonly string Details_CustomField_Dropdown = GetId();
    public static readonly string Details_CustomField_Email = GetId();
    public static readonly string Details_CustomField_Image = GetId();
    public static readonly string Details_CustomField_Lookup = GetId();
    public static readonly string Details_CustomField_MultilineText = GetId();
    public static readonly string Details_CustomField_Multiselect = GetId();
    public static readonly string Details_CustomField_Numeric = GetId();
    public static readonly string Details_CustomField_Percent = GetId();
    public static readonly string Details_CustomField_Phone = GetId();
    public static readonly string Details_CustomField_Text = GetId();
    public static readonly string Details_CustomField_Url = GetId();
    /// <summary>
    /// Details_Date is a prefix of Details_DateActivityNext and Details_DateActivityLast. A
    /// starts-with test on "AutomationId_Details_Date" matches all three.
    /// </summary>
    public static readonly string Details_Date = GetId();
    public static readonly string Details_DateActivityNext = GetId();
    public static readonly string Details_DateActivityLast = GetId();
    public static readonly string Details_DeleteButton = GetId();
    public static readonly string Details_ExportButton = GetId();
    public static readonly string Details_Description = GetId();
    public static readonly string Details_EditButton = GetId();
    public static readonly string Details_Facebook = GetId();
    public static readonly string Details_FullName = GetId();
    /// <summary>
    /// Details_Header_FollowStar is "AutomationId_Details_Header_FollowStar". Every value in this
    /// group shares the "AutomationId_Details_Header_" stem.
    /// </summary>
    public static readonly string Details_Header_Avatar = GetId();
    public static readonly string Details_Header_Camera = GetId();
    public static readonly string Details_Header_FollowStar = GetId();
    public static readonly string Details_Header_ObjectName = GetId();
    public static readonly string Details_Header_Title = GetId();
    /// <summary>
    /// Holds "AutomationId_Details_HiddenRefreshIndicator", which is a different string from the
    /// top-level HiddenRefreshIndicator further down.
    /// </summary>
    public static readonly string Details_HiddenRefreshIndicator = GetId();
    public static readonly string Details_Id = GetId();
    public static readonly string Details_LinkedIn = GetId();
    public static readonly string Details_LinkEmailAddress = GetId();
    public static readonly string Details_OpenButton = GetId();
    public static readonly string Details_Owner = GetId();
    public static readonly string Details_PrimaryOrganisation = GetId();
    public static readonly string Details_Section = GetId();
    public static readonly string Details_SetPricebook = GetId();
    /// <summary>
    /// "AutomationId_Details_Tab" is a prefix of "AutomationId_Details_Tab_Activities" and the
    /// other _Tab_ values. A starts-with test on the shorter string matches all four tabs as well.
    /// </summary>
    public static readonly string Details_Tab = GetId();
    public static readonly string Details_Tab_Activities = GetId();
    public static readonly string Details_Tab_Details = GetId();
    public static readonly string Details_Tab_Milestone = GetId();
    public static readonly string Details_Tab_Related = GetId();
    public static readonly string Details_Tags = GetId();
    public static readonly string Details_Twitter = GetId();
    public static readonly string Details_Visibility = GetId();

    /// <summary>
    /// DetailInfoElement_Icon yields "AutomationId_DetailInfoElement_Icon". It has no "Detail_"
    /// segment, so it cannot clash with DetailField output.
    /// </summary>
    public static readonly string DetailInfoElement_Title = GetId();
    public static readonly string DetailInfoElement_Detail = GetId();
    public static readonly string DetailInfoElement_Icon = GetId();

    /// <summary>
    /// DetailInfoInputElement_Delete is a prefix of DetailInfoInputElement_DeleteConfirm, as in the
    /// DateToRemember pair above.
    /// </summary>
    public static readonly string DetailInfoInputElement_Delete = GetId();
    public static readonly string DetailInfoInputElement_DeleteConfirm = GetId();
    public static readonly string DetailInfoInputElement_Label = GetId();
    public static readonly string DetailInfoInputElement_Value = GetId();

    /// <summary>
    /// Holds "AutomationId_Dialog_Close", which is separate from the ElementDialog and
    /// FormsPageDialog values.
    /// </summary>
    public static readonly string Dialog_Close = GetId();
    /// <summary>
    /// Edit_Section holds "AutomationId_Edit_Section", exactly what EditField("Section") returns.
    /// </summary>
    public static readonly string Edit_Section = GetId();
    /// <summary>
    /// Holds "AutomationId_EditComment_Body". Its name has no underscore right after "Edit", so
    /// EditField cannot produce this string.
    /// </summary>
    public static readonly string EditComment_Body = GetId();

    /// <summary>
    /// EditContact_Phone_Assistant yields "AutomationId_EditContact_Phone_Assistant". It parallels
    /// ContactDetails_Phone_Assistant but is a different string.
    /// </summary>
    public static readonly string EditContact_Address_Mail = GetId();
    public static readonly string EditContact_Address_Other = GetId();
    public static readonly string EditContact_AssistantName = GetId();
    public static readonly string EditContact_Background = GetId();
    public static readonly string EditContact_Email = GetId();
    public static readonly string EditContact_Organisation = GetId();
    public static readonly string EditContact_Phone_Assistant = GetId();
    public static readonly string EditContact_Phone_Fax = GetId();
    public static readonly string EditContact_Phone_Home = GetId();
    public static readonly string EditContact_Phone_Main = GetId();
    public static readonly string EditContact_Phone_Mobile = GetId();
    public static readonly string EditContact_Phone_Other = GetId();
    public static readonly string EditContact_Title = GetId();

    /// <summary>
    /// EditDetails_AddButton is "AutomationId_EditDetails_AddButton". It is distinct from
    /// Details_AddButton, because the "Edit" stays inside the name.
    /// </summary>
    public static readonly string EditDetails_AddButton = GetId();
    public static readonly string EditDetails_AssignedTo = GetId();
    public static readonly string EditDetails_CustomField_Autonumber = GetId();
    public static readonly string EditDetails_CustomField_Bit = GetId();
    public static readonly string EditDetails_CustomField_Date = GetId();
    public static readonly string EditDetails_CustomField_DateTime = GetId();
    public static readonly string EditDetails_CustomField_Dropdown = GetId();
    public static readonly string EditDetails_CustomField_Image = GetId();
    /// <summary>
    /// EditDetails_CustomField_Image is a prefix of both EditDetails_CustomField_Image_Clear and
    /// EditDetails_CustomField_Image_ProgressIndicator.
    /// </summary>
    public static readonly string EditDetails_CustomField_Image_Clear = GetId();
    public static readonly string EditDetails_CustomField_Image_ProgressIndicator = GetId();
    public static readonly string EditDetails_CustomField_Email = GetId();
    public static readonly string EditDetails_CustomField_Lookup = GetId();
    public static readonly string EditDetails_CustomField_MultilineText = GetId();
    /// <summary>
    /// Case follows the field name exactly. This value is
    /// "AutomationId_EditDetails_CustomField_MultiSelect", with a capital S, while
    /// Details_CustomField_Multiselect uses a lowercase s.
    /// </summary>
    public static readonly string EditDetails_CustomField_MultiSelect = GetId();
    public static readonly string EditDetails_CustomField_Numeric = GetId();
    public static readonly string EditDetails_CustomField_Percent = GetId();
    public static readonly string EditDetails_CustomField_Phone = GetId();
    public static readonly string EditDetails_CustomField_Text = GetId();
    public static readonly string EditDetails_CustomField_Url = GetId();
    /// <summary>
    /// EditDetails_Date is a prefix of EditDetails_DateAddNew and EditDetails_DateOfBirth, so
    /// starts-with matching on it also catches those two.
    /// </summary>
    public static readonly string EditDetails_Date = GetId();
    public static readonly string EditDetails_DateAddNew = GetId();
    public static readonly string EditDetails_DateOfBirth = GetId();
    public static readonly string EditDetails_CancelButton = GetId();
    public static readonly string EditDetails_DeleteButton = GetId();
    public static readonly string EditDetails_DoneButton = GetId();
    public static readonly string EditDetails_Facebook = GetId();
    public static readonly string EditDetails_LinkedIn = GetId();
    /// <summary>
    /// EditDetails_Pipeline is a prefix of EditDetails_PipelineStage and EditDetails_PipelineText.
    /// </summary>
    public static readonly string EditDetails_Pipeline = GetId();
    public static readonly string EditDetails_PipelineStage = GetId();
    public static readonly string EditDetails_PipelineText = GetId();
    public static readonly string EditDetails_Tags = GetId();
    public static readonly string EditDetails_Twitter = GetId();
    public static readonly string EditDetails_VisibleTo = GetId();

    /// <summary>
    /// EditEvent_AllDay yields "AutomationId_EditEvent_AllDay", while EventDetails_AllDay below
    /// gives a different string for the same word.
    /// </summary>
    public static readonly string EditEvent_AllDay = GetId();
    public static readonly string EditEvent_Description = GetId();
    public static readonly string EditEvent_EndDate = GetId();
    public static readonly string EditEvent_Location = GetId();
    public static readonly string EditEvent_Name = GetId();
    public static readonly string EditEvent_Owner = GetId();
    public static readonly string EditEvent_StartDate = GetId();
    public static readonly string EditEvent_TimeZone = GetId();
    public static readonly string EditEvent_Visibility = GetId();

    /// <summary>
    /// EditLead_EmployeeCount is "AutomationId_EditLead_EmployeeCount". The matching read-only
    /// field is named LeadDetails_NumberOfEmployees, so the two strings share no suffix.
    /// </summary>
    public static readonly string EditLead_Address = GetId();
    public static readonly string EditLead_Description = GetId();
    public static readonly string EditLead_Email = GetId();
    public static readonly string EditLead_EmployeeCount = GetId();
    public static readonly string EditLead_Fax = GetId();
    public static readonly string EditLead_Industry = GetId();
    public static readonly string EditLead_MobilePhone = GetId();
    public static readonly string EditLead_Organisation = GetId();
    public static readonly string EditLead_Phone = GetId();
    public static readonly string EditLead_Rating = GetId();
    public static readonly string EditLead_Source = GetId();
    public static readonly string EditLead_Status = GetId();
    public static readonly string EditLead_Title = GetId();
    public static readonly string EditLead_Website = GetId();

    /// <summary>
    /// Holds "AutomationId_EditMilestone_Title". The milestone fields are fixed names, unlike the
    /// run-time values from MilestoneField.
    /// </summary>
    public static readonly string EditMilestone_Title = GetId();
    public static readonly string EditMilestone_DueDate = GetId();
    public static readonly string EditMilestone_ResponsibleUser = GetId();
    /// <summary>
    /// The value follows the field name letter for letter: "AutomationId_EditMilestone_MoveFoward".
    /// </summary>
    public static readonly string EditMilestone_MoveFoward = GetId();
    public static readonly string EditMilestone_MoveTasks = GetId();
    public static readonly string EditMilestone_SkipWeekends = GetId();

    /// <summary>
    /// EditNote_Body gives "AutomationId_EditNote_Body", which is separate from NoteDetails_Body.
    /// </summary>
    public static readonly string EditNote_Title = GetId();
    public static readonly string EditNote_Body = GetId();
    public static readonly string EditNote_CreatedDate = GetId();

    /// <summary>
    /// EditOpportunity_State is a prefix of EditOpportunity_StateReason, so only an exact
    /// comparison separates them.
    /// </summary>
    public static readonly string EditOpportunity_ActualCloseDate = GetId();
    public static readonly string EditOpportunity_BidAmount = GetId();
    public static readonly string EditOpportunity_BidDuration = GetId();
    public static readonly string EditOpportunity_BidType = GetId();
    public static readonly string EditOpportunity_Category = GetId();
    public static readonly string EditOpportunity_CloseDate = GetId();
    public static readonly string EditOpportunity_Currency = GetId();
    public static readonly string EditOpportunity_Description = GetId();
    public static readonly string EditOpportunity_Name = GetId();
    public static readonly string EditOpportunity_Organisation = GetId();
    public static readonly string EditOpportunity_Probability = GetId();
    public static readonly string EditOpportunity_State = GetId();
    public static readonly string EditOpportunity_StateReason = GetId();

    /// <summary>
    /// EditOrganisation_EmailDomain is a prefix of EditOrganisation_EmailDomainAddNew.
    /// </summary>
    public static readonly string EditOrganisation_Address_Billing = GetId();
    public static readonly string EditOrganisation_Address_Shipping = GetId();
    public static readonly string EditOrganisation_Background = GetId();
    public static readonly string EditOrganisation_EmailDomain = GetId();
    public static readonly string EditOrganisation_EmailDomainAddNew = GetId();
    public static readonly string EditOrganisation_Name = GetId();
    public static readonly string EditOrganisation_Phone_Main = GetId();
    public static readonly string EditOrganisation_Phone_Fax = GetId();
    public static readonly string EditOrganisation_Website = GetId();

    /// <summary>
    /// Holds "AutomationId_EditProject_Category".
    /// </summary>
    public static readonly string EditProject_Category = GetId();
    public static readonly string EditProject_Description = GetId();
    public static readonly string EditProject_Name = GetId();
    public static readonly string EditProject_Status = GetId();

    /// <summary>
    /// EditTask_RelatedTo is a prefix of EditTask_RelatedTo_Opportunity and
    /// EditTask_RelatedTo_Project. EditTask_Stage and EditTask_Status differ after "St".
    /// </summary>
    public static readonly string EditTask_AssignedTo = GetId();
    public static readonly string EditTask_Category = GetId();
    public static readonly string EditTask_Description = GetId();
    public static readonly string EditTask_DueDate = GetId();
    public static readonly string EditTask_MakeMeResponsible = GetId();
    public static readonly string EditTask_Milestone = GetId();
    public static readonly string EditTask_Priority = GetId();
    public static readonly string EditTask_Progress = GetId();
    public static readonly string EditTask_RelatedTo = GetId();
    public static readonly string EditTask_RelatedTo_Opportunity = GetId();
    public static readonly string EditTask_RelatedTo_Project = GetId();
    public static readonly string EditTask_Repeat = GetId();
    public static readonly string EditTask_ReminderDate = GetId();
    public static readonly string EditTask_SplitTeamTask = GetId();
    public static readonly string EditTask_StartDate = GetId();
    public static readonly string EditTask_Status = GetId();
    public static readonly string EditTask_Stage = GetId();
    public static readonly string EditTask_Title = GetId();
    public static readonly string EditTask_Visibility = GetId();

    /// <summary>
    /// ElementDialog alone is "AutomationId_ElementDialog", and it is a prefix of the three
    /// ElementDialog_ values after it.
    /// </summary>
    public static readonly string ElementDialog = GetId();
    public static readonly string ElementDialog_Positive = GetId();
    public static readonly string ElementDialog_Negative = GetId();
    public static readonly string ElementDialog_Selection = GetId();

    /// <summary>
    /// EmailContactsElement_FromValue yields "AutomationId_EmailContactsElement_FromValue". Its
    /// From and To fields mirror each other only through their names.
    /// </summary>
    public static readonly string EmailContactsElement_FromTitle = GetId();
    public static readonly string EmailContactsElement_FromValue = GetId();
    public static readonly string EmailContactsElement_FromImage = GetId();
    public static readonly string EmailContactsElement_ToTitle = GetId();
    public static readonly string EmailContactsElement_ToValue = GetId();
    public static readonly string EmailContactsElement_ToImage = GetId();
    public static readonly string EmailContactsElement_More = GetId();

    /// <summary>
    /// EmailDetails_To is "AutomationId_EmailDetails_To". It is not a prefix of any other
    /// EmailDetails_ value in this block.
    /// </summary>
    public static readonly string EmailDetails_Body = GetId();
    public static readonly string EmailDetails_Bcc = GetId();
    public static readonly string EmailDetails_Cc = GetId();
    public static readonly string EmailDetails_Contacts = GetId();
    public static readonly string EmailDetails_EmailDate = GetId();
    public static readonly string EmailDetails_From = GetId();
    public static readonly string EmailDetails_QueuedSendDate = GetId();
    public static readonly string EmailDetails_Subject = GetId();
    public static readonly string EmailDetails_To = GetId();
    /// <summary>
    /// EmailDomain_RightDeleteButton gives "AutomationId_EmailDomain_RightDeleteButton". It starts
    /// differently from the EmailDomainInputElement_ values next to it.
    /// </summary>
    public static readonly string EmailDomain_RightDeleteButton = GetId();
    public static readonly string EmailDomainInputElement_Delete = GetId();
    public static readonly string EmailDomainInputElement_EmailDomain = GetId();

    /// <summary>
    /// Holds "AutomationId_EnableNotifications_GoToSettings".
    /// </summary>
    public static readonly string EnableNotifications_GoToSettings = GetId();
    public static readonly string EnableNotifications_NotNow = GetId();

    /// <summary>
    /// Holds "AutomationId_Entities_ListView", which is separate from Dashboard_Config_ListView.
    /// </summary>
    public static readonly string Entities_ListView = GetId();

    /// <summary>
    /// EventDetails_Header_Phone yields "AutomationId_EventDetails_Header_Phone". It does not share
    /// the Details_Header_ stem, because the value starts with "EventDetails".
    /// </summary>
    public static readonly string EventDetails_AllDay = GetId();
    public static readonly string EventDetails_Header_Phone = GetId();
    public static readonly string EventDetails_Details = GetId();
    public static readonly string EventDetails_Owner = GetId();
    public static readonly string EventDetails_Email = GetId();
    public static readonly string EventDetails_EndDate = GetId();
    public static readonly string EventDetails_Location = GetId();
    public static readonly string EventDetails_Participants = GetId();
    public static readonly string EventDetails_StartDate = GetId();
    public static readonly string EventDetails_Title = GetId();

    /// <summary>
    /// EventTitleCard_LoadPast is "AutomationId_EventTitleCard_LoadPast".
    /// </summary>
    public static readonly string EventTitleCard_LoadFuture = GetId();
    public static readonly string EventTitleCard_LoadPast = GetId();

    /// <summary>
    /// FileAttachmentElement_Title is a different string from AddFileAttachmentElement_Title and
    /// PendingFileAttachmentElement_Title, because their name starts differ.
    /// </summary>
    public static readonly string FileAttachmentElement_Title = GetId();
    public static readonly string FileAttachmentElement_Icon = GetId();
    public static readonly string FileAttachmentElement_Description = GetId();

    /// <summary>
    /// FileDetails_LinkedFrom yields "AutomationId_FileDetails_LinkedFrom", which parallels
    /// NoteDetails_LinkedFrom.
    /// </summary>
    public static readonly string FileDetails_Author = GetId();
    public static readonly string FileDetails_Category = GetId();
    public static readonly string FileDetails_Date = GetId();
    public static readonly string FileDetails_Description = GetId();
    public static readonly string FileDetails_File = GetId();
    public static readonly string FileDetails_LinkedFrom = GetId();
    public static readonly string FileDetails_Size = GetId();

    /// <summary>
    /// FileSection_File is "AutomationId_FileSection_File". FileSection_PendingFile is a separate
    /// value, not an extension of it.
    /// </summary>
    public static readonly string FileSection_Add = GetId();
    public static readonly string FileSection_File = GetId();
    public static readonly string FileSection_PendingFile = GetId();

    /// <summary>
    /// Filter_Banner is a prefix of Filter_Banner_FilterByTags and Filter_Banner_Sort, and
    /// Filter_FullNameDisplay is a prefix of Filter_FullNameDisplay_Selection. Starts-with tests on
    /// the shorter strings also catch the longer ones.
    /// </summary>
    public static readonly string Filter_AssignedTo = GetId();
    public static readonly string Filter_Banner = GetId();
    public static readonly string Filter_Banner_FilterByTags = GetId();
    public static readonly string Filter_Banner_Sort = GetId();
    public static readonly string Filter_Category = GetId();
    public static readonly string Filter_CreatedBy = GetId();
    public static readonly string Filter_CreatedInLast = GetId();
    public static readonly string Filter_FullNameDisplay = GetId();
    public static readonly string Filter_FullNameDisplay_Selection = GetId();
    public static readonly string Filter_Due = GetId();
    public static readonly string Filter_Started = GetId();
    public static readonly string Filter_LinkTo = GetId();
    public static readonly string Filter_LinkType = GetId();
    public static readonly string Filter_OnlyFollowed = GetId();
    public static readonly string Filter_OnlyMyDelegated = GetId();
    public static readonly string Filter_Pipeline = GetId();
    public static readonly string Filter_PipelineStage = GetId();
    public static readonly string Filter_Reset = GetId();
    public static readonly string Filter_Search = GetId();
    public static readonly string Filter_SortBy = GetId();
    public static readonly string Filter_StateReason = GetId();
    public static readonly string Filter_Status = GetId();
    /// <summary>
    /// Filter_Tag is a prefix of Filter_TaggedWith and Filter_TagSearch, because
    /// "AutomationId_Filter_Tag" is followed directly by more letters in those names.
    /// </summary>
    public static readonly string Filter_Tag = GetId();
    public static readonly string Filter_TaggedWith = GetId();
    public static readonly string Filter_TagSearch = GetId();
    public static readonly string Filter_UserOrTeam = GetId();

    /// <summary>
    /// Holds "AutomationId_FormsPage_Title", which does not start with the FormsPageDialog stem
    /// below.
    /// </summary>
    public static readonly string FormsPage_Title = GetId();

    /// <summary>
    /// FormsPageDialog is a prefix of FormsPageDialog_Cancel and FormsPageDialog_Title.
    /// </summary>
    public static readonly string FormsPageDialog = GetId();
    public static readonly string FormsPageDialog_Cancel = GetId();
    public static readonly string FormsPageDialog_Title = GetId();

    /// <summary>
    /// GlobalSearch_All yields "AutomationId_GlobalSearch_All". All thirteen values in this block
    /// share the "AutomationId_GlobalSearch_" stem.
    /// </summary>
    public static readonly string GlobalSearch_All = GetId();
    public static readonly string GlobalSearch_Tasks = GetId();
    public static readonly string GlobalSearch_Contacts = GetId();
    public static readonly string GlobalSearch_Comments = GetId();
    public static readonly string GlobalSearch_Organisations = GetId();
    public static readonly string GlobalSearch_Leads = GetId();
    public static readonly string GlobalSearch_Opportunities = GetId();
    public static readonly string GlobalSearch_Projects = GetId();
    public static readonly string GlobalSearch_Emails = GetId();
    public static readonly string GlobalSearch_Events = GetId();
    public static readonly string GlobalSearch_Notes = GetId();
    public static readonly string GlobalSearch_Attachments = GetId();
    public static readonly string GlobalSearch_CustomObjects = GetId();

    /// <summary>
    /// Holds "AutomationId_GlobalSearchItem_Title", which has no underscore after "GlobalSearch".
    /// </summary>
    public static readonly string GlobalSearchItem_Title = GetId();

    /// <summary>
    /// Holds "AutomationId_HamburgerButton".
    /// </summary>
    public static readonly string HamburgerButton = GetId();
    public static readonly string HelpIcon = GetId();

    /// <summary>
    /// HelpAndFeedback_GDPR is "AutomationId_HelpAndFeedback_GDPR", with the upper case copied
    /// exactly as written.
    /// </summary>
    public static readonly string HelpAndFeedback_Community = GetId();
    public static readonly string HelpAndFeedback_Email = GetId();
    public static readonly string HelpAndFeedback_Review = GetId();
    public static readonly string HelpAndFeedback_SearchHelp = GetId();
    public static readonly string HelpAndFeedback_Suggestions = GetId();
    public static readonly string HelpAndFeedback_TermsOfService = GetId();
    public static readonly string HelpAndFeedback_PrivacyPolicy = GetId();
    public static readonly string HelpAndFeedback_GDPR = GetId();
    public static readonly string HelpAndFeedback_Version = GetId();

    /// <summary>
    /// Holds "AutomationId_HiddenRefreshIndicator", which is the top-level counterpart of the
    /// Details_ version.
    /// </summary>
    public static readonly string HiddenRefreshIndicator = GetId();

    public static readonly string IconElement_Icon = GetId();
    public static readonly string IconElement_Title = GetId();

    /// <summary>
    /// Holds "AutomationId_InitialSyncProgressIndicator".
    /// </summary>
    public static readonly string InitialSyncProgressIndicator = GetId();

    public static readonly string LeadCell_Name = GetId();

    /// <summary>
    /// LeadConvert_Task is a shared stem for the task values in this block. For example,
    /// LeadConvert_TaskDueDate yields "AutomationId_LeadConvert_TaskDueDate".
    /// </summary>
    public static readonly string LeadConvert_AddTask = GetId();
    public static readonly string LeadConvert_Contact = GetId();
    public static readonly string LeadConvert_Name = GetId();
    public static readonly string LeadConvert_Organisation = GetId();
    public static readonly string LeadConvert_SendEmail = GetId();
    public static readonly string LeadConvert_TaskCategory = GetId();
    public static readonly string LeadConvert_TaskDueDate = GetId();
    public static readonly string LeadConvert_TaskName = GetId();
    public static readonly string LeadConvert_TaskStartDate = GetId();
    public static readonly string LeadConvert_TaskReminderDate = GetId();
    public static readonly string LeadConvert_TaskProgress = GetId();
    public static readonly string LeadConvert_TaskPriority = GetId();
    public static readonly string LeadConvert_TaskStatus = GetId();

    /// <summary>
    /// LeadDetails_ConvertedContact gives "AutomationId_LeadDetails_ConvertedContact". Its
    /// neighbours differ only after "Converted".
    /// </summary>
    public static readonly string LeadDetails_Address = GetId();
    public static readonly string LeadDetails_AssignedTo = GetId();
    public static readonly string LeadDetails_ConvertedContact = GetId();
    public static readonly string LeadDetails_ConvertedOrganisation = GetId();
    public static readonly string LeadDetails_ConvertedOpportunity = GetId();
    public static readonly string LeadDetails_Email = GetId();
    public static readonly string LeadDetails_Fax = GetId();
    public static readonly string LeadDetails_Industry = GetId();
    public static readonly string LeadDetails_MobilePhone = GetId();
    public static readonly string LeadDetails_NumberOfEmployees = GetId();
    public static readonly string LeadDetails_Phone = GetId();
    public static readonly string LeadDetails_Rating = GetId();
    public static readonly string LeadDetails_Source = GetId();
    public static readonly string LeadDetails_Status = GetId();
    public static readonly string LeadDetails_Title = GetId();
    public static readonly string LeadDetails_Website = GetId();

    public static readonly string LeadStatusInputElement_Icon = GetId();
    public static readonly string LeadStatusInputElement_Title = GetId();
    public static readonly string LeadStatusInputElement_Value = GetId();

    /// <summary>
    /// LinkEdit_Relationship is a prefix of LinkEdit_RelationshipDirection.
    /// </summary>
    public static readonly string LinkEdit_LinkedEntityName = GetId();
    public static readonly string LinkEdit_Role = GetId();
    public static readonly string LinkEdit_Details = GetId();
    public static readonly string LinkEdit_Relationship = GetId();
    public static readonly string LinkEdit_RelationshipDirection = GetId();

    public static readonly string LinkedOrNewEntitySelectorElement_Title = GetId();
    public static readonly string LinkedOrNewEntitySelectorElement_Value = GetId();

    /// <summary>
    /// ListCell is a prefix of ListCell_LoadAll. List_ListModeButton and List_SearchButton share
    /// "AutomationId_List_", which ListCell does not.
    /// </summary>
    public static readonly string List_ListModeButton = GetId();
    public static readonly string List_SearchButton = GetId();
    public static readonly string ListCell = GetId();
    public static readonly string ListCell_LoadAll = GetId();
    public static readonly string ListSelector_None = GetId();
    public static readonly string ListSelector_New = GetId();
    public static readonly string ListViewPlaceholder = GetId();

    /// <summary>
    /// Holds "AutomationId_LoginWebView".
    /// </summary>
    public static readonly string LoginWebView = GetId();

    /// <summary>
    /// Holds "AutomationId_MainAddNewButton", which does not start with "AutomationId_MainMenu_".
    /// </summary>
    public static readonly string MainAddNewButton = GetId();

    /// <summary>
    /// These fixed values occupy the same stem as the MainMenu builder. MainMenu_Projects holds
    /// "AutomationId_MainMenu_Projects", the same string MainMenu("Projects") returns.
    /// </summary>
    public static readonly string MainMenu_Search = GetId();
    public static readonly string MainMenu_Dashboard = GetId();
    public static readonly string MainMenu_Tasks = GetId();
    public static readonly string MainMenu_Contacts = GetId();
    public static readonly string MainMenu_Organisations = GetId();
    public static readonly string MainMenu_Leads = GetId();
    public static readonly string MainMenu_Opportunities = GetId();
    public static readonly string MainMenu_Projects = GetId();
    public static readonly string MainMenu_Emails = GetId();
    public static readonly string MainMenu_Calendar = GetId();
    public static readonly string MainMenu_CustomObject = GetId();
    public static readonly string MainMenu_User = GetId();

    public static readonly string MergeDocument_Template = GetId();

    /// <summary>
    /// NameInput_Prefix is an ordinary field name. Its value is "AutomationId_NameInput_Prefix",
    /// and it has no link to the Prefix constant.
    /// </summary>
    public static readonly string NameInput_Prefix = GetId();
    public static readonly string NameInput_First = GetId();
    public static readonly string NameInput_Last = GetId();

    /// <summary>
    /// NavigationBar_Done yields "AutomationId_NavigationBar_Done", which is distinct from the
    /// NavigationDrawer values.
    /// </summary>
    public static readonly string NavigationBar_Cancel = GetId();
    public static readonly string NavigationBar_Done = GetId();

    /// <summary>
    /// NavigationDrawer_AppPicker is a prefix of NavigationDrawer_AppPicker_List, which in turn is
    /// a prefix of NavigationDrawer_AppPicker_ListItem.
    /// </summary>
    public static readonly string NavigationDrawer_AppPicker = GetId();
    public static readonly string NavigationDrawer_AppPicker_List = GetId();
    public static readonly string NavigationDrawer_AppPicker_ListItem = GetId();
    public static readonly string NavigationDrawer_Close = GetId();
    public static readonly string NavigationDrawer_Feedback = GetId();
    public static readonly string NavigationDrawer_List = GetId();
    public static readonly string NavigationDrawer_Open = GetId();
    public static readonly string NavigationDrawer_ProgressIndicator = GetId();
    public static readonly string NavigationDrawer_Search = GetId();
    public static readonly string NavigationDrawer_Settings = GetId();
    public static readonly string NavigationDrawer_User = GetId();

    /// <summary>
    /// NavigationElement_NotificationsIcon yields
    /// "AutomationId_NavigationElement_NotificationsIcon".
    /// </summary>
    public static readonly string NavigationElement_Title = GetId();
    public static readonly string NavigationElement_AddButton = GetId();
    public static readonly string NavigationElement_NotificationsIcon = GetId();

    /// <summary>
    /// NoteDetails_Title gives "AutomationId_NoteDetails_Title".
    /// </summary>
    public static readonly string NoteDetails_Author = GetId();
    public static readonly string NoteDetails_Body = GetId();
    public static readonly string NoteDetails_Date = GetId();
    public static readonly string NoteDetails_LinkedFrom = GetId();
    public static readonly string NoteDetails_Title = GetId();

    /// <summary>
    /// Holds "AutomationId_Notifications_MarkAllRead".
    /// </summary>
    public static readonly string Notifications_MarkAllRead = GetId();

    public static readonly string OopsMessageLabel = GetId();

    /// <summary>
    /// OpportunityConvert_StateReason is "AutomationId_OpportunityConvert_StateReason", separate
    /// from the EditOpportunity_StateReason string.
    /// </summary>
    public static readonly string OpportunityConvert_ProjectName = GetId();
    public static readonly string OpportunityConvert_StateReason = GetId();
    public static readonly string OpportunityConvert_CopyItems = GetId();

    /// <summary>
    /// OpportunityDetails_Pipeline is a prefix of OpportunityDetails_PipelineStage, and
    /// OpportunityDetails_State is a prefix of OpportunityDetails_StateReason.
    /// </summary>
    public static readonly string OpportunityDetails_ActualCloseDate = GetId();
    public static readonly string OpportunityDetails_Category = GetId();
    public static readonly string OpportunityDetails_ForecastCloseDate = GetId();
    public static readonly string OpportunityDetails_Name = GetId();
    public static readonly string OpportunityDetails_Probability = GetId();
    public static readonly string OpportunityDetails_Pipeline = GetId();
    public static readonly string OpportunityDetails_PipelineStage = GetId();
    public static readonly string OpportunityDetails_State = GetId();
    public static readonly string OpportunityDetails_StateReason = GetId();
    public static readonly string OpportunityDetails_Value = GetId();

    public static readonly string OptionInputElement_Title = GetId();
    public static readonly string OptionInputElement_Value = GetId();

    /// <summary>
    /// OrganisationDetails_Address_Billing yields
    /// "AutomationId_OrganisationDetails_Address_Billing", matching the shape of the
    /// EditOrganisation address values.
    /// </summary>
    public static readonly string OrganisationDetails_Address_Billing = GetId();
    public static readonly string OrganisationDetails_Address_Shipping = GetId();
    public static readonly string OrganisationDetails_EmailDomain = GetId();
    public static readonly string OrganisationDetails_Name = GetId();
    public static readonly string OrganisationDetails_Phone_Main = GetId();
    public static readonly string OrganisationDetails_Phone_Fax = GetId();
    public static readonly string OrganisationDetails_Website = GetId();

    /// <summary>
    /// Holds "AutomationId_OverflowButton".
    /// </summary>
    public static readonly string OverflowButton = GetId();

    /// <summary>
    /// PendingFileAttachmentElement_Message is "AutomationId_PendingFileAttachmentElement_Message".
    /// </summary>
    public static readonly string PendingFileAttachmentElement_Title = GetId();
    public static readonly string PendingFileAttachmentElement_Message = GetId();

    public static readonly string PermissionsInputElement_Value = GetId();

    /// <summary>
    /// Popup_MenuOption_Icon gives "AutomationId_Popup_MenuOption_Icon".
    /// </summary>
    public static readonly string Popup_MenuOption_Icon = GetId();
    public static readonly string Popup_MenuOption_Title = GetId();

    public static readonly string ProjectCell_Name = GetId();

    /// <summary>
    /// ProjectDetails_Pipeline is a prefix of ProjectDetails_PipelineStage, as with the opportunity
    /// pair above.
    /// </summary>
    public static readonly string ProjectDetails_Category = GetId();
    public static readonly string ProjectDetails_Name = GetId();
    public static readonly string ProjectDetails_Pipeline = GetId();
    public static readonly string ProjectDetails_PipelineStage = GetId();
    public static readonly string ProjectDetails_Status = GetId();

    /// <summary>
    /// RangeInputElement_Slider is a prefix of RangeInputElement_SliderValue.
    /// </summary>
    public static readonly string RangeInputElement_Title = GetId();
    public static readonly string RangeInputElement_Value = GetId();
    public static readonly string RangeInputElement_Slider = GetId();
    public static readonly string RangeInputElement_SliderValue = GetId();
    public static readonly string RangeInputElement_CancelButton = GetId();
    public static readonly string RangeInputElement_DoneButton = GetId();

    public static readonly string RecentActivityItem_Title = GetId();

    /// <summary>
    /// Refer_CopyToClipboard yields "AutomationId_Refer_CopyToClipboard".
    /// </summary>
    public static readonly string Refer_ViaText = GetId();
    public static readonly string Refer_ViaEmail = GetId();
    public static readonly string Refer_ViaOther = GetId();
    public static readonly string Refer_CopyToClipboard = GetId();

    /// <summary>
    /// Related_Item holds "AutomationId_Related_Item", the same string RelatedField("Item") builds.
    /// </summary>
    public static readonly string Related_Item = GetId();

    /// <summary>
    /// RelatedAdd_Note is a prefix of RelatedAdd_NoteWithRecording. These names have no underscore
    /// after "Related", so RelatedField cannot produce them.
    /// </summary>
    public static readonly string RelatedAdd_ActivitySet = GetId();
    public static readonly string RelatedAdd_AudioRecording = GetId();
    public static readonly string RelatedAdd_Comment = GetId();
    public static readonly string RelatedAdd_Contact = GetId();
    public static readonly string RelatedAdd_Event = GetId();
    public static readonly string RelatedAdd_FileAttachment = GetId();
    public static readonly string RelatedAdd_Lead = GetId();
    public static readonly string RelatedAdd_LookupRelationship = GetId();
    public static readonly string RelatedAdd_Note = GetId();
    public static readonly string RelatedAdd_NoteWithRecording = GetId();
    public static readonly string RelatedAdd_Opportunity = GetId();
    public static readonly string RelatedAdd_Organisation = GetId();
    public static readonly string RelatedAdd_Project = GetId();
    public static readonly string RelatedAdd_Task = GetId();
    /// <summary>
    /// RelatedTab_NoItemsMessage and RelatedTab_NoItemsLink share the stem
    /// "AutomationId_RelatedTab_NoItems".
    /// </summary>
    public static readonly string RelatedTab_NoItemsMessage = GetId();
    public static readonly string RelatedTab_NoItemsLink = GetId();

    /// <summary>
    /// RichTextInput_Undo yields "AutomationId_RichTextInput_Undo". Because ordering has no effect,
    /// the unsorted tail of this block still gives each field its own value.
    /// </summary>
    public static readonly string RichTextInput_Bold = GetId();
    public static readonly string RichTextInput_ClearFormatting = GetId();
    public static readonly string RichTextInput_Done = GetId();
    public static readonly string RichTextInput_FontSize = GetId();
    public static readonly string RichTextInput_InsertTable = GetId();
    public static readonly string RichTextInput_InsertImage = GetId();
    public static readonly string RichTextInput_Italic = GetId();
    public static readonly string RichTextInput_Hyperlink = GetId();
    public static readonly string RichTextInput_Macro = GetId();
    public static readonly string RichTextInput_MergeField = GetId();
    public static readonly string RichTextInput_OrderedList = GetId();
    public static readonly string RichTextInput_Outdent = GetId();
    public static readonly string RichTextInput_Redo = GetId();
    public static readonly string RichTextInput_Strikethrough = GetId();
    public static readonly string RichTextInput_Submit = GetId();
    public static readonly string RichTextInput_Subscript = GetId();
    public static readonly string RichTextInput_Superscript = GetId();
    public static readonly string RichTextInput_Underline = GetId();
    public static readonly string RichTextInput_Undo = GetId();
    public static readonly string RichTextInput_UploadFile = GetId();
    public static readonly string RichTextInput_UnorderedList = GetId();
    public static readonly string RichTextInput_Indent = GetId();

    /// <summary>
    /// Holds "AutomationId_ScrollView". SearchView and SearchResultsList are likewise plain
    /// prefix-plus-name values.
    /// </summary>
    public static readonly string ScrollView = GetId();
    public static readonly string SearchView = GetId();
    public static readonly string SearchResultsList = GetId();
    /// <summary>
    /// SegmentedElement_More is "AutomationId_SegmentedElement_More".
    /// </summary>
    public static readonly string SegmentedElement_Item = GetId();
    public static readonly string SegmentedElement_More = GetId();

    /// <summary>
    /// SendEmail_StageIndicator is a prefix of SendEmail_StageIndicatorItem.
    /// </summary>
    public static readonly string SendEmail_StageIndicator = GetId();
    public static readonly string SendEmail_StageIndicatorItem = GetId();
    public static readonly string SendEmail_WizardBackButton = GetId();
    public static readonly string SendEmail_WizardNextButton = GetId();

    /// <summary>
    /// SendEmail_ComposeCcBccButton yields "AutomationId_SendEmail_ComposeCcBccButton". It shares
    /// "SendEmail_ComposeCc" with SendEmail_ComposeCcField.
    /// </summary>
    public static readonly string SendEmail_ComposeCcBccButton = GetId();
    public static readonly string SendEmail_ComposeCcBccWrapper = GetId();
    public static readonly string SendEmail_ComposeFromField = GetId();
    public static readonly string SendEmail_ComposeToField = GetId();
    public static readonly string SendEmail_ComposeCcField = GetId();
    public static readonly string SendEmail_ComposeBccField = GetId();
    public static readonly string SendEmail_ComposeTemplateTypeField = GetId();
    public static readonly string SendEmail_ComposeTemplateField = GetId();
    public static readonly string SendEmail_ComposeSubjectField = GetId();
    public static readonly string SendEmail_ComposeEmailBodyField = GetId();
    public static readonly string SendEmail_FileAttachmentLabel = GetId();
    public static readonly string SendEmail_PreviewFromLabel = GetId();
    public static readonly string SendEmail_PreviewToLabel = GetId();
    public static readonly string SendEmail_PreviewSubjectField = GetId();
    public static readonly string SendEmail_PreviewEmailBodyField = GetId();
    public static readonly string SendEmail_ScheduleTypeField = GetId();
    public static readonly string SendEmail_ScheduleDateField = GetId();

    /// <summary>
    /// Settings_AutoFollow is a prefix of every Settings_AutoFollow_ value below it.
    /// </summary>
    public static readonly string Settings_AutoFollow = GetId();
    public static readonly string Settings_AutoFollow_RecordsICreate = GetId();
    public static readonly string Settings_AutoFollow_RecordsIUpdate = GetId();
    public static readonly string Settings_AutoFollow_RecordsICommentOn = GetId();
    public static readonly string Settings_AutoFollow_AssignedTasks = GetId();
    public static readonly string Settings_AutoFollow_AssignedLeads = GetId();
    public static readonly string Settings_AutoFollow_AssignedProjects = GetId();
    public static readonly string Settings_AutoFollow_AssignedOpportunities = GetId();
    public static readonly string Settings_AutoFollow_ReassignedTasks = GetId();
    public static readonly string Settings_AutoFollow_ReassignedLeads = GetId();
    public static readonly string Settings_AutoFollow_ReassignedProjects = GetId();
    public static readonly string Settings_AutoFollow_ReassignedOpportunities = GetId();

    /// <summary>
    /// Settings_Logging is a prefix of Settings_Logging_Calls_AsCompletedTasks.
    /// </summary>
    public static readonly string Settings_Logging = GetId();
    public static readonly string Settings_Logging_Calls_AsCompletedTasks = GetId();

    /// <summary>
    /// Holds "AutomationId_Settings_LogOut".
    /// </summary>
    public static readonly string Settings_LogOut = GetId();

    public static readonly string Settings_Mailbox = GetId();

    /// <summary>
    /// Settings_Notifications_Configure yields "AutomationId_Settings_Notifications_Configure".
    /// </summary>
    public static readonly string Settings_Notifications_TaskReminders = GetId();
    public static readonly string Settings_Notifications_TaskAssignment = GetId();
    public static readonly string Settings_Notifications_LeadAssignment = GetId();
    public static readonly string Settings_Notifications_ProjectAssignment = GetId();
    public static readonly string Settings_Notifications_OpportunityAssignment = GetId();
    public static readonly string Settings_Notifications_LinkAdded = GetId();
    public static readonly string Settings_Notifications_RecordUpdated = GetId();
    public static readonly string Settings_Notifications_ItemAddedToQueue = GetId();
    public static readonly string Settings_Notifications_Vibrate = GetId();
    public static readonly string Settings_Notifications_Sound = GetId();
    public static readonly string Settings_Notifications_Configure = GetId();
    public static readonly string Settings_Notifications_NotifyMeWhen = GetId();
    public static readonly string Settings_Notifications_Enable = GetId();

    /// <summary>
    /// Settings_DownloadReferenceDataNow is "AutomationId_Settings_DownloadReferenceDataNow".
    /// </summary>
    public static readonly string Settings_DownloadReferenceDataNow = GetId();
    public static readonly string Settings_UserInfo = GetId();

    public static readonly string Settings_ReferFriend = GetId();

    /// <summary>
    /// Signin_LoginButton yields "AutomationId_Signin_LoginButton". The lowercase "in" in "Signin"
    /// is kept exactly as written.
    /// </summary>
    public static readonly string Signin_Email = GetId();
    public static readonly string Signin_Password = GetId();
    public static readonly string Signin_ErrorText = GetId();
    public static readonly string Signin_LoginButton = GetId();
    public static readonly string Signin_LoginApple = GetId();
    public static readonly string Signin_LoginGoogleApps = GetId();
    public static readonly string Signin_LoginOffice365 = GetId();
    public static readonly string Signin_ForgotPassword = GetId();
    public static readonly string Signin_MoreOptions = GetId();
    public static readonly string Signin_ApiKey = GetId();
    public static readonly string Signin_Environment = GetId();

    /// <summary>
    /// SortSettingsElement_Field gives "AutomationId_SortSettingsElement_Field".
    /// </summary>
    public static readonly string SortSettingsElement_Title = GetId();
    public static readonly string SortSettingsElement_Field = GetId();
    public static readonly string SortSettingsElement_Icon = GetId();

    /// <summary>
    /// Holds "AutomationId_StatusBottomBar".
    /// </summary>
    public static readonly string StatusBottomBar = GetId();

    public static readonly string SynchronousActivityIndicator = GetId();

    /// <summary>
    /// Holds "AutomationId_TaggedWithElement_Edit", which is distinct from Filter_TaggedWith.
    /// </summary>
    public static readonly string TaggedWithElement_Edit = GetId();

    /// <summary>
    /// TaskCell_MarkComplete sits between TagsEdit fields, but its value is still
    /// "AutomationId_TaskCell_MarkComplete", because placement never affects a value.
    /// </summary>
    public static readonly string TagsEdit_Input = GetId();
    public static readonly string TaskCell_MarkComplete = GetId();
    public static readonly string TagsEdit_More = GetId();
    public static readonly string TagsEdit_Tag = GetId();

    /// <summary>
    /// TakePhoto_PictureList_Rotate yields "AutomationId_TakePhoto_PictureList_Rotate".
    /// </summary>
    public static readonly string TakePhoto_CloseButton = GetId();
    public static readonly string TakePhoto_PictureList_Add = GetId();
    public static readonly string TakePhoto_PictureList_Preview = GetId();
    public static readonly string TakePhoto_PictureList_Remove = GetId();
    public static readonly string TakePhoto_PictureList_Rotate = GetId();

    public static readonly string TaskCell_Title = GetId();

    /// <summary>
    /// TaskDetails_DueDate is "AutomationId_TaskDetails_DueDate". TaskDetails_Stage and
    /// TaskDetails_Status differ after "St".
    /// </summary>
    public static readonly string TaskDetails_Category = GetId();
    public static readonly string TaskDetails_CompletedDate = GetId();
    public static readonly string TaskDetails_DueDate = GetId();
    public static readonly string TaskDetails_Email = GetId();
    public static readonly string TaskDetails_LastUpdated = GetId();
    public static readonly string TaskDetails_Milestone = GetId();
    public static readonly string TaskDetails_Opportunity = GetId();
    public static readonly string TaskDetails_Priority = GetId();
    public static readonly string TaskDetails_Progress = GetId();
    public static readonly string TaskDetails_Project = GetId();
    /// <summary>
    /// The value copies the field name exactly: "AutomationId_TaskDetails_Reccurence".
    /// </summary>
    public static readonly string TaskDetails_Reccurence = GetId();
    public static readonly string TaskDetails_ReminderDate = GetId();
    public static readonly string TaskDetails_Stage = GetId();
    public static readonly string TaskDetails_StartDate = GetId();
    public static readonly string TaskDetails_Status = GetId();
    public static readonly string TaskDetails_Title = GetId();

    /// <summary>
    /// TaskElement_Value yields "AutomationId_TaskElement_Value".
    /// </summary>
    public static readonly string TaskElement_Title = GetId();
    public static readonly string TaskElement_Value = GetId();

    /// <summary>
    /// TaskTitleCard_LoadCompleted gives "AutomationId_TaskTitleCard_LoadCompleted".
    /// </summary>
    public static readonly string TaskTitleCard_LoadOpen = GetId();
    public static readonly string TaskTitleCard_LoadCompleted = GetId();

    /// <summary>
    /// TextAreaInputElement_Value is a different string from TextInputElement_Value below.
    /// </summary>
    public static readonly string TextAreaInputElement_Title = GetId();
    public static readonly string TextAreaInputElement_Value = GetId();

    /// <summary>
    /// TextElement_Placeholder yields "AutomationId_TextElement_Placeholder". TextGroupElement_Item
    /// does not share the TextElement_ stem.
    /// </summary>
    public static readonly string TextElement_Placeholder = GetId();
    public static readonly string TextElement_Title = GetId();
    public static readonly string TextElement_Value = GetId();
    public static readonly string TextGroupElement_Item = GetId();

    public static readonly string TextInputElement_Title = GetId();
    public static readonly string TextInputElement_Value = GetId();

    /// <summary>
    /// TicketDetail_Comment is a prefix of TicketDetail_CommentBody.
    /// </summary>
    public static readonly string TicketDetail_Comment = GetId();
    public static readonly string TicketDetail_CommentBody = GetId();
    public static readonly string TicketDetail_CollapsedMoreComments = GetId();
    public static readonly string TicketDetail_Csat = GetId();
    public static readonly string TicketDetail_DownloadMoreComments = GetId();

    /// <summary>
    /// TitleCard_LoadAll yields "AutomationId_TitleCard_LoadAll", which is separate from
    /// ListCell_LoadAll.
    /// </summary>
    public static readonly string TitleCard_Attachments = GetId();
    public static readonly string TitleCard_Comments = GetId();
    public static readonly string TitleCard_Contacts = GetId();
    public static readonly string TitleCard_CustomObjects = GetId();
    public static readonly string TitleCard_Emails = GetId();
    public static readonly string TitleCard_Events = GetId();
    public static readonly string TitleCard_Leads = GetId();
    public static readonly string TitleCard_LoadAll = GetId();
    public static readonly string TitleCard_Notes = GetId();
    public static readonly string TitleCard_Opportunities = GetId();
    public static readonly string TitleCard_Organisations = GetId();
    public static readonly string TitleCard_PastActivity = GetId();
    public static readonly string TitleCard_Projects = GetId();
    public static readonly string TitleCard_Tasks = GetId();
    public static readonly string TitleCard_UpcomingActivities = GetId();

    /// <summary>
    /// TitleCardItem is a prefix of every TitleCardItem_ value. TitleCardPendingFileItem is not,
    /// because it breaks off after "TitleCard".
    /// </summary>
    public static readonly string TitleCardItem = GetId();
    public static readonly string TitleCardPendingFileItem = GetId();
    public static readonly string TitleCardItem_AttachmentIcon = GetId();
    public static readonly string TitleCardItem_Description = GetId();
    public static readonly string TitleCardItem_LeftIcon = GetId();
    public static readonly string TitleCardItem_MoreButton = GetId();
    public static readonly string TitleCardItem_ProgressBar = GetId();
    public static readonly string TitleCardItem_TopCaption = GetId();
    public static readonly string TitleCardItem_RightIcon = GetId();
    public static readonly string TitleCardItem_Subtitle = GetId();
    public static readonly string TitleCardItem_Title = GetId();

    /// <summary>
    /// Holds "AutomationId_TitleElement_Button".
    /// </summary>
    public static readonly string TitleElement_Button = GetId();

    /// <summary>
    /// ToggleStateElement is a prefix of ToggleStateElement_Title and ToggleStateElement_Arrow.
    /// </summary>
    public static readonly string ToggleStateElement = GetId();
    public static readonly string ToggleStateElement_Title = GetId();
    public static readonly string ToggleStateElement_Arrow = GetId();

    /// <summary>
    /// TypeFilter_Any yields "AutomationId_TypeFilter_Any". It does not share the stem of
    /// Dashboard_RecentActivity_TypeFilter.
    /// </summary>
    public static readonly string TypeFilter_Any = GetId();
    public static readonly string TypeFilter_Comment = GetId();
    public static readonly string TypeFilter_Contact = GetId();
    public static readonly string TypeFilter_Email = GetId();
    public static readonly string TypeFilter_Event = GetId();
    public static readonly string TypeFilter_Entity = GetId();
    public static readonly string TypeFilter_FileAttachment = GetId();
    public static readonly string TypeFilter_Opportunity = GetId();
    public static readonly string TypeFilter_Organisation = GetId();
    public static readonly string TypeFilter_Lead = GetId();
    public static readonly string TypeFilter_Note = GetId();
    public static readonly string TypeFilter_Project = GetId();
    public static readonly string TypeFilter_Task = GetId();

    /// <summary>
    /// UserNavigationElement_Help gives "AutomationId_UserNavigationElement_Help".
    /// </summary>
    public static readonly string UserNavigationElement_Help = GetId();
    public static readonly string UserNavigationElement_Settings = GetId();
    public static readonly string UserNavigationElement_Title = GetId();

    /// <summary>
    /// VisibleTo_Individuals yields "AutomationId_VisibleTo_Individuals", which is distinct from
    /// EditDetails_VisibleTo.
    /// </summary>
    public static readonly string VisibleTo_Everyone = GetId();
    public static readonly string VisibleTo_Owner = GetId();
    public static readonly string VisibleTo_Team = GetId();
    public static readonly string VisibleTo_Individuals = GetId();

    /// <summary>
    /// Holds "AutomationId_WelcomeScreen_LoginButton", which is separate from Signin_LoginButton.
    /// </summary>
    public static readonly string WelcomeScreen_LoginButton = GetId();

    /// <summary>
    /// WhatsNew_EnableNotifications is "AutomationId_WhatsNew_EnableNotifications". Like every
    /// field in this region, it stays fixed for the life of the process once type initialization
    /// has run.
    /// </summary>
    public static readonly string WhatsNew_EnableNotifications = GetId();
    public static readonly string WhatsNew_LearnMore = GetId();
    #endregion
  }
}
