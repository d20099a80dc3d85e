/*
 * Builds the push notification for an item added to a queue, for the AddedToQueue type set in the
 * constructor. CreatePushNotification reads the JSON payload stored in the notification MESSAGE
 * and turns it into a localized title and styled text. IsPushEnabled lets the ITEM_ADDED_TO_QUEUE
 * setting decide whether the notification is pushed.
 */
using System;
using NorvoNo.BL;
using NorvoNo.Presentation;
using Newtonsoft.Json;

namespace NorvoNo.Notifications.Schedulers
{
    internal class ItemAddedToQueueNotificationScheduler : UpdateNotificationSchedulerBase
    {
        public ItemAddedToQueueNotificationScheduler()
        {
            SupportedType = NotificationType.AddedToQueue;
        }

        /// <summary>
        /// The entity label and queue name share one style and the entity name gets another; they
        /// fill the format's three slots in that order.
        /// </summary>
        protected override PushNotification CreatePushNotification(Notification notification)
        {
            ItemAddedToQueueNotificationPayload payload =
                JsonConvert.DeserializeObject<ItemAddedToQueueNotificationPayload>(notification.MESSAGE);
            var result = new PushNotification
            {
                Title = GetPlatformSpecificTitle(ResourceName.IL_ENTITY_ADDED_TO_QUEUE_TITLE.ToLocalized()),
                StyledText =
                    ResourceName.IL_ENTITY_ADDED_TO_QUEUE_MSG_FORMAT.FormatStyled(
                        payload.ENTITY_LABEL.ToStyled(TextStyle.NotificationEntityType),
                        payload.ENTITY_NAME.ToStyled(TextStyle.NotificationEntityName),
                        payload.QUEUE_NAME.ToStyled(TextStyle.NotificationEntityType)),
                Icon = new FullObjectType(notification.SUBJECT_TYPE),
                DeepLink = GetSubjectDeepLink(notification),
                Style = NotificationStyle.Default
            };

            return result;
        }

        protected override bool IsPushEnabled(NotificationType type, PushNotificationEnabledFlags flags)
        {
            if (type == NotificationType.AddedToQueue)
                return flags.ITEM_ADDED_TO_QUEUE;

            // Any other type throws, since this scheduler handles only AddedToQueue.
            throw new NotImplementedException();
        }
    }
}
