// Stand-in of the Android host: the Android-typed part of Xamarin.Essentials (Platform), which lives here because
// it needs the Android types; the rest of the library stands in stubs/Xamarin.Essentials.
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Essentials
{
	public static class Platform
	{
		public const string AppActionIntentAction = "ACTION_XE_APP_ACTION"; // the action MainActivity's intent filter takes
		public const string AppActionIdExtra = "xe_action_id";

		public static Activity CurrentActivity { get; private set; }

		public static Context AppContext { get; private set; }

		public static void Init(Activity activity, Bundle bundle)
		{
			CurrentActivity = activity;
			AppContext = activity.ApplicationContext;
		}

		public static void OnResume(Activity activity) => CurrentActivity = activity;

		// A chosen app shortcut arrives as an intent; it is handed on to AppActions.
		public static void OnNewIntent(Intent intent)
		{
			if (intent?.Action == AppActionIntentAction)
			{
				AppActions.Invoke(intent.GetStringExtra(AppActionIdExtra));
			}
		}

		public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults)
		{
		}
	}
}
