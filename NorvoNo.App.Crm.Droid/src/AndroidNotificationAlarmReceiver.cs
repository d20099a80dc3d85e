/*
 * Presents a scheduled notification when its alarm fires, rebuilding it from JSON carried in the
 * intent.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace NorvoNo.App.Crm.Droid
{
	[BroadcastReceiverAttribute]
	public class AndroidNotificationAlarmReceiver : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			ServiceRegistration.Initialize(context);

			Notifications.PushNotification notification = null;
			// Any missing, empty or unparsable extra leaves notification null, because exceptions
			// are swallowed, so nothing is shown.
			try {
				var notificationJson = intent.GetStringExtra("PushNotification");
				if (!String.IsNullOrEmpty(notificationJson)) {
					notification = Newtonsoft.Json.JsonConvert.DeserializeObject<Notifications.PushNotification>(notificationJson);
				}
			} catch {}	

			if (notification != null) {
				// Stamps the moment the alarm actually fired.
				notification.FireDate = DateTime.Now;
				Notifications.PushNotificationCenter.PresentScheduledNotification(notification);
			}
		}
	}
}
