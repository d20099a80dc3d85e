using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Work;
using Firebase.Messaging;

namespace NorvoNo.App.Crm.Droid
{
	[Service(Exported = false), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class AlrivanFcmListenerService : FirebaseMessagingService
	{
		// Uses async void because it overrides the platform callback; exceptions thrown after the
		// first await are not caught here.
		public async override void OnMessageReceived(RemoteMessage message)
		{
			base.OnMessageReceived(message);

			ServiceRegistration.Initialize(this); //Shouldn't be needed, but just in case OnMessageReceived gets hit before the app finishes loading the ServiceRegistration on a low resource device.

			string data;
			// Only the data value "1" marks a silent push; any other value or a missing key is
			// ignored.
			var isSilentNotification = message.Data.TryGetValue("silent", out data) && data == "1";
			if (isSilentNotification) //Silent mode is where we want to do the notification sync
				await SyncNotifications();
		}

		async System.Threading.Tasks.Task SyncNotifications()
		{
			var pm = (PowerManager)this.GetSystemService(Context.PowerService);
			// A partial wake lock keeps the CPU running while the screen is off; the finally block
			// always releases it, even when the sync throws.
			var wakeLock = pm.NewWakeLock(WakeLockFlags.Partial, "notifications"); //Ask the OS to keep us awake while we're syncing
			wakeLock.Acquire();
			try
			{
				if (AlrivanServices.UserSettings.CanSyncNotifications)
				{
					await Notifications.PushNotificationCenter.Sync();
				}
				else
				{
					// The alert goes out only once, until something resets the flag.
					if (!Notifications.PushNotificationCenter.DisabledNotificationsAlertSent)
					{
						AlrivanServices.PushNotificationPresenter.AlertUserOfDisabledNotifications();
						Notifications.PushNotificationCenter.DisabledNotificationsAlertSent = true;
					}
				}
			}
			finally
			{
				wakeLock.Release();
			}
			
		}
	}
}
