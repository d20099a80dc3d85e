namespace NorvoNo.Backgrounding
{
	/// <summary>
	/// The batch kinds as the int values the queue stores, taken from CommonBatchKind.
	/// </summary>
	public static class BackgroundActionBatchKind
	{
		public const int FileAttachments = (int)CommonBatchKind.SaveFiles;
		public const int RegisterPushNotifications = (int)CommonBatchKind.DeviceRegistration;
		public const int UpdateNotificationSettings = (int)CommonBatchKind.DeviceRegistrationSettings;
	}
}
