// Stand-in of the Android host (Android.App): lifecycle methods are virtual and called by the launcher; system
// services (alarms, notifications, jobs) keep what they are given so the program can run without a device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public class Application : ContextWrapper
	{
		static Context current;
		readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks> ();

		/// <summary>The installed app's manifest, beside the launcher (null where there is none, as in the in-process tests):
		/// Android reads the app's package name and version from it.</summary>
		internal static readonly System.Xml.Linq.XElement Manifest = Load (System.IO.Path.Combine (AppContext.BaseDirectory, "AndroidManifest.xml"));
		static System.Xml.Linq.XElement Load (string path) => System.IO.File.Exists (path) ? System.Xml.Linq.XDocument.Load (path).Root : null;
		/// <summary>The package name of the stand-in device's app: the one its manifest declares (else norvono.glider); the
		/// launcher may set it.</summary>
		public static string StandInPackageName { get; set; } = (string) Manifest?.Attribute ("package") ?? "norvono.glider";

		/// <summary>The application context: the Application instance once one is created.</summary>
		public static Context Context { get => current ??= new Application (); set => current = value; }

		/// <summary>The device's network, for every HTTP client and web socket of the app's process (the platform's handler, a
		/// plain HttpClient, WebClient, HttpWebRequest, ClientWebSocket all take the default proxy): while Connectivity
		/// reports no network, each connection is refused, as a phone with no network makes none.</summary>
		static Application () => System.Net.Http.HttpClient.DefaultProxy = new DeviceNetwork (System.Net.Http.HttpClient.DefaultProxy);

		sealed class DeviceNetwork : System.Net.IWebProxy
		{
			readonly System.Net.IWebProxy system; // the machine's own proxy settings, while the network is on
			readonly System.Net.Sockets.Socket none = new System.Net.Sockets.Socket (System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp); // bound and never listening: it refuses each connection
			public DeviceNetwork (System.Net.IWebProxy system) { this.system = system; none.Bind (new System.Net.IPEndPoint (System.Net.IPAddress.Loopback, 0)); }
			static bool Off => Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.None;
			public System.Net.ICredentials Credentials { get => system.Credentials; set => system.Credentials = value; }
			public Uri GetProxy (Uri destination) => Off ? new Uri ("http://" + none.LocalEndPoint) : system.GetProxy (destination);
			public bool IsBypassed (Uri host) => !Off && system.IsBypassed (host);
		}

		public Application () : base (null) { current = this; }
		public Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { current = this; }

		public override Context ApplicationContext => this;
		public virtual void OnCreate () { }
		public virtual void OnTerminate () { }
		public virtual void OnLowMemory () { }
		public void RegisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback) { lock (lifecycleCallbacks) lifecycleCallbacks.Add (callback); }
		internal static void Notify (Action<IActivityLifecycleCallbacks> a)
		{
			if (!(current is Application app)) return;
			IActivityLifecycleCallbacks [] list;
			lock (app.lifecycleCallbacks) list = app.lifecycleCallbacks.ToArray ();
			foreach (var c in list) a (c);
		}

		public interface IActivityLifecycleCallbacks : IJavaObject
		{
			void OnActivityCreated (Activity activity, Bundle savedInstanceState);
			void OnActivityDestroyed (Activity activity);
			void OnActivityPaused (Activity activity);
			void OnActivityResumed (Activity activity);
			void OnActivitySaveInstanceState (Activity activity, Bundle outState);
			void OnActivityStarted (Activity activity);
			void OnActivityStopped (Activity activity);
		}
	}

	public enum TrimMemory { Complete = 80, Moderate = 60, Background = 40, UiHidden = 20, RunningCritical = 15, RunningLow = 10, RunningModerate = 5 }

	public class Activity : ContextThemeWrapper
	{
		Window window;
		bool resumed;
		public Activity () : base (Application.Context, 0) { }
		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Intent Intent { get; set; } = new Intent ();
		public virtual Window Window => window ??= new Window (this);
		public virtual IWindowManager WindowManager => (IWindowManager) GetSystemService (WindowService);
		public virtual LayoutInflater LayoutInflater => new LayoutInflater (this);
		public virtual ScreenOrientation RequestedOrientation { get; set; }
		public Application Application => Application.Context as Application;
		public bool IsFinishing { get; private set; }
		public bool IsDestroyed { get; private set; }
		public View CurrentFocus => null;
		public Activity Parent => null;
		public ComponentName ComponentName => new ComponentName (this, GetType ());
		public virtual ActionBar ActionBar => null;
		public string Title { get; set; }
		internal Result ResultCode { get; private set; }
		internal Intent ResultData { get; private set; }

		protected virtual void OnCreate (Bundle savedInstanceState) => Application.Notify (c => c.OnActivityCreated (this, savedInstanceState));
		protected virtual void OnStart () => Application.Notify (c => c.OnActivityStarted (this));
		protected virtual void OnRestart () { }
		protected virtual void OnResume () => Application.Notify (c => c.OnActivityResumed (this));
		protected virtual void OnPostCreate (Bundle savedInstanceState) { }
		protected virtual void OnPause () => Application.Notify (c => c.OnActivityPaused (this));
		protected virtual void OnStop () => Application.Notify (c => c.OnActivityStopped (this));
		protected virtual void OnDestroy () { IsDestroyed = true; Application.Notify (c => c.OnActivityDestroyed (this)); }
		protected virtual void OnSaveInstanceState (Bundle outState) => Application.Notify (c => c.OnActivitySaveInstanceState (this, outState));
		protected virtual void OnNewIntent (Intent intent) { }
		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults) { }
		public virtual void OnBackPressed () => Finish ();
		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		/// <summary>
		/// These three return false without passing the event to the window or its views, unlike
		/// Android's Activity, which dispatches touches and keys to its window.
		/// </summary>
		public virtual bool DispatchTouchEvent (MotionEvent ev) => false;
		public virtual bool DispatchKeyEvent (KeyEvent e) => false;
		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e) => false;

		/// <summary>Launcher entry points: the OS would call these lifecycle methods.</summary>
		public void PerformCreate (Bundle savedInstanceState) { OnCreate (savedInstanceState); OnStart (); OnPostCreate (savedInstanceState); }
		public void PerformResume () { resumed = true; OnResume (); }
		public void PerformPause () { if (IsDestroyed) return; resumed = false; OnPause (); }
		public void PerformStop () { if (!IsDestroyed) OnStop (); }
		public void PerformDestroy () { if (!IsDestroyed) OnDestroy (); }
		public void PerformNewIntent (Intent intent) { Intent = intent; OnNewIntent (intent); }
		public void PerformActivityResult (int requestCode, Result resultCode, Intent data) => OnActivityResult (requestCode, resultCode, data);

		/// <summary>As the system does once the call returns, a finished activity goes: it pauses, stops and is destroyed, and the
		/// window manager removes its windows, so its dialogs go too (with no dismiss callback); what is under it shows.</summary>
		public virtual void Finish ()
		{
			IsFinishing = true;
			Looper.MainLooper.Post (() => {
				if (IsDestroyed)
					return;
				if (resumed)
					PerformPause ();
				PerformStop ();
				PerformDestroy ();
				foreach (var dialog in AndroidX.AppCompat.App.AlertDialog.Shown.Concat<Dialog> (AlertDialog.Shown).Where (d => d.Of (this)))
					dialog.CloseWindow ();
			});
		}
		public void SetResult (Result resultCode) => ResultCode = resultCode;
		public void SetResult (Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
		public virtual void SetContentView (int layoutResID) => Window.SetContentView (LayoutInflater.Inflate (layoutResID, null));
		public virtual void SetContentView (View view) => Window.SetContentView (view);
		/// <summary>
		/// The request code is dropped and no result comes back on its own. Android calls
		/// OnActivityResult when the started activity finishes; here that only happens through
		/// PerformActivityResult.
		/// </summary>
		public virtual void StartActivityForResult (Intent intent, int requestCode) => StartActivity (intent);
		public virtual void StartActivityForResult (Type activityType, int requestCode) => StartActivity (activityType);
		public void RunOnUiThread (Action action)
		{
			if (Looper.MainLooper.IsCurrentThread) action ();
			else Looper.MainLooper.Post (action);
		}
		public void RunOnUiThread (Java.Lang.IRunnable action) => RunOnUiThread (action.Run);
		public ActionMode StartActionMode (ActionMode.ICallback callback) => Window.DecorView.StartActionMode (callback);
		public T FindViewById<T> (int id) where T : View => Window.FindViewById<T> (id);
		public View FindViewById (int id) => Window.FindViewById (id);
		/// <summary>
		/// Always true and applies nothing here; Android returns whether the feature is supported
		/// and throws once content has been added.
		/// </summary>
		public bool RequestWindowFeature (WindowFeatures featureId) => true;
		/// <summary>
		/// Does nothing here, so OnRequestPermissionsResult is never called. Android shows the
		/// permission prompt and reports the answer through that callback.
		/// </summary>
		public void RequestPermissions (string [] permissions, int requestCode) { }
	}

	public class ActionBar : Java.Lang.Object { }

	public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

	public abstract class Service : ContextWrapper
	{
		protected Service () : base (Application.Context) { }
		protected Service (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public override Context ApplicationContext => Application.Context;
		public Application Application => Application.Context as Application;
		public virtual void OnCreate () { }
		public virtual void OnDestroy () { }
		public virtual void OnStart (Intent intent, int startId) { }
		[return: GeneratedEnum]
		public virtual StartCommandResult OnStartCommand (Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) { OnStart (intent, startId); return StartCommandResult.Sticky; }
		public abstract IBinder OnBind (Intent intent);
		public virtual bool OnUnbind (Intent intent) => false;
		public virtual void OnTaskRemoved (Intent rootIntent) { }
		/// <summary>
		/// Both overloads only set Stopped and do not call OnDestroy, unlike Android, which
		/// destroys a stopped service.
		/// </summary>
		public void StopSelf () => Stopped = true;
		public void StopSelf (int startId) => Stopped = true;
		/// <summary>
		/// The notification is not posted here: NotificationManager never receives it, so IsActive
		/// stays false and Posted does not fire. Android shows it while the service runs in the
		/// foreground.
		/// </summary>
		public void StartForeground (int id, Notification notification) { }
		public void StartForeground (int id, Notification notification, ForegroundService foregroundServiceType) { }
		public void StopForeground (bool removeNotification) { }
		public void StopForeground (StopForegroundFlags flags) { }
		internal bool Stopped { get; private set; }
	}

	[Flags]
	public enum ForegroundService { TypeNone = 0, TypeDataSync = 1, TypeMediaPlayback = 2, TypeMicrophone = 128 }
	[Flags]
	public enum StopForegroundFlags { Remove = 1, Detach = 2, Legacy = 0 }
	[Flags]
	public enum StartCommandFlags { Redelivery = 1, Retry = 2 }
	public enum StartCommandResult { ContinuationMask = 15, NotSticky = 2, RedeliverIntent = 3, Sticky = 1, StickyCompatibility = 0 }

	public abstract class IntentService : Service
	{
		protected IntentService () { }
		protected IntentService (string name) { }
		protected abstract void OnHandleIntent (Intent intent);
		public override IBinder OnBind (Intent intent) => null;
		public override StartCommandResult OnStartCommand (Intent intent, StartCommandFlags flags, int startId)
		{
			// Each intent runs on its own pool task, so several can run at once, and nothing stops
			// the service afterwards. Android's IntentService handles intents one at a time on one
			// worker thread and stops itself once the queue is empty.
			System.Threading.Tasks.Task.Run (() => OnHandleIntent (intent));
			return StartCommandResult.NotSticky;
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool AlwaysRetainTaskState { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
		public bool Exported { get; set; }
		public bool Enabled { get; set; }
		public bool HardwareAccelerated { get; set; }
		public string Icon { get; set; }
		public string Label { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public bool MainLauncher { get; set; }
		public string Name { get; set; }
		public bool NoHistory { get; set; }
		public string RoundIcon { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public string Theme { get; set; }
		public bool ExcludeFromRecents { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly)]
	public sealed class ApplicationAttribute : Attribute
	{
		public bool Debuggable { get; set; }
		public bool HardwareAccelerated { get; set; }
		public string Icon { get; set; }
		public string Label { get; set; }
		public string Name { get; set; }
		public string RoundIcon { get; set; }
		public string Theme { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool DirectBootAware { get; set; }
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public string Label { get; set; }
		public string Name { get; set; }
		public string Permission { get; set; }
		public string Process { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions) { Actions = actions; }
		public string [] Actions { get; }
		public bool AutoVerify { get; set; }
		public string [] Categories { get; set; }
		public string [] DataHosts { get; set; }
		public string DataMimeType { get; set; }
		public string [] DataPathPrefixes { get; set; }
		public string DataScheme { get; set; }
		public string Icon { get; set; }
		public string Label { get; set; }
		public int Priority { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class MetaDataAttribute : Attribute
	{
		public MetaDataAttribute (string name) { Name = name; }
		public string Name { get; }
		public string Resource { get; set; }
		public string Value { get; set; }
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class UsesPermissionAttribute : Attribute
	{
		public UsesPermissionAttribute () { }
		public UsesPermissionAttribute (string name) { Name = name; }
		public string Name { get; set; }
	}

	public enum AlarmType { ElapsedRealtime = 3, ElapsedRealtimeWakeup = 2, Rtc = 1, RtcWakeup = 0 }

	/// <summary>Alarms fire their PendingIntent (a broadcast or start) at the set time while the process runs.</summary>
	public class AlarmManager : Java.Lang.Object
	{
		readonly Dictionary<PendingIntent, System.Threading.Timer> timers = new Dictionary<PendingIntent, System.Threading.Timer> ();
		/// <summary>
		/// Always true here; Android answers by whether the app holds the exact-alarm permission.
		/// </summary>
		public bool CanScheduleExactAlarms () => true;
		/// <summary>
		/// All three setters ignore the AlarmType and read triggerAtMillis as Unix-epoch
		/// milliseconds. An ElapsedRealtime value such as 60000 (a minute after boot on Android)
		/// therefore lies in the past here, so the due time becomes 0 and the alarm fires at once.
		/// </summary>
		public void Set (AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule (triggerAtMillis, operation);
		public void SetExact (AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule (triggerAtMillis, operation);
		public void SetAndAllowWhileIdle (AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule (triggerAtMillis, operation);
		public void Cancel (PendingIntent operation)
		{
			lock (timers) if (operation != null && timers.Remove (operation, out var t)) t.Dispose ();
		}
		void Schedule (long triggerAtMillis, PendingIntent operation)
		{
			if (operation == null) return;
			Cancel (operation);
			var due = Math.Max (0, triggerAtMillis - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ());
			// The delay is capped at int.MaxValue - 1 ms, about 24.8 days, so an alarm set further
			// ahead fires early at that point; Android keeps the set time.
			lock (timers)
				timers [operation] = new System.Threading.Timer (_ => { Cancel (operation); Looper.MainLooper.Post (() => operation.Send ()); }, null, Math.Min (due, int.MaxValue - 1), System.Threading.Timeout.Infinite);
		}
	}

	[Flags]
	public enum PendingIntentFlags { CancelCurrent = 268435456, Immutable = 67108864, Mutable = 33554432, NoCreate = 536870912, OneShot = 1073741824, UpdateCurrent = 134217728 }

	public sealed class PendingIntent : Java.Lang.Object, IParcelable
	{
		readonly Context context;
		readonly int kind;
		PendingIntent (Context context, int requestCode, Intent intent, int kind) { this.context = context; RequestCode = requestCode; Intent = intent; this.kind = kind; }
		public int RequestCode { get; }
		public Intent Intent { get; }
		/// <summary>
		/// Every factory ignores the flags, so NoCreate never yields null and UpdateCurrent or
		/// CancelCurrent change nothing; Android honours them.
		/// </summary>
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (context, requestCode, intent, 0);
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags, Bundle options) => new PendingIntent (context, requestCode, intent, 0);
		public static PendingIntent GetBroadcast (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (context, requestCode, intent, 1);
		public void Cancel () { }
		public void Send ()
		{
			var c = context ?? Application.Context;
			if (kind == 1) c.SendBroadcast (Intent);
			else if (kind == 2) c.StartService (Intent);
			else c.StartActivity (Intent);
		}
		/// <summary>
		/// Equality needs the same kind, request code, component class name and action, which is
		/// what lets AlarmManager replace an earlier alarm. Data, type and categories are not
		/// compared here, though Android's Intent.filterEquals compares them.
		/// </summary>
		public override bool Equals (object obj) => obj is PendingIntent p && p.kind == kind && p.RequestCode == RequestCode && p.Intent?.Component?.ClassName == Intent?.Component?.ClassName && p.Intent?.Action == Intent?.Action;
		public override int GetHashCode () => HashCode.Combine (kind, RequestCode, Intent?.Component?.ClassName, Intent?.Action);
	}

	public enum NotificationImportance { Default = 3, High = 4, Low = 2, Max = 5, Min = 1, None = 0, Unspecified = -1000 }

	public class NotificationChannel : Java.Lang.Object, IParcelable
	{
		public NotificationChannel (string id, Java.Lang.ICharSequence name, NotificationImportance importance) : this (id, name?.ToString (), importance) { }
		public NotificationChannel (string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
		public string Id { get; }
		public string Name { get; set; }
		public NotificationImportance Importance { get; set; }
		public string Description { get; set; }
		public void SetSound (Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes) { }
	}

	public class Notification : Java.Lang.Object, IParcelable
	{
		public const string CategoryReminder = "reminder";
		public const string CategoryMessage = "msg";
		public const string CategoryProgress = "progress";
		public string ChannelId { get; set; }
		public string Title { get; set; }
		public string Text { get; set; }
		public PendingIntent ContentIntent { get; set; }
		public NotificationFlags Flags { get; set; }
		public Bundle Extras { get; } = new Bundle ();
		/// <summary>The action buttons under the notification (icon, title, what a touch sends).</summary>
		public List<(int icon, string title, PendingIntent intent)> Actions { get; } = new List<(int, string, PendingIntent)> ();
	}

	[Flags]
	public enum NotificationFlags { AutoCancel = 16, ForegroundService = 64, Insistent = 4, NoClear = 32, OngoingEvent = 2, OnlyAlertOnce = 8, ShowLights = 1 }

	/// <summary>Keeps the posted notifications, one set for the device as the system's service does; the launcher may show
	/// them, and a cancelled one leaves what it can touch.</summary>
	public class NotificationManager : Java.Lang.Object
	{
		static readonly Dictionary<(string, int), Notification> active = new Dictionary<(string, int), Notification> ();
		readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel> ();
		public static event Action<int, Notification> Posted;
		/// <summary>True while the notification is posted and not cancelled.</summary>
		public static bool IsActive (Notification notification) { lock (active) return active.ContainsValue (notification); }
		public void Notify (int id, Notification notification) => Notify (null, id, notification);
		public void Notify (string tag, int id, Notification notification) { lock (active) active [(tag, id)] = notification; Posted?.Invoke (id, notification); }
		public void Cancel (int id) => Cancel (null, id);
		public void Cancel (string tag, int id) { lock (active) active.Remove ((tag, id)); }
		public void CancelAll () { lock (active) active.Clear (); }
		public void CreateNotificationChannel (NotificationChannel channel) { lock (channels) channels [channel.Id] = channel; }
		public void CreateNotificationChannels (IList<NotificationChannel> list) { foreach (var c in list) CreateNotificationChannel (c); }
		public NotificationImportance Importance => NotificationImportance.Default;
	}

	public enum UiNightMode { Auto = 0, Custom = 3, No = 1, Yes = 2 }

	public class UiModeManager : Java.Lang.Object
	{
		public UiNightMode NightMode { get; set; } = UiNightMode.No;
		public void SetApplicationNightMode (int mode) => NightMode = (UiNightMode) mode;
	}

	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		public Dialog (Context context) { Context = context; }
		public Dialog (Context context, int themeResId) { Context = context; }
		public Context Context { get; }
		public bool IsShowing { get; private set; }
		/// <summary>False when the app made it non-cancelable: then the back key leaves it where it is.</summary>
		public bool Cancelable { get; private set; } = true;
		public Window Window { get; } = new Window (null);
		public event EventHandler ShowEvent;
		public event EventHandler DismissEvent;
		public event EventHandler CancelEvent;
		public virtual void Show () { IsShowing = true; ShowEvent?.Invoke (this, EventArgs.Empty); }
		public virtual void Dismiss () { if (!IsShowing) return; IsShowing = false; DismissEvent?.Invoke (this, EventArgs.Empty); }
		public virtual void Cancel () { CancelEvent?.Invoke (this, EventArgs.Empty); Dismiss (); }
		public void Hide () => IsShowing = false;
		public void SetCancelable (bool flag) => Cancelable = flag;
		public void SetTitle (int titleId) { }
		public virtual void SetTitle (Java.Lang.ICharSequence title) { }
		public void SetTitle (string title) { }
		public void SetContentView (View view) => Window.SetContentView (view);
		public void SetOnShowListener (IDialogInterfaceOnShowListener listener) => ShowEvent += (s, e) => listener?.OnShow (this);
		public void SetOnDismissListener (IDialogInterfaceOnDismissListener listener) => DismissEvent += (s, e) => listener?.OnDismiss (this);
		public void SetOnCancelListener (IDialogInterfaceOnCancelListener listener) => CancelEvent += (s, e) => listener?.OnCancel (this);
		public T FindViewById<T> (int id) where T : View => Window.FindViewById<T> (id);
		/// <summary>True when the dialog was made in the activity's context (or one wrapping it).</summary>
		internal bool Of (Activity activity)
		{
			for (var c = Context; c != null; c = (c as ContextWrapper)?.BaseContext)
				if (c == activity)
					return true;
			return false;
		}
		/// <summary>Its window is removed, as when its activity is destroyed.</summary>
		internal virtual void CloseWindow () => IsShowing = false;
	}

	/// <summary>A platform alert dialog (the date and time pickers are ones); <see cref="Shown"/> lists those on show,
	/// newest last, and PerformClick presses a button (DialogButtonType) as a user would.</summary>
	public class AlertDialog : Dialog
	{
		static readonly List<AlertDialog> shown = new List<AlertDialog> ();
		public static IReadOnlyList<AlertDialog> Shown { get { lock (shown) return shown.ToList (); } }
		readonly Dictionary<int, Android.Widget.Button> buttons = new Dictionary<int, Android.Widget.Button> ();
		readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> actions = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> ();
		public AlertDialog (Context context) : base (context) { }
		/// <summary>
		/// Makes a button on first request, so it never returns null; Android returns null for a
		/// button the dialog has not created.
		/// </summary>
		public Android.Widget.Button GetButton (int whichButton) => buttons.TryGetValue (whichButton, out var b) ? b : buttons [whichButton] = new Android.Widget.Button (Context);
		public void SetMessage (Java.Lang.ICharSequence message) { }
		public void SetMessage (string message) { }
		public void SetButton (int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => actions [whichButton] = (text, handler);
		public IReadOnlyDictionary<int, string> ButtonTexts => actions.ToDictionary (b => b.Key, b => b.Value.text);
		public void PerformClick (int which)
		{
			if (!actions.TryGetValue (which, out var b))
				return;
			b.handler?.Invoke (this, new DialogClickEventArgs (which));
			Dismiss ();
		}
		public override void Show () { lock (shown) if (!shown.Contains (this)) shown.Add (this); base.Show (); }
		public override void Dismiss () { lock (shown) shown.Remove (this); base.Dismiss (); }
		internal override void CloseWindow () { lock (shown) shown.Remove (this); base.CloseWindow (); }
		/// <summary>
		/// This overload keeps nothing: the button is missing from ButtonTexts and PerformClick
		/// ignores it, whereas Android shows the button and calls the listener.
		/// </summary>
		public void SetButton (int whichButton, Java.Lang.ICharSequence text, IDialogInterfaceOnClickListener listener) { }
		/// <summary>The dialog's own view, if it was given one.</summary>
		public View View { get; private set; }
		public void SetView (View view) => View = view;

		public class Builder : Java.Lang.Object
		{
			View view;
			public Builder (Context context) { Context = context; }
			public Builder (Context context, int themeResId) { Context = context; }
			public Context Context { get; }
			/// <summary>
			/// The builder drops the title, message, cancelable flag, buttons and items. Create
			/// keeps only the view, so a builder-made dialog has no button for PerformClick to
			/// press, unlike Android's builder.
			/// </summary>
			public Builder SetTitle (string title) => this;
			public Builder SetTitle (int titleId) => this;
			public Builder SetMessage (string message) => this;
			public Builder SetMessage (int messageId) => this;
			public Builder SetView (View view) { this.view = view; return this; }
			public Builder SetView (int layoutResId) => this;
			public Builder SetCancelable (bool cancelable) => this;
			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => this;
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => this;
			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) => this;
			public Builder SetItems (string [] items, EventHandler<DialogClickEventArgs> handler) => this;
			public AlertDialog Create () { var dialog = new AlertDialog (Context); dialog.SetView (view); return dialog; }
			public AlertDialog Show () { var d = Create (); d.Show (); return d; }
		}
	}

	public class DatePickerDialog : AlertDialog
	{
		public DatePickerDialog (Context context, int theme, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : this (context, callBack, year, monthOfYear, dayOfMonth) { }
		public DatePickerDialog (Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base (context)
		{
			DatePicker = new Android.Widget.DatePicker (context) { Year = year, Month = monthOfYear, DayOfMonth = dayOfMonth };
			DateSet += callBack;
			SetButton ((int) DialogButtonType.Positive, "OK", (s, e) => DateSet?.Invoke (this, new DateSetEventArgs (DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth)));
			SetButton ((int) DialogButtonType.Negative, "Cancel", null);
		}
		public Android.Widget.DatePicker DatePicker { get; }
		public event EventHandler<DateSetEventArgs> DateSet;
		public class DateSetEventArgs : EventArgs
		{
			public DateSetEventArgs (int year, int monthOfYear, int dayOfMonth) { Year = year; MonthOfYear = monthOfYear; DayOfMonth = dayOfMonth; }
			public int Year { get; }
			public int MonthOfYear { get; }
			public int DayOfMonth { get; }
			public DateTime Date => new DateTime (Year, MonthOfYear + 1, DayOfMonth);
		}
	}

	public class TimePickerDialog : AlertDialog
	{
		public TimePickerDialog (Context context, int theme, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : this (context, callBack, hourOfDay, minute, is24HourView) { }
		public TimePickerDialog (Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base (context)
		{
			TimePicker = new Android.Widget.TimePicker (context) { Hour = hourOfDay, Minute = minute };
			TimeSet += callBack;
			SetButton ((int) DialogButtonType.Positive, "OK", (s, e) => TimeSet?.Invoke (this, new TimeSetEventArgs (TimePicker.Hour, TimePicker.Minute)));
			SetButton ((int) DialogButtonType.Negative, "Cancel", null);
		}
		/// <summary>The dialog's clock (the platform keeps it inside the dialog).</summary>
		public Android.Widget.TimePicker TimePicker { get; }
		public event EventHandler<TimeSetEventArgs> TimeSet;
		public class TimeSetEventArgs : EventArgs
		{
			public TimeSetEventArgs (int hourOfDay, int minute) { HourOfDay = hourOfDay; Minute = minute; }
			public int HourOfDay { get; }
			public int Minute { get; }
		}
	}

	public enum ProgressDialogStyle { Horizontal = 1, Spinner = 0 }
}

namespace Android.App.Job
{
	public class JobInfo : Java.Lang.Object, IParcelable
	{
		public int Id { get; private set; }
		public ComponentName Service { get; private set; }
		public class Builder : Java.Lang.Object
		{
			readonly JobInfo info = new JobInfo ();
			public Builder (int jobId, ComponentName jobService) { info.Id = jobId; info.Service = jobService; }
			public Builder SetOverrideDeadline (long maxExecutionDelayMillis) => this;
			public JobInfo Build () => info;
		}
	}

	public enum NetworkType { Any = 1, None = 0, Unmetered = 2 }

	public class JobWorkItem : Java.Lang.Object, IParcelable
	{
		public JobWorkItem (Intent intent) { Intent = intent; }
		public Intent Intent { get; }
	}

	public class JobScheduler : Java.Lang.Object
	{
		public const int ResultSuccess = 1, ResultFailure = 0;
		/// <summary>
		/// Starts the work's intent at once as a plain service and reports success, rather than
		/// queueing it for a JobService as Android's JobScheduler does.
		/// </summary>
		public int Enqueue (JobInfo job, JobWorkItem work) { Application.Context.StartService (work?.Intent); return ResultSuccess; }
		/// <summary>
		/// Reports success but never runs the job; Android runs the job's service once its
		/// conditions are met.
		/// </summary>
		public int Schedule (JobInfo job) => ResultSuccess;
		public void Cancel (int jobId) { }
	}
}
