using NorvoNo.BL;

namespace NorvoNo.Notifications
{
	/// <summary>
	/// Records scheduled notifications; shouldPresent defaults to true.
	/// </summary>
	interface IScheduledNotificationRegistry
	{
		ScheduledNotification Register(NotificationModel model, PushNotification notification, bool shouldPresent = true);
		/// <summary>
		/// Informs the registry that the given notification 
		/// should be presented to the operating system at the 
		/// scheduled time.
		/// </summary>
		/// <param name="model"></param>
		void Present(NotificationModel model);
	}
}
