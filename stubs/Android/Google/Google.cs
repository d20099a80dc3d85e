// Stand-in of Google Material components, Firebase (messaging, analytics) and Google Play services: the widgets keep
// their state; analytics records nothing; messaging hands out a fixed device token, and a host can deliver a push
// through FirebaseMessagingService.OnMessageReceived.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.FloatingActionButton
{
	public class FloatingActionButton : ImageButton
	{
		public FloatingActionButton (Context context) : base (context) { }
		public FloatingActionButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ColorStateList BackgroundTintList { get; set; }
		public ColorStateList ForegroundTintList { get; set; }
		public virtual void Show () => Visibility = global::Android.Views.ViewStates.Visible;
		public virtual void Hide () => Visibility = global::Android.Views.ViewStates.Invisible;
	}
}

namespace Google.Android.Material.Tabs
{
	public class TabLayout : HorizontalScrollView
	{
		readonly List<Tab> tabs = new List<Tab> ();
		public TabLayout (Context context) : base (context) { }
		public TabLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public event EventHandler<TabSelectedEventArgs> TabSelected;
		public int TabCount => tabs.Count;
		public int SelectedTabPosition => tabs.FindIndex (t => t.IsSelected);

		public Tab NewTab () => new Tab (this);
		public Tab GetTabAt (int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;
		public void AddTab (Tab tab) { tabs.Add (tab); if (tabs.Count == 1) SelectTab (tab); }
		public void RemoveAllTabs () => tabs.Clear ();
		/// <summary>
		/// Does nothing in this stub: the colour is neither kept nor applied, unlike Material's
		/// TabLayout, which recolours the selection indicator.
		/// </summary>
		public void SetSelectedTabIndicatorColor (int color) { }
		/// <summary>
		/// Both colours are ignored here; Material's TabLayout applies them to the tab labels.
		/// </summary>
		public void SetTabTextColors (int normalColor, int selectedColor) { }

		/// <summary>Selects the tab as a tap would; TabSelected is raised when the selection changes.</summary>
		public void SelectTab (Tab tab)
		{
			if (tab == null || tab.IsSelected)
				return;
			foreach (var t in tabs)
				t.IsSelected = t == tab;
			TabSelected?.Invoke (this, new TabSelectedEventArgs (tab));
		}

		public class Tab : Java.Lang.Object
		{
			readonly TabLayout parent;
			internal Tab (TabLayout parent) { this.parent = parent; }
			public Java.Lang.Object Tag { get; private set; }
			public string Text { get; private set; }
			public bool IsSelected { get; internal set; }
			public int Position => parent.tabs.IndexOf (this);
			public Tab SetTag (Java.Lang.Object tag) { Tag = tag; return this; }
			public Tab SetText (string text) { Text = text; return this; }
			public void Select () => parent.SelectTab (this);
		}

		public class TabSelectedEventArgs : EventArgs
		{
			public TabSelectedEventArgs (Tab tab) { Tab = tab; }
			public Tab Tab { get; }
		}
	}
}

namespace Google.Android.Material.Dialog
{
	public class MaterialAlertDialogBuilder : AndroidX.AppCompat.App.AlertDialog.Builder
	{
		public MaterialAlertDialogBuilder (Context context) : base (context) { }
		public MaterialAlertDialogBuilder (Context context, int overrideThemeResId) : base (context, overrideThemeResId) { }
	}
}

namespace Android.Gms.Common
{
	public class ConnectionResult : Java.Lang.Object
	{
		public const int Success = 0, ServiceMissing = 1;
	}

	public class GoogleApiAvailability : Java.Lang.Object
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability ();
		/// <summary>
		/// Always reports Success in this stub, whatever the device; Play services reports the
		/// device's actual state, such as ServiceMissing.
		/// </summary>
		public virtual int IsGooglePlayServicesAvailable (Context context) => ConnectionResult.Success;
		/// <summary>
		/// Always false here; Play services answers per error code.
		/// </summary>
		public bool IsUserResolvableError (int errorCode) => false;
		public string GetErrorString (int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "SERVICE_MISSING";
	}
}

namespace Android.Gms.Tasks
{
	public interface IOnSuccessListener : IJavaObject
	{
		void OnSuccess (Java.Lang.Object result);
	}

	public interface IOnFailureListener : IJavaObject
	{
		void OnFailure (Java.Lang.Exception e);
	}

	/// <summary>A task that is already done: success listeners get the result on the UI thread; it never fails.</summary>
	public class Task : Java.Lang.Object
	{
		public Task (Java.Lang.Object result) { Result = result; }
		public Java.Lang.Object Result { get; }
		public bool IsComplete => true;
		public bool IsSuccessful => true;

		public Task AddOnSuccessListener (IOnSuccessListener listener)
		{
			Xamarin.Forms.Platform.Android.UiThread.Post (() => listener.OnSuccess (Result));
			return this;
		}

		public Task AddOnFailureListener (IOnFailureListener listener) => this;
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessaging : Java.Lang.Object
	{
		/// <summary>The token of the stand-in device.</summary>
		public const string StandInToken = "standin-device-fcm-token";
		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging ();
		public global::Android.Gms.Tasks.Task GetToken () => new global::Android.Gms.Tasks.Task (new Java.Lang.String (StandInToken));
	}

	public class RemoteMessage : Java.Lang.Object
	{
		public RemoteMessage (IDictionary<string, string> data) { Data = data ?? new Dictionary<string, string> (); }
		public IDictionary<string, string> Data { get; }
	}

	public class FirebaseMessagingService : Service
	{
		public override IBinder OnBind (Intent intent) => null;
		public virtual void OnMessageReceived (RemoteMessage message) { }
		public virtual void OnNewToken (string token) { }
	}
}

namespace Firebase.Analytics
{
	public sealed class FirebaseAnalytics : Java.Lang.Object
	{
		static readonly FirebaseAnalytics instance = new FirebaseAnalytics ();
		public static FirebaseAnalytics GetInstance (Context context) => instance;
		public void LogEvent (string name, Bundle parameters) { }
		public void SetCurrentScreen (Activity activity, string screenName, string screenClassOverride) { }
	}
}
