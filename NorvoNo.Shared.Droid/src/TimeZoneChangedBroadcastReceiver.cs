/*
 * Registers a non-exported, direct-boot-aware receiver for the system time zone change broadcast
 * and forwards each one to TimeZoneChangedReceiver.OnReceive, ignoring the intent's contents.
 */
using Android.App;
using Android.Content;

namespace NorvoNo.Shared.Droid
{
	[BroadcastReceiver (Enabled = true, 
		Exported = false, 
		Permission = "android.permission.BROADCAST_STICKY", 
		DirectBootAware = true)]
	[IntentFilter (new [] { Intent.ActionTimezoneChanged })]

	public class TimeZoneChangedBroadcastReceiver : BroadcastReceiver
	{	
		public override void OnReceive (Context context, Intent intent)
		{
			TimeZoneChangedReceiver.OnReceive ();
		}
	}
}
