/*
 * Schedules unread notifications into a registry, and reports which notification types it can
 * schedule.
 */
using System.Collections.Generic;
using NorvoNo.Notifications;

namespace NorvoNo.Notifications.Schedulers
{
	interface INotificationScheduler
	{
		void Schedule(IEnumerable<NotificationModel> allUnread, IScheduledNotificationRegistry registry);

		bool CanSchedule(NotificationType notificationType);
	}
}
