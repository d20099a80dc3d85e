/*
 * Builds the push notification for an item updated inside a queue, for the UpdatedInQueue type set
 * in the constructor. The JSON payload in the notification MESSAGE supplies the entity label,
 * entity name, queue name and the user who made the update. These fill a four-slot localized
 * format, the icon comes from the subject type, and the deep link points at the subject.
 */
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using Newtonsoft.Json;

namespace NorvoNo.Notifications.Schedulers
{
    internal class ItemUpdatedInQueueNotificationScheduler : UpdateNotificationScheduler
    {
        public ItemUpdatedInQueueNotificationScheduler()
        {
            SupportedType = NotificationType.UpdatedInQueue;
        }

        /// <summary>
        /// Compared with the added-to-queue message, UPDATED_BY is a fourth format argument and is
        /// styled as a user name.
        /// </summary>
        protected override PushNotification CreatePushNotification(Notification notification)
        {
            ItemUpdatedInQueueNotificationPayload payload =
                JsonConvert.DeserializeObject<ItemUpdatedInQueueNotificationPayload>(notification.MESSAGE);
            var result = new PushNotification
            {
                Title = GetPlatformSpecificTitle(ResourceName.IL_ENTITY_UPDATED_IN_QUEUE_TITLE.ToLocalized()),
                StyledText =
                    ResourceName.IL_ENTITY_UPDATED_IN_QUEUE_MSG_FORMAT.FormatStyled(
                        payload.ENTITY_LABEL.ToStyled(TextStyle.NotificationEntityType),
                        payload.ENTITY_NAME.ToStyled(TextStyle.NotificationEntityName),
                        payload.QUEUE_NAME.ToStyled(TextStyle.NotificationEntityType),
                        payload.UPDATED_BY.ToStyled(TextStyle.NotificationUserName)),
                Icon = new FullObjectType(notification.SUBJECT_TYPE),
                DeepLink = GetSubjectDeepLink(notification),
                Style = NotificationStyle.Default
            };

            return result;
        }
    }
}
