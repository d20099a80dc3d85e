/*
 * Schedules plain message notifications. Each unread Message item that is not yet scheduled is
 * registered with a localized title and the raw MESSAGE as its text.
 */
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Presentation;

namespace NorvoNo.Notifications.Schedulers
{
    internal class MessageNotificationScheduler : BaseNotificationScheduler
    {
        public MessageNotificationScheduler()
        {
            SupportedType = NotificationType.Message;
        }

        public override void Schedule(IEnumerable<NotificationModel> allUnread,
            IScheduledNotificationRegistry registry)
        {
            foreach (NotificationModel item in allUnread)
            {
                // Items that are already scheduled are skipped, so repeated calls leave them
                // alone.
                if (item.IsScheduled)
                    continue;

                var notification = new PushNotification
                {
                    Title = ResourceName.IL_MESSAGE_NOTIFICATION_TITLE.ToLocalized(),
                    Text = item.Notification.MESSAGE
                };
                registry.Register(item, notification, true);
            }
        }
    }
}
