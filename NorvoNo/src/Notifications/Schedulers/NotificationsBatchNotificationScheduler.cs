/*
 * Collapses several notifications into one batch push message that opens the notification list.
 * The payload names the notification type the batch starts from and the count of notifications.
 * Two parallel switches use that type to choose the title and the text, giving reminders, the four
 * assignment types and every other type their own wording. IsPushEnabled maps the same type groups
 * onto their settings flags.
 */
using System;
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.Reference;

namespace NorvoNo.Notifications.Schedulers
{
    internal class NotificationsBatchNotificationScheduler : UpdateNotificationSchedulerBase
    {
        public NotificationsBatchNotificationScheduler()
        {
            SupportedType = NotificationType.NotificationsBatchNotification;
        }

        protected override PushNotification CreatePushNotification(Notification notification)
        {
            NotificationsBatchPayload payload = GetNotificationPayload<NotificationsBatchPayload>(notification);
            if (payload == null) return null;
            // Parsing ignores case, so a payload type of "reminder" still matches Reminder; a name
            // that matches no type drops the batch with null.
            if (!Enum.TryParse<NotificationType>(
                payload.NOTIFICATION_TYPE, true, out NotificationType startingFromNotificationType)) return null;

            return new PushNotification
            {
                Icon = new FullObjectType(notification.SubjectType),
                Title = GetNotificationsBatchTitle(startingFromNotificationType, notification.SubjectType),
                StyledText =
                    GetNotificationsBatchText(startingFromNotificationType, notification.SubjectType,
                        payload.NOTIFICATION_COUNT),
                DeepLink = DeepLinkResolver.NotificationListDeepLink
            };
        }

        private string GetNotificationsBatchTitle(NotificationType notificationType, ObjectType objectType)
        {
            string result;
            switch (notificationType)
            {
                case NotificationType.Reminder:
                    result = ResourceName.IL_NOTIFICATION_BATCH_TITLE_REMINDER.ToLocalized();
                    break;
                case NotificationType.AssignedToTask:
                case NotificationType.AssignedToLead:
                case NotificationType.AssignedToProject:
                case NotificationType.AssignedToOpportunity:
                    // Assignment titles put the subject type's singular label, lowercased and
                    // highlighted, into the format's single slot.
                    result = string.Format(ResourceName.IL_NOTIFICATION_BATCH_TITLE_ASSIGN_FORMAT.ToLocalized(),
                        new FullObjectType(objectType).ToSingularLabel().ToLower().ToStyled(TextStyle
                            .NotificationEntityNameHighlighted));
                    break;
                default:
                    result = ResourceName.IL_NOTIFICATION_BATCH_TITLE_DEFAULT.ToLocalized();
                    break;
            }

            return GetPlatformSpecificTitle(result);
        }

        /// <summary>
        /// The switch mirrors the title switch, so the title and the text always describe the same
        /// type group.
        /// </summary>
        private StyledText GetNotificationsBatchText(NotificationType notificationType, ObjectType objectType,
            int count)
        {
            StyledText result;
            switch (notificationType)
            {
                case NotificationType.Reminder:
                    // Reminder and default texts use plain string formatting and then cast the
                    // result to styled text; a count of 5 fills the slot with "5".
                    result = (StyledText) string.Format(ResourceName.IL_NOTIFICATION_BATCH_MSG_REMINDER_FORMAT.ToLocalized(), count);
                    break;
                case NotificationType.AssignedToTask:
                case NotificationType.AssignedToLead:
                case NotificationType.AssignedToProject:
                case NotificationType.AssignedToOpportunity:
                    // The assignment text styles both the count and the lowercased label, so the
                    // count is converted to a string first.
                    result =
                        ResourceName.IL_NOTIFICATION_BATCH_MSG_ASSIGN_FORMAT.FormatStyled(
                            (StyledText) count.ToString(),
                            new FullObjectType(objectType).ToSingularLabel().ToLower().ToStyled(TextStyle
                                .NotificationEntityNameHighlighted));
                    break;
                default:
                    result = (StyledText) string.Format(ResourceName.IL_NOTIFICATION_BATCH_MSG_DEFAULT_FORMAT.ToLocalized(), count);
                    break;
            }

            return result;
        }

        protected override bool IsPushEnabled(NotificationType type, PushNotificationEnabledFlags flags)
        {
            // Each assignment type has its own flag and reminders use TASK_REMINDER; any other
            // type falls back to RECORD_UPDATED.
            switch (type)
            {
                case NotificationType.Reminder:
                    return flags.TASK_REMINDER;
                case NotificationType.AssignedToTask:
                    return flags.TASK_ASSIGNMENT;
                case NotificationType.AssignedToLead:
                    return flags.LEAD_ASSIGNMENT;
                case NotificationType.AssignedToProject:
                    return flags.PROJECT_ASSIGNMENT;
                case NotificationType.AssignedToOpportunity:
                    return flags.OPPORTUNITY_ASSIGNMENT;
                default:
                    return flags.RECORD_UPDATED;
            }
        }
    }
}
