/*
 * Builds push notifications for record edits, tag additions and removals, lead conversions and
 * status changes. The base class's Schedule loop calls CreatePushNotification for each unread
 * notification. That method reads the subject record's text and the update payload, then chooses a
 * title resource and a styled text for each type, fetching the tag payload, stage name or status
 * as needed. Any missing piece returns null, which the loop skips. Status lookup reads a field of
 * the subject record and maps it through a resource dictionary, while lead statuses are localized
 * and combined with their status type.
 */
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using System;
using System.Collections.Generic;

namespace NorvoNo.Notifications.Schedulers
{
    internal class UpdateNotificationScheduler : UpdateNotificationSchedulerBase
    {
        public UpdateNotificationScheduler()
        {
            // These five types are also the cases of the switch in CreatePushNotification; a type
            // listed here without a case there would build a notification with a null styled text.
            SupportedTypes = new[]
            {
                NotificationType.RECORD_UPDATED, NotificationType.RECORD_TAGGED, NotificationType.RECORD_TAG_REMOVED,
                NotificationType.LEAD_CONVERTED, NotificationType.PROJECT_STATUS_CHANGED
            };
        }

        protected override PushNotification CreatePushNotification(Notification notification)
        {
            // Edit and tag alerts pass false to GetSubjectRecordText, as their text starts with the
            // record type; lead conversions and status changes pass true.
            var isUpdated = notification.NotificationType == NotificationType.RECORD_UPDATED || notification.NotificationType == NotificationType.RECORD_TAGGED || notification.NotificationType == NotificationType.RECORD_TAG_REMOVED;
            var subjectText = GetSubjectRecordText(notification, !isUpdated);
            // A null result is skipped by the base Schedule loop, so nothing is registered for
            // this notification.
            if (subjectText == null)
                return null;

            // A default title, which each of the five switch cases replaces.
            var titleResource = ResourceName.NOTIFICATION_UpdateNotificationTitle;
            // The update payload is required for every type, even though the tag cases take the
            // acting user from their own tag payload.
            var updatePayload = GetNotificationPayload<UpdateNotificationPayload>(notification);
            if (updatePayload == null)
                return null;

            StyledText styledText = null;
            switch (notification.NotificationType)
            {
                case NotificationType.RECORD_UPDATED:
                    titleResource = ResourceName.NOTIFICATION_RecordUpdatedTitle;
                    styledText = ResourceName.NOTIFICATION_UpdatePushTitle.FormatStyled(subjectText.Type, subjectText.Name, GetUserName(updatePayload.USER_ID));
                    break;
                case NotificationType.RECORD_TAGGED:
                case NotificationType.RECORD_TAG_REMOVED:
                    var tagPayload = GetNotificationPayload<TaggedNotificationPayload>(notification);
                    if (tagPayload == null)
                        return null;

                    titleResource = ResourceName.NOTIFICATION_RecordUpdatedTitle;
                    // The arguments are record type, record name, the tag name styled as an entity
                    // name, and the acting user.
                    styledText = (notification.NotificationType == NotificationType.RECORD_TAGGED ? ResourceName.NOTIFICATION_TagAddedPushTitle : ResourceName.NOTIFICATION_TagRemovedPushTitle)
                        .FormatStyled(subjectText.Type, subjectText.Name, tagPayload.TAG_NAME.ToStyled(TextStyle.NotificationEntityName), GetUserName(tagPayload.USER_ID));

                    break;
                case NotificationType.LEAD_CONVERTED:
                    // The stage comes from the subject record's STAGE_NAME field, and a missing
                    // stage drops the notification.
                    var subjectStage = GetSubjectStageName(notification);
                    if (subjectStage == null)
                        return null;

                    titleResource = ResourceName.NOTIFICATION_TaskModuleTitle;
                    styledText = ResourceName.NOTIFICATION_UpdatedSubjectStatusPushTitle
                        .FormatStyled(ResourceName.NOTIFICATION_LeadConverterdPrefix.ToLocalized().ToStyled(TextStyle.None), subjectText.Type, subjectText.Name,
                        subjectStage.ToStyled(TextStyle.None), GetUserName(updatePayload.USER_ID));
                    break;
                case NotificationType.PROJECT_STATUS_CHANGED:
                    string status, fieldName;
                    if (!GetSubjectStatus(notification, out status, out fieldName))
                        return null;

                    // Opportunities get the project status title, and every other subject,
                    // including projects, gets the task-completed title.
                    titleResource = notification.SubjectType == ObjectType.Opportunity ? ResourceName.NOTIFICATION_ProjectStatusTitle : ResourceName.NOTIFICATION_TaskCompletedTitle;
                    styledText = ResourceName.NOTIFICATION_UpdatedSubjectStatusPushTitle
                        .FormatStyled(fieldName.ToStyled(TextStyle.None), subjectText.Type, subjectText.Name, status.ToStyled(TextStyle.None), GetUserName(updatePayload.USER_ID));
                    break;
            }

            // The title is localized and adjusted per platform, the deep link opens the subject
            // record, and the icon follows the subject type.
            return new PushNotification
            {
                Title = GetPlatformSpecificTitle(titleResource.ToLocalized()),
                StyledText = styledText,
                DeepLink = GetSubjectDeepLink(notification),
                Icon = new FullObjectType(notification.SubjectType)
            };
        }

        protected override bool IsPushEnabled(NotificationType type, PushNotificationEnabledFlags flags)
        {
            // One RECORD_UPDATED flag governs push for every supported type, and the type argument
            // is not consulted.
            return flags.RECORD_UPDATED;
        }

        /// <summary>
        /// Returns null when the record, its fields or the STAGE_NAME value is missing; SUBJECT_ID
        /// must have a value, since reading Value on an empty nullable throws.
        /// </summary>
        private string GetSubjectStageName(BL.Notification notification)
        {
            var record = GetRecord(new FullObjectType(notification.SUBJECT_TYPE), notification.SUBJECT_ID.Value);
            return record?.ENTITY_FIELDS?.GetFieldStringValue("STAGE_NAME");
        }

        /// <summary>
        /// Returns true with status set when the subject's status resolves. fieldName starts as the
        /// localized "Status" label and becomes "Reason" for opportunities.
        /// </summary>
        private bool GetSubjectStatus(BL.Notification notification, out string status, out string fieldName)
        {
            status = null;
            fieldName = ResourceName.NOTIFICATION_Status.ToLocalized();
            if (notification.SubjectType == ObjectType.Lead)
            {
                var subject = GetRecord(new FullObjectType(notification.SubjectType), notification.SUBJECT_ID.Value);
                if (subject == null)
                    return false;

                var leadStatus = subject?.ENTITY_FIELDS?.GetFieldStringValue("LEAD_STATUS");
                if (leadStatus == null)
                    return false;

                // The lead status is localized before it is combined with the numeric STATUS_TYPE.
                leadStatus = GetLocalizedLeadStatus(leadStatus);
                var statusType = subject?.ENTITY_FIELDS?.GetFieldDecimalValue("STATUS_TYPE");
                if (statusType == null)
                    return false;

                // Convert.ToInt16 rounds the decimal and throws OverflowException outside the
                // short range.
                status = new LeadStatus { LEAD_STATUS = leadStatus, STATUS_TYPE = Convert.ToInt16(statusType) }.ToFullLeadStatus();
                return true;
            }

            // Every other subject type maps its raw field value through a resource dictionary of
            // display names.
            string value = null;
            Dictionary<string, string> values = null;
            switch (notification.SubjectType)
            {
                case ObjectType.Project:
                    values = Resources.ProjectStatus;
                    var subject = GetRecord(new FullObjectType(notification.SubjectType), notification.SUBJECT_ID.Value);
                    value = subject?.ENTITY_FIELDS?.GetFieldStringValue("STATUS");
                    break;
                case ObjectType.Opportunity:
                    values = Resources.OpportunityState;
                    var record = GetRecord(new FullObjectType(notification.SubjectType), notification.SUBJECT_ID.Value);
                    value = record?.ENTITY_FIELDS?.GetFieldStringValue("OPPORTUNITY_STATE");
                    fieldName = ResourceName.NOTIFICATION_Reason.ToLocalized();
                    break;
                case ObjectType.Task:
                    values = Resources.TaskStatus;
                    var task = GetRecord(new FullObjectType(notification.SubjectType), notification.SUBJECT_ID.Value);
                    value = task?.ENTITY_FIELDS?.GetFieldStringValue("STATUS");
                    break;

                // Subjects other than leads, projects, opportunities and tasks resolve no status.
                default:
                    return false;
            }

            // The raw value is title-cased to match the dictionary keys. A null value, when the
            // record or field is missing, resolves no status.
            if (value == null)
                return false;

            return values.TryGetValue(value.ToTitleCase(), out status);
        }

        /// <summary>
        /// Spaces are stripped and the text title-cased to form the lookup key, and a status with
        /// no match is returned unchanged.
        /// </summary>
        private string GetLocalizedLeadStatus(string status)
        {
            string localized;
            return CustomResources.LeadStatus
                .TryGetValue(status?.Replace(" ", "").ToTitleCase(), out localized) ? localized : status;
        }

        /// <summary>
        /// Resolved from the service container on each access, not cached.
        /// </summary>
        private ICustomResources CustomResources => ServiceContainer.Resolve<ICustomResources>(true);
    }
}
