/*
 * Fixed integer notification ids, all below FirstPushNotificationId, which is one thousand.
 */
namespace NorvoNo.Notifications
{
	public static class NotificationId
	{
		public const int BackgroundProgress = 1;
		public const int BackgroundStatus = 2;
		public const int UndoNotificationAction = 3;
		public const int AudioRecording = 10;
		public const int Summary = 11;

		public const int FirstPushNotificationId = 1000;
	}
}
