/*
 * Exported bound service through which Android reaches the sync adapter described by the
 * syncadapter XML; a single SyncAdapter per process is created on the first OnCreate and its
 * binder is returned to every bind.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace NorvoNo.App.Crm.Droid
{
	[Service(Exported = true, Name = "norvono.glider.SyncService")]
	[IntentFilter(new string[] { "android.content.SyncAdapter"})]
	[MetaData("android.content.SyncAdapter", Resource = "@xml/syncadapter")]
	[Preserve]
	public class SyncService : Service
	{
		private static SyncAdapter syncAdapter = null;
		private static object syncAdapterLock = new object();

		public override void OnCreate()
		{
			base.OnCreate();
			lock (syncAdapterLock) {
				if (syncAdapter == null)
					syncAdapter = new SyncAdapter(this.ApplicationContext, true);        
			}
		}

		public override Android.OS.IBinder OnBind(Android.Content.Intent intent)
		{
			// Android runs OnCreate before OnBind, so the adapter already exists here.
			return syncAdapter.SyncAdapterBinder;
		}
	}
}
