// Stand-in of the Android host (Android.Content): contexts, intents, receivers and shared preferences kept in a
// file under the device-data folder (Android.OS.Environment.DeviceDataRoot).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string AccountService = "account";
		public const string AlarmService = "alarm";
		public const string ClipboardService = "clipboard";
		public const string InputMethodService = "input_method";
		public const string LayoutInflaterService = "layout_inflater";
		public const string NotificationService = "notification";
		public const string PowerService = "power";
		public const string UiModeService = "uimode";
		public const string WindowService = "window";
		public const string JobSchedulerService = "jobscheduler";

		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object> ();

		protected Context () { }
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual Context ApplicationContext => Application.Context;
		public virtual Context BaseContext => null;
		public virtual string PackageName => Application.StandInPackageName;
		public virtual Resources Resources => Resources.Shared;
		public virtual AssetManager Assets => AssetManager.Shared;
		/// <summary>
		/// Each read builds a new theme from the shared resources, where Android gives the
		/// context's own theme.
		/// </summary>
		public virtual Resources.Theme Theme => Resources.Shared.NewTheme ();
		public virtual PackageManager PackageManager => PackageManager.Shared;
		public virtual ContentResolver ContentResolver => ContentResolver.Shared;
		public virtual Looper MainLooper => Looper.MainLooper;
		public virtual Java.IO.File FilesDir => new Java.IO.File (Android.OS.Environment.Dir ("files"));
		public virtual Java.IO.File CacheDir => new Java.IO.File (Android.OS.Environment.Dir ("cache"));
		public virtual Java.IO.File ExternalCacheDir => new Java.IO.File (Android.OS.Environment.Dir ("external", "cache"));
		public virtual Java.IO.File GetExternalFilesDir (string type) => new Java.IO.File (Android.OS.Environment.Dir ("external", "files", type ?? ""));
		public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo ();

		/// <summary>
		/// Services are cached by name in one static table shared by every context, so all contexts
		/// get the same instance.
		/// </summary>
		public virtual Java.Lang.Object GetSystemService (string name)
		{
			lock (services) {
				if (!services.TryGetValue (name ?? "", out var s))
					services [name ?? ""] = s = CreateService (name);
				return s;
			}
		}
		public Java.Lang.Object GetSystemService (Java.Lang.Class serviceClass)
		{
			foreach (var name in new [] { AlarmService, NotificationService, ClipboardService, PowerService, UiModeService, WindowService, InputMethodService, LayoutInflaterService, AccountService, JobSchedulerService }) {
				var s = GetSystemService (name);
				if (s != null && serviceClass?.Type != null && serviceClass.Type.IsInstanceOfType (s))
					return s;
			}
			return null;
		}

		static Java.Lang.Object CreateService (string name) => name switch {
			AlarmService => new AlarmManager (),
			NotificationService => new NotificationManager (),
			ClipboardService => new ClipboardManager (),
			PowerService => new PowerManager (),
			UiModeService => new UiModeManager (),
			WindowService => new WindowManagerImpl (),
			InputMethodService => new Android.Views.InputMethods.InputMethodManager (),
			LayoutInflaterService => new LayoutInflater (Application.Context),
			AccountService => new Android.Accounts.AccountManager (),
			JobSchedulerService => new Android.App.Job.JobScheduler (),
			_ => null,
		};

		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferences.Open (name);
		public string GetString (int resId) => Resources.GetString (resId);
		public string GetString (int resId, params Java.Lang.Object [] formatArgs) => Resources.GetString (resId, formatArgs);
		public Java.Lang.ICharSequence GetText (int resId) => Resources.GetTextFormatted (resId);
		public Android.Graphics.Drawables.Drawable GetDrawable (int id) => Resources.GetDrawable (id);
		public Android.Graphics.Color GetColor (int id) => new Android.Graphics.Color (Resources.GetColor (id));
		/// <summary>
		/// The attributes are not resolved against the theme, so the array is empty, unlike
		/// Android.
		/// </summary>
		public TypedArray ObtainStyledAttributes (int [] attrs) => new TypedArray ();
		public TypedArray ObtainStyledAttributes (Android.Util.IAttributeSet set, int [] attrs) => Resources.ObtainAttributes (set, attrs);
		/// <summary>
		/// Both default-style arguments are ignored here, unlike Android, which falls back to them
		/// for attributes the set lacks.
		/// </summary>
		public TypedArray ObtainStyledAttributes (Android.Util.IAttributeSet set, int [] attrs, int defStyleAttr, int defStyleRes) => Resources.ObtainAttributes (set, attrs);
		public TypedArray ObtainStyledAttributes (int resid, int [] attrs) => new TypedArray ();

		/// <summary>Activities/services/broadcasts started; the launcher may watch this to act as the OS.</summary>
		public static event Action<Context, Intent> IntentStarted;
		internal static void Raise (Context c, Intent i) => IntentStarted?.Invoke (c, i);

		/// <summary>
		/// Nothing is launched; the intent only goes to IntentStarted listeners, and no
		/// ActivityNotFoundException is ever thrown.
		/// </summary>
		public virtual void StartActivity (Intent intent) => Raise (this, intent);
		public virtual void StartActivity (Intent intent, Bundle options) => Raise (this, intent);
		public virtual void StartActivity (Type type) => Raise (this, new Intent (this, type));
		/// <summary>
		/// The service is not started; the intent's component is returned even when no such service
		/// exists, where Android returns null.
		/// </summary>
		public virtual ComponentName StartService (Intent service) { Raise (this, service); return service?.Component; }
		public virtual ComponentName StartForegroundService (Intent service) { Raise (this, service); return service?.Component; }
		/// <summary>Binding to one of the app's services: created when none runs (OnCreate), OnBind, then the connection hears of it on the main looper.</summary>
		public virtual bool BindService (Intent service, IServiceConnection conn, Bind flags)
		{
			Raise (this, service);
			var type = service?.Component?.Type;
			if (type == null || !typeof (Service).IsAssignableFrom (type))
				return false;
			Service running;
			lock (BoundServices) {
				if (!BoundServices.TryGetValue (type, out running)) {
					BoundServices[type] = running = (Service) Activator.CreateInstance (type);
					running.OnCreate ();
				}
				Connections[conn] = running;
			}
			var binder = running.OnBind (service);
			new Handler (Looper.MainLooper).Post (() => conn.OnServiceConnected (service.Component, binder));
			return true;
		}
		static readonly Dictionary<Type, Service> BoundServices = new Dictionary<Type, Service> ();
		static readonly Dictionary<IServiceConnection, Service> Connections = new Dictionary<IServiceConnection, Service> ();
		/// <summary>Releases the connection; a service that has stopped itself and has no bound client left is destroyed (OnDestroy), so
		/// a later bind creates a new one.</summary>
		public virtual void UnbindService (IServiceConnection conn)
		{
			Service running;
			lock (BoundServices)
				if (!Connections.Remove (conn, out running) || !running.Stopped || Connections.ContainsValue (running) || !BoundServices.Remove (running.GetType ()))
					return;
			running.OnDestroy ();
		}
		/// <summary>
		/// Receivers run at once on the calling thread, before this returns, rather than later on
		/// the main thread.
		/// </summary>
		public virtual void SendBroadcast (Intent intent) => BroadcastReceiver.Dispatch (this, intent);
		/// <summary>
		/// The flags overload forwards here too, so flags are ignored. No sticky broadcast is
		/// returned.
		/// </summary>
		public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter) { BroadcastReceiver.Register (receiver, filter); return null; }
		public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter, ActivityFlags flags) => RegisterReceiver (receiver, filter);
		/// <summary>
		/// Every permission is reported as granted.
		/// </summary>
		public virtual Permission CheckSelfPermission (string permission) => Permission.Granted;
	}

	public enum FileCreationMode { Private = 0, Append = 32768, WorldReadable = 1, WorldWriteable = 2, MultiProcess = 4 }

	sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display ();
		public WindowMetrics CurrentWindowMetrics => new WindowMetrics ();
		public void AddView (View view, ViewGroup.LayoutParams @params) { }
		public void RemoveView (View view) { }
		public void UpdateViewLayout (View view, ViewGroup.LayoutParams @params) { }
	}

	public class ContextWrapper : Context
	{
		Context baseContext;
		public ContextWrapper (Context @base) { baseContext = @base; }
		protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public override Context BaseContext => baseContext;
	}

	public interface ISharedPreferences : IJavaObject
	{
		IDictionary<string, object> All { get; }
		bool Contains (string key);
		ISharedPreferencesEditor Edit ();
		bool GetBoolean (string key, bool defValue);
		float GetFloat (string key, float defValue);
		int GetInt (string key, int defValue);
		long GetLong (string key, long defValue);
		string GetString (string key, string defValue);
		ICollection<string> GetStringSet (string key, ICollection<string> defValues);
	}

	public interface ISharedPreferencesEditor : IJavaObject
	{
		void Apply ();
		ISharedPreferencesEditor Clear ();
		bool Commit ();
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor PutFloat (string key, float value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor PutLong (string key, long value);
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor PutStringSet (string key, ICollection<string> values);
		ISharedPreferencesEditor Remove (string key);
	}

	/// <summary>Preferences of one name, kept as JSON in shared_prefs/&lt;name&gt;.json under the device-data folder.</summary>
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences> ();
		readonly string file;
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		SharedPreferences (string name)
		{
			file = Path.Combine (Android.OS.Environment.Dir ("shared_prefs"), name + ".json");
			if (!File.Exists (file))
				return;
			using var doc = JsonDocument.Parse (File.ReadAllText (file));
			foreach (var p in doc.RootElement.EnumerateObject ()) {
				var t = p.Value.GetProperty ("t").GetString ();
				var v = p.Value.GetProperty ("v");
				values [p.Name] = t switch {
					"b" => v.GetBoolean (), "i" => v.GetInt32 (), "l" => v.GetInt64 (), "f" => v.GetSingle (),
					"set" => (object) v.EnumerateArray ().Select (e => e.GetString ()).ToList (), _ => v.GetString (),
				};
			}
		}

		public static SharedPreferences Open (string name)
		{
			lock (open) {
				if (!open.TryGetValue (name ?? "", out var p))
					open [name ?? ""] = p = new SharedPreferences (string.IsNullOrEmpty (name) ? "default" : name);
				return p;
			}
		}

		/// <summary>
		/// A stored value of another type yields the default, where Android throws
		/// ClassCastException.
		/// </summary>
		T Read<T> (string key, T def) { lock (values) return key != null && values.TryGetValue (key, out var v) && v is T t ? t : def; }
		public IDictionary<string, object> All { get { lock (values) return new Dictionary<string, object> (values); } }
		public bool Contains (string key) { lock (values) return key != null && values.ContainsKey (key); }
		public ISharedPreferencesEditor Edit () => new Editor (this);
		public bool GetBoolean (string key, bool defValue) => Read (key, defValue);
		public float GetFloat (string key, float defValue) => Read (key, defValue);
		public int GetInt (string key, int defValue) => Read (key, defValue);
		public long GetLong (string key, long defValue) => Read (key, defValue);
		public string GetString (string key, string defValue) => Read (key, defValue);
		public ICollection<string> GetStringSet (string key, ICollection<string> defValues) => Read<List<string>> (key, null) ?? defValues;

		void Save ()
		{
			using var ms = new MemoryStream ();
			using (var w = new Utf8JsonWriter (ms, new JsonWriterOptions { Indented = true })) {
				w.WriteStartObject ();
				foreach (var kv in values) {
					w.WriteStartObject (kv.Key);
					switch (kv.Value) {
					case bool b: w.WriteString ("t", "b"); w.WriteBoolean ("v", b); break;
					case int i: w.WriteString ("t", "i"); w.WriteNumber ("v", i); break;
					case long l: w.WriteString ("t", "l"); w.WriteNumber ("v", l); break;
					case float f: w.WriteString ("t", "f"); w.WriteNumber ("v", f); break;
					case List<string> s: w.WriteString ("t", "set"); w.WriteStartArray ("v"); foreach (var e in s) w.WriteStringValue (e); w.WriteEndArray (); break;
					default: w.WriteString ("t", "s"); w.WriteString ("v", kv.Value as string); break;
					}
					w.WriteEndObject ();
				}
				w.WriteEndObject ();
			}
			var tmp = file + ".tmp";
			File.WriteAllBytes (tmp, ms.ToArray ());
			File.Move (tmp, file, true);
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object> ();
			readonly HashSet<string> removed = new HashSet<string> ();
			bool clear;
			public Editor (SharedPreferences prefs) { this.prefs = prefs; }
			ISharedPreferencesEditor Put (string key, object v) { changes [key] = v; removed.Remove (key); return this; }
			public ISharedPreferencesEditor PutBoolean (string key, bool value) => Put (key, value);
			public ISharedPreferencesEditor PutFloat (string key, float value) => Put (key, value);
			public ISharedPreferencesEditor PutInt (string key, int value) => Put (key, value);
			public ISharedPreferencesEditor PutLong (string key, long value) => Put (key, value);
			public ISharedPreferencesEditor PutString (string key, string value) => value == null ? Remove (key) : Put (key, value);
			public ISharedPreferencesEditor PutStringSet (string key, ICollection<string> values) => values == null ? Remove (key) : Put (key, values.ToList ());
			public ISharedPreferencesEditor Remove (string key) { changes.Remove (key); removed.Add (key); return this; }
			public ISharedPreferencesEditor Clear () { clear = true; return this; }
			/// <summary>
			/// Apply writes the file before returning, like Commit, rather than in the background.
			/// </summary>
			public void Apply () => Commit ();
			/// <summary>
			/// A failed write throws from Save instead of returning false.
			/// </summary>
			public bool Commit ()
			{
				lock (prefs.values) {
					if (clear)
						prefs.values.Clear ();
					foreach (var k in removed)
						prefs.values.Remove (k);
					foreach (var kv in changes)
						prefs.values [kv.Key] = kv.Value;
					prefs.Save ();
				}
				return true;
			}
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		NoHistory = 1073741824, SingleTop = 536870912, NewTask = 268435456, MultipleTask = 134217728, ClearTop = 67108864,
		ForwardResult = 33554432, PreviousIsTop = 16777216, ExcludeFromRecents = 8388608, BroughtToFront = 4194304,
		ResetTaskIfNeeded = 2097152, LaunchedFromHistory = 1048576, ClearWhenTaskReset = 524288, NewDocument = 524288,
		NoUserAction = 262144, ReorderToFront = 131072, NoAnimation = 65536, ClearTask = 32768, TaskOnHome = 16384,
		GrantReadUriPermission = 1, GrantWriteUriPermission = 2, ReceiverForeground = 268435456, ReceiverExported = 2,
	}

	[Flags]
	public enum Bind { AutoCreate = 1, DebugUnbind = 2, NotForeground = 4, AboveClient = 8, AllowOomManagement = 16, WaivePriority = 32, Important = 64, AdjustWithActivity = 128 }

	public class ComponentName : Java.Lang.Object, IParcelable
	{
		public ComponentName (string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public ComponentName (Context pkg, string cls) { PackageName = pkg?.PackageName; ClassName = cls; }
		public ComponentName (Context pkg, Type cls) { PackageName = pkg?.PackageName; ClassName = cls?.FullName; Type = cls; }
		public ComponentName (Context pkg, Java.Lang.Class cls) { PackageName = pkg?.PackageName; ClassName = cls?.Name; }
		public string PackageName { get; }
		public string ClassName { get; }
		public Type Type { get; }
	}

	public class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionInsert = "android.intent.action.INSERT";
		public const string ActionLocaleChanged = "android.intent.action.LOCALE_CHANGED";
		public const string ActionTimezoneChanged = "android.intent.action.TIMEZONE_CHANGED";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraBcc = "android.intent.extra.BCC";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraStream = "android.intent.extra.STREAM";

		readonly Bundle extras = new Bundle ();
		readonly List<string> categories = new List<string> ();

		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent (Context packageContext, Type type) { Component = new ComponentName (packageContext, type); }
		public Intent (Context packageContext, Java.Lang.Class cls) { Component = new ComponentName (packageContext, cls); }
		public Intent (string action, Android.Net.Uri uri, Context packageContext, Type type) : this (packageContext, type) { Action = action; Data = uri; }
		public Intent (Intent o)
		{
			if (o == null) return;
			Action = o.Action; Data = o.Data; Type = o.Type; Flags = o.Flags; Component = o.Component; ClipData = o.ClipData;
			categories.AddRange (o.categories); extras.PutAll (o.extras);
		}

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string DataString => Data?.ToString ();
		public string Type { get; set; }
		public ActivityFlags Flags { get; set; }
		public ComponentName Component { get; set; }
		public ClipData ClipData { get; set; }
		public ICollection<string> Categories => categories;
		public Bundle Extras => extras.IsEmpty ? null : extras;

		public Intent SetAction (string action) { Action = action; return this; }
		public Intent SetData (Android.Net.Uri data) { Data = data; return this; }
		public Intent SetType (string type) { Type = type; return this; }
		public Intent SetDataAndType (Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent AddCategory (string category) { categories.Add (category); return this; }
		/// <summary>
		/// Only the data and action are written; the component, categories, flags and extras are
		/// left out, unlike Android.
		/// </summary>
		public string ToUri (IntentUriType flags) => "intent:" + DataString + "#Intent;action=" + Action + ";end";

		public Intent PutExtra (string name, string value) { extras.PutString (name, value); return this; }
		public Intent PutExtra (string name, int value) { extras.PutInt (name, value); return this; }
		public Intent PutExtra (string name, long value) { extras.PutLong (name, value); return this; }
		public Intent PutExtra (string name, bool value) { extras.PutBoolean (name, value); return this; }
		public Intent PutExtra (string name, double value) { extras.PutDouble (name, value); return this; }
		public Intent PutExtra (string name, string [] value) { extras.PutStringArray (name, value); return this; }
		public Intent PutExtra (string name, IParcelable value) { extras.PutParcelable (name, value); return this; }
		public Intent PutExtra (string name, Bundle value) { extras.PutBundle (name, value); return this; }
		public Intent PutExtra (string name, Java.Lang.ICharSequence value) { extras.PutString (name, value?.ToString ()); return this; }
		public string GetStringExtra (string name) => extras.GetString (name);
		public int GetIntExtra (string name, int defaultValue) => extras.GetInt (name, defaultValue);
		public Java.Lang.Object GetParcelableExtra (string name) => extras.GetParcelable (name);

		/// <summary>
		/// The target itself is returned, not a new ACTION_CHOOSER intent that wraps it.
		/// </summary>
		public static Intent CreateChooser (Intent target, string title) => target;
		public static Intent CreateChooser (Intent target, Java.Lang.ICharSequence title) => target;
		public Intent ResolveActivity (PackageManager pm) => this;
		public ComponentName ResolveActivity (PackageManager pm, bool dummy) => Component;
	}

	public static class BundleExtensions
	{
		public static void PutAll (this Bundle target, Bundle source)
		{
			if (source == null) return;
			foreach (var kv in source.values) target.values [kv.Key] = kv.Value;
		}
	}

	[Flags]
	public enum IntentUriType { None = 0, Scheme = 1, AndroidAppScheme = 2, AllowUnsafe = 4 }

	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string> ();
		public IntentFilter () { }
		public IntentFilter (string action) { actions.Add (action); }
		public void AddAction (string action) => actions.Add (action);
		/// <summary>
		/// Categories are dropped, so matching in Dispatch looks at the action alone.
		/// </summary>
		public void AddCategory (string category) { }
		public bool HasAction (string action) => actions.Contains (action);
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		static readonly List<(BroadcastReceiver r, IntentFilter f)> registered = new List<(BroadcastReceiver, IntentFilter)> ();
		protected BroadcastReceiver () { }
		protected BroadcastReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public abstract void OnReceive (Context context, Intent intent);
		public sealed class PendingResult : Java.Lang.Object { public void Finish () { } }

		internal static void Register (BroadcastReceiver r, IntentFilter f) { lock (registered) registered.Add ((r, f)); }
		internal static void Unregister (BroadcastReceiver r) { lock (registered) registered.RemoveAll (x => x.r == r); }
		internal static void Dispatch (Context c, Intent i)
		{
			Context.Raise (c, i);
			List<BroadcastReceiver> targets;
			lock (registered)
				targets = registered.Where (x => x.f == null || x.f.HasAction (i?.Action)).Select (x => x.r).ToList ();
			foreach (var r in targets)
				r.OnReceive (c, i);
		}
	}

	public interface IServiceConnection : IJavaObject
	{
		void OnServiceConnected (ComponentName name, IBinder service);
		void OnServiceDisconnected (ComponentName name);
	}

	public interface IDialogInterface : IJavaObject
	{
		void Cancel ();
		void Dismiss ();
	}

	public interface IDialogInterfaceOnClickListener : IJavaObject { void OnClick (IDialogInterface dialog, int which); }
	public interface IDialogInterfaceOnShowListener : IJavaObject { void OnShow (IDialogInterface dialog); }
	public interface IDialogInterfaceOnCancelListener : IJavaObject { void OnCancel (IDialogInterface dialog); }
	public interface IDialogInterfaceOnDismissListener : IJavaObject { void OnDismiss (IDialogInterface dialog); }
	public interface IDialogInterfaceOnKeyListener : IJavaObject { bool OnKey (IDialogInterface dialog, Keycode keyCode, KeyEvent e); }
	public interface IDialogInterfaceOnMultiChoiceClickListener : IJavaObject { void OnClick (IDialogInterface dialog, int which, bool isChecked); }

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}

	public enum DialogButtonType { Negative = -2, Neutral = -3, Positive = -1 }

	public class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException () { }
		public ActivityNotFoundException (string message) : base (message) { }
	}

	public class ClipData : Java.Lang.Object, IParcelable
	{
		readonly List<Item> items = new List<Item> ();
		public ClipData (string label, Item item) { Label = label; items.Add (item); }
		public string Label { get; }
		public int ItemCount => items.Count;
		public Item GetItemAt (int index) => items [index];
		public static ClipData NewPlainText (string label, string text) => new ClipData (label, new Item (text));
		public static ClipData NewPlainText (Java.Lang.ICharSequence label, Java.Lang.ICharSequence text) => NewPlainText (label?.ToString (), text?.ToString ());
		public class Item : Java.Lang.Object
		{
			public Item (string text) { Text = text; }
			public Item (Android.Net.Uri uri) { Uri = uri; }
			public string Text { get; }
			public Java.Lang.ICharSequence TextFormatted => Text == null ? null : new Java.Lang.String (Text);
			public Android.Net.Uri Uri { get; }
			public string CoerceToText (Context context) => Text ?? Uri?.ToString () ?? "";
		}
	}

	public class ClipboardManager : Java.Lang.Object
	{
		public ClipData PrimaryClip { get; set; }
		public bool HasPrimaryClip => PrimaryClip != null;
		public string Text { get => PrimaryClip?.GetItemAt (0).Text; set => PrimaryClip = ClipData.NewPlainText ("", value); }
	}

	public static class ContentUris
	{
		public static Android.Net.Uri WithAppendedId (Android.Net.Uri contentUri, long id) => Android.Net.Uri.Parse (contentUri.ToString ().TrimEnd ('/') + "/" + id);
	}

	public class ContentValues : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public void Put (string key, string value) => values [key] = value;
		public void Put (string key, int value) => values [key] = value;
		public void Put (string key, long value) => values [key] = value;
		public void Put (string key, bool value) => values [key] = value;
		public void Put (string key, double value) => values [key] = value;
		public void Put (string key, byte [] value) => values [key] = value;
		public bool ContainsKey (string key) => values.ContainsKey (key);
		public ICollection<string> KeySet () => values.Keys;
		public int Size () => values.Count;
	}

	/// <summary>Device content (contacts, calendars, media): the stand-in device has none.</summary>
	public class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Shared = new ContentResolver ();
		/// <summary>
		/// Any uri yields an empty cursor, where Android returns null or throws for an unknown
		/// authority.
		/// </summary>
		public Android.Database.ICursor Query (Android.Net.Uri uri, string [] projection, string selection, string [] selectionArgs, string sortOrder) => new Android.Database.EmptyCursor (projection);
		public Android.Net.Uri Insert (Android.Net.Uri url, ContentValues values) => null;
		public int Update (Android.Net.Uri uri, ContentValues values, string where, string [] selectionArgs) => 0;
		public int Delete (Android.Net.Uri url, string where, string [] selectionArgs) => 0;
		/// <summary>
		/// Only file uris, or uris with no scheme, are opened; any other scheme gives null, where
		/// Android throws FileNotFoundException.
		/// </summary>
		public Stream OpenInputStream (Android.Net.Uri uri) => uri?.Scheme == "file" || uri?.Scheme == null ? File.OpenRead (uri.Path) : null;
		public Stream OpenOutputStream (Android.Net.Uri uri) => uri?.Scheme == "file" || uri?.Scheme == null ? File.Create (uri.Path) : null;
		public string GetType (Android.Net.Uri uri) => null;

		// Sync settings (account, authority -> sync on), kept like the accounts for the process's lifetime; the launcher's
		// sync command runs the adapters of the accounts with sync on.
		static readonly Dictionary<(string, string, string), bool> syncAutomatically = new Dictionary<(string, string, string), bool> ();
		/// <summary>
		/// Settings live only in memory, so they are lost when the process ends.
		/// </summary>
		public static void SetSyncAutomatically (Android.Accounts.Account account, string authority, bool sync) { lock (syncAutomatically) syncAutomatically [(account.Name, account.Type, authority)] = sync; }
		public static bool GetSyncAutomatically (Android.Accounts.Account account, string authority) { lock (syncAutomatically) return syncAutomatically.TryGetValue ((account.Name, account.Type, authority), out var sync) && sync; }
	}

	public class ContentProviderClient : Java.Lang.Object
	{
		/// <summary>
		/// The query is not passed on to any provider; the result is always an empty cursor.
		/// </summary>
		public Android.Database.ICursor Query (Android.Net.Uri url, string [] projection, string selection, string [] selectionArgs, string sortOrder) => new Android.Database.EmptyCursor (projection);
		public bool Release () => true;
		public void Close () { }
	}

	public abstract class ContentProvider : Java.Lang.Object
	{
		protected ContentProvider () { }
		protected ContentProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public Context Context => Application.Context;
		public abstract bool OnCreate ();
		public abstract Android.Database.ICursor Query (Android.Net.Uri uri, string [] projection, string selection, string [] selectionArgs, string sortOrder);
		public abstract string GetType (Android.Net.Uri uri);
		public abstract Android.Net.Uri Insert (Android.Net.Uri uri, ContentValues values);
		public abstract int Delete (Android.Net.Uri uri, string selection, string [] selectionArgs);
		public abstract int Update (Android.Net.Uri uri, ContentValues values, string selection, string [] selectionArgs);
	}

	public abstract class AbstractThreadedSyncAdapter : Java.Lang.Object
	{
		protected AbstractThreadedSyncAdapter (Context context, bool autoInitialize) { Context = context; }
		protected AbstractThreadedSyncAdapter (Context context, bool autoInitialize, bool allowParallelSyncs) { Context = context; }
		public Context Context { get; }
		public IBinder SyncAdapterBinder => new SyncAdapterStub (this);
		public abstract void OnPerformSync (Android.Accounts.Account account, Bundle extras, string authority, ContentProviderClient provider, SyncResult syncResult);

		/// <summary>The binder the sync framework talks to: StartSync runs the adapter's OnPerformSync on a thread of its own and waits for it.</summary>
		public sealed class SyncAdapterStub : Binder
		{
			readonly AbstractThreadedSyncAdapter adapter;
			internal SyncAdapterStub (AbstractThreadedSyncAdapter adapter) { this.adapter = adapter; }
			/// <summary>
			/// The adapter gets a null provider client and a fresh SyncResult. The caller blocks
			/// until the sync ends.
			/// </summary>
			public void StartSync (Android.Accounts.Account account, string authority, Bundle extras) =>
				System.Threading.Tasks.Task.Factory.StartNew (() => adapter.OnPerformSync (account, extras, authority, null, new SyncResult ()), System.Threading.Tasks.TaskCreationOptions.LongRunning).Wait ();
		}
	}

	public class SyncResult : Java.Lang.Object
	{
	}

	public class SyncStats : Java.Lang.Object
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public bool DirectBootAware { get; set; }
		public string Label { get; set; }
		public string Name { get; set; }
		public string Permission { get; set; }
		public string Icon { get; set; }
		public string Process { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ContentProviderAttribute : Attribute
	{
		public ContentProviderAttribute (string [] authorities) { Authorities = authorities; }
		public string [] Authorities { get; }
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public bool Syncable { get; set; }
		public string Label { get; set; }
		public string Name { get; set; }
		public string Permission { get; set; }
	}
}
