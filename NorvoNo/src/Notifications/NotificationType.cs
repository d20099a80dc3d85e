/*
 * Lists the notification kinds the app tells apart. Each member's number is implicit, counted up
 * from Undefined = 0 in declaration order.
 */
namespace NorvoNo.Notifications
{
    /// <summary>
    /// The kinds of notification the server sends in Notification.TYPE, parsed by name ignoring
    /// case; Undefined stands for an empty or unknown type.
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// Zero, so an unset field of this type reads as Undefined. Inserting a member anywhere but
        /// the end renumbers every member after it, which matters wherever the number rather than
        /// the name is kept.
        /// </summary>
        Undefined = 0,
        Reminder,
        TaskReminder,
        Message,
        TaskAssigned,
        LeadAssigned,
        ProjectAssigned,
        OpportunityAssigned,
        AssignedToTask,
        AssignedToLead,
        AssignedToProject,
        AssignedToOpportunity,
        RecordUpdated,
        RecordUpdatedOnQueue,
        ContactUpdated,
        ContactUpdatedOnQueue,
        OpportunityUpdated,
        OpportunityUpdatedOnQueue,
        ProjectUpdated,
        ProjectUpdatedOnQueue,
        LeadUpdated,
        LeadUpdatedOnQueue,
        OrganisationUpdated,
        OrganisationUpdatedOnQueue,
        TaskUpdated,
        MentionedInRecordComment,
        RecordCommentMention,
        LinkAdded,
        AddedToContact,
        AddedToOpportunity,
        AddedToProcessItem,
        AddedToProject,
        AddedToBook,
        AddedToWorkflow,
        AddedToDecisionSummary,
        AddedToQueue,
        UpdatedInQueue,
        NotificationsBatchNotification,
        /// <summary>
        /// These upper-case names are separate members: even ignoring case, RECORD_UPDATED differs
        /// from RecordUpdated by its underscore.
        /// </summary>
        RECORD_UPDATED,
        RECORD_TAGGED,
        RECORD_TAG_REMOVED,
        LEAD_CONVERTED,
        PROJECT_STATUS_CHANGED
    }
}
