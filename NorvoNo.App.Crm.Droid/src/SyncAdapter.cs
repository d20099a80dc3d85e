/*
 * Sync adapter whose only work on each system-triggered sync is to initialize the app's services
 * and resume the background action queue; the account, extras, authority, provider and sync result
 * are ignored, and both constructors just pass through to the base class.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Accounts;
using Android.Net;

namespace NorvoNo.App.Crm.Droid
{
	[Preserve]
	public class SyncAdapter : AbstractThreadedSyncAdapter
	{
		public SyncAdapter(Context context, bool autoInitialize) : base(context, autoInitialize)
		{
		}

		public SyncAdapter(Context context, bool autoInitialize, bool allowParallelSyncs) : base(context, autoInitialize, allowParallelSyncs)
		{
		}

		public override void OnPerformSync(Android.Accounts.Account account, Bundle extras, string authority, ContentProviderClient provider, SyncResult syncResult)
		{
			ServiceRegistration.Initialize(this.Context);
			AlrivanServices.BackgroundActionQueue.Continue();
		}
	}
}
