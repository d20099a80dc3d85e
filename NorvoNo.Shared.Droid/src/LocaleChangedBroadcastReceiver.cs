/*
 * Receives the system's locale-changed broadcast, which no other app can send to it, and hands it
 * to the shared locale check.
 */
using Android.App;
using Android.Content;

namespace NorvoNo.Shared.Droid
{
	[BroadcastReceiver(Exported = false)]
	[IntentFilter(new[] { Intent.ActionLocaleChanged })]
	public class LocaleChangedBroadcastReceiver : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			DroidExtensions.CheckDeviceLocaleChanged(context);
		}
	}
}
