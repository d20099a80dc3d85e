/*
 * Names 72 screen kinds in a plain enum with no explicit values, so each member is one higher than
 * the member before it, running from 0 to 71.
 */
namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Common types of all screens
    /// </summary>
    public enum ScreenType
    {
        /// <summary>
        /// As the first member, NotAvailable is 0, which is also what default(ScreenType) and an
        /// unassigned ScreenType field hold, so an unset value reads as this member.
        /// </summary>
        NotAvailable,
        ContactsScreen,
        ContactDetailsScreen,
        ContactEditScreen,
        ContactLinkEditScreen,
        ContactPickerScreen,
        LeadPickerScreen,
        LeadsScreen,
        LeadDetailsScreen,
        LeadEditScreen,
        OrganisationsScreen,
        OrganisationDetailsScreen,
        OrganisationEditScreen,
        OrganisationLinkEditScreen,
        OrganisationPickerScreen,
        EmailsScreen,
        EmailDetailsScreen,
        EmailEditScreen,
        NotesScreen,
        NoteDetailsScreen,
        NoteEditScreen,
        TasksScreen,
        TaskDetailsScreen,
        TaskEditScreen,
        LinkEditScreen,
        OpportunitiesScreen,
        OpportunityDetailsScreen,
        OpportunityEditScreen,
        OpportunityPickerScreen,
        ProjectsScreen,
        ProjectDetailsScreen,
        ProjectEditScreen,
        ProjectPickerScreen,
        CommentsScreen,
        CommentDetailsScreen,
        CommentEditScreen,
        FilesScreen,
        FileAttachmentDetailsScreen,
        LoginScreen,
        TakePhotoScreen,
        TakeAvatarPhotoScreen,
        PickImageScreen,
        PickAvatarImageScreen,
        TitleCardLoadMoreScreen,
        EventDetailsScreen,
        EventEditScreen,
        EventDetailsExternalScreen,
        EventsScreen,
        CalendarScreen,
        HistoryScreen,
        LeadConversion,
        OpportunityConversion,
        SettingsScreen,
        HackPanelScreen,
        GlobalSearch,
        ActivitySetConfigureScreen,
        ActivitySetApplyScreen,
        FeedbackScreen,
        Notifications,
        ImportContacts,
        Dashboards,
        DashboardCardScreen,
        RecentActivity,
        EntitiesScreen,
        EntityDetailsScreen,
        EntityEditScreen,
        PricebookApplyScreen,
        LoadAllGroupedItemsScreen,
        SendEmailScreen,
        MilestoneEditScreen,
        MergeDocument,
        /// <summary>
        /// SystemAuditLogDetail is the last member, with value 71. Adding a member after it keeps
        /// every existing value; inserting one earlier shifts each later value up by one, which
        /// matters wherever these values are stored or compared as integers.
        /// </summary>
        SystemAuditLogDetail

    }
}
