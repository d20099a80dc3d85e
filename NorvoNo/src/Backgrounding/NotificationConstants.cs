/*
 * Name and parameter keys for the background progress notification posted by
 * BackgroundActionQueue.
 */
namespace NorvoNo.Backgrounding
{
	public class NotificationName
	{
		public const string BackgroundProgress = "Notification.BackgroundProgress";
	}

	public class NotificationParameter
	{
		public const string CurrentProgress = "CurrentProgress";
		public const string TotalProgress = "TotalProgress";
	}
}
