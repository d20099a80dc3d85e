/*
 * Runs a tapped task-reminder action or its undo from a notification: the intent's data path goes
 * to a DeepLinkResolver, whose two callbacks forward to the shared NotificationActionQueue.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using NorvoNo.Notifications;
using Android.Widget;
using Xamarin.Forms;

namespace NorvoNo.App.Crm.Droid
{
	[BroadcastReceiverAttribute]
	public class AndroidTaskReminderActionReceiver : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			// Initialized first, since a broadcast can arrive before the app has loaded its
			// services.
			ServiceRegistration.Initialize(context);

			// The resolver only calls back; which handler runs depends on the path it is given.
			var deepLink = new DeepLinkResolver();
			deepLink.NotificationAction = InvokeTaskReminderAction;
			deepLink.NotificationUndoAction = InvokeUndoAction;
			// A null Data gives a null path, which is passed on unchecked.
			deepLink.ResolveUrlWithAction(intent.Data?.Path);
			deepLink.Cleanup();
		}

		private void InvokeTaskReminderAction(int presenterId, NotificationAction action)
		{
			NotificationActionQueue.Perform(presenterId, action, true);
		}

		private void InvokeUndoAction()
		{
			NotificationActionQueue.Undo();
		}
	}
}
