/*
 * Runs the scheduling loop shared by update notification schedulers. For each unread notification
 * not yet scheduled, a subclass builds the push notification, common settings are applied, and it
 * is registered together with the subclass's per-type push-enabled check.
 */
using NorvoNo.BL;
using System.Collections.Generic;

namespace NorvoNo.Notifications.Schedulers
{
    internal abstract class UpdateNotificationSchedulerBase : BaseNotificationScheduler
    {
        protected abstract PushNotification CreatePushNotification(Notification notification);
        
        public override void Schedule(IEnumerable<NotificationModel> allUnread, IScheduledNotificationRegistry registry)
        {
            foreach (var notification in allUnread)
            {
                if (!notification.IsScheduled)
                {
                    var pushNotification = CreatePushNotification(notification.Notification);
                    // A null from the subclass leaves the notification unregistered.
                    if (pushNotification != null)
                    {
                        ApplyCommonSettings(pushNotification);
                        registry.Register(notification, pushNotification, IsPushNotificationEnabled(flags => IsPushEnabled(notification.Notification.NotificationType, flags)));
                    }
                }
            }
        }

        protected abstract bool IsPushEnabled(NotificationType type, PushNotificationEnabledFlags flags);
    }
}
