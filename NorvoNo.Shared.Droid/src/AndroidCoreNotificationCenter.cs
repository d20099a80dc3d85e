/*
 * Posts an in-app notification as a local broadcast. The name becomes the intent action, and each
 * parameter pair becomes a string extra sent through LocalBroadcastManager; a null dictionary
 * throws in the loop.
 */
using System.Collections.Generic;
using Android.Content;
using AndroidX.LocalBroadcastManager.Content;


namespace NorvoNo.Shared.Droid
{
	public class AndroidCoreNotificationCenter: ICoreNotificationCenter
	{
		private Context context;

		public AndroidCoreNotificationCenter(Context context)
		{
			this.context = context;
		}

		public void Post(string name, Dictionary<string, string> parameters)
		{
			var intent = new Intent(name);
			foreach (var kvp in parameters)
			{
				intent.PutExtra(kvp.Key, kvp.Value);
			}
			LocalBroadcastManager.GetInstance(context).SendBroadcast(intent);
		}
	}
}
