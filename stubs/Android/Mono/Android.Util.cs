// Stand-in of the Android host (Android.Util, Android.Net, Android.Database, Android.Accounts, Android.Preferences,
// Android.Provider, Android.Appwidget, Android.Manifest, Android.Hardware, Android.Media): plain values; the
// stand-in device has no contacts, calendars, camera or sound.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Util
{
	public interface IAttributeSet : IJavaObject
	{
		int AttributeCount { get; }
		string GetAttributeValue (string namespace_, string name);
	}

	public class AndroidException : Java.Lang.Exception
	{
		public AndroidException () { }
		public AndroidException (string name) : base (name) { }
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		/// <summary>
		/// A new DisplayMetrics here already holds a fixed 411 by 823 medium-density screen,
		/// whereas Android's constructor leaves every field zero until the metrics are filled in.
		/// </summary>
		public float Density = 1;
		public float ScaledDensity = 1;
		public DisplayMetricsDensity DensityDpi = DisplayMetricsDensity.Medium;
		public int WidthPixels = 411;
		public int HeightPixels = 823;
		public float Xdpi = 160;
		public float Ydpi = 160;
		internal void CopyFrom (DisplayMetrics o) { Density = o.Density; ScaledDensity = o.ScaledDensity; DensityDpi = o.DensityDpi; WidthPixels = o.WidthPixels; HeightPixels = o.HeightPixels; Xdpi = o.Xdpi; Ydpi = o.Ydpi; }
	}

	public enum DisplayMetricsDensity { Low = 120, Medium = 160, High = 240, Xhigh = 320, Xxhigh = 480, Xxxhigh = 640, Default = 160 }
	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

	public class TypedValue : Java.Lang.Object
	{
		public int Data;
		public int ResourceId;
		public DataType Type;
		public string String;
		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch {
			ComplexUnitType.Dip => value * metrics.Density,
			ComplexUnitType.Sp => value * metrics.ScaledDensity,
			ComplexUnitType.Pt => value * metrics.Xdpi / 72f,
			ComplexUnitType.In => value * metrics.Xdpi,
			ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
			_ => value,
		};
		/// <summary>
		/// This returns Data as a plain number and ignores metrics, whereas Android decodes Data as
		/// a packed dimension and converts its unit to pixels.
		/// </summary>
		public float GetDimension (DisplayMetrics metrics) => Data;
	}

	public enum DataType { Null = 0, Reference = 1, Attribute = 2, String = 3, Float = 4, Dimension = 5, IntDec = 16, IntColorArgb8 = 28 }

	public class LruCache : Java.Lang.Object
	{
		readonly int maxSize;
		readonly LinkedList<(Java.Lang.Object key, Java.Lang.Object value)> order = new LinkedList<(Java.Lang.Object, Java.Lang.Object)> ();
		readonly Dictionary<Java.Lang.Object, LinkedListNode<(Java.Lang.Object key, Java.Lang.Object value)>> map = new Dictionary<Java.Lang.Object, LinkedListNode<(Java.Lang.Object, Java.Lang.Object)>> (new KeyComparer ());
		int size;
		public LruCache (int maxSize) { this.maxSize = maxSize; }
		protected virtual int SizeOf (Java.Lang.Object key, Java.Lang.Object value) => 1;
		public int Size () => size;
		public Java.Lang.Object Get (Java.Lang.Object key)
		{
			lock (map) {
				// A null key gives null here, where Android throws NullPointerException.
				if (key == null || !map.TryGetValue (key, out var node)) return null;
				order.Remove (node); order.AddFirst (node);
				return node.Value.value;
			}
		}
		public Java.Lang.Object Put (Java.Lang.Object key, Java.Lang.Object value)
		{
			lock (map) {
				Java.Lang.Object previous = Remove (key);
				var node = order.AddFirst ((key, value));
				map [key] = node;
				size += SizeOf (key, value);
				while (size > maxSize && order.Last != null && order.Last != node) Remove (order.Last.Value.key);
				return previous;
			}
		}
		public Java.Lang.Object Remove (Java.Lang.Object key)
		{
			lock (map) {
				if (key == null || !map.Remove (key, out var node)) return null;
				order.Remove (node);
				size -= SizeOf (node.Value.key, node.Value.value);
				return node.Value.value;
			}
		}
		sealed class KeyComparer : IEqualityComparer<Java.Lang.Object>
		{
			/// <summary>
			/// Keys match by type and ToString text here; Android's cache matches keys with their
			/// own equals and hashCode.
			/// </summary>
			public bool Equals (Java.Lang.Object a, Java.Lang.Object b) => ReferenceEquals (a, b) || (a != null && b != null && a.ToString () == b.ToString () && a.GetType () == b.GetType ());
			public int GetHashCode (Java.Lang.Object o) => o.ToString ().GetHashCode ();
		}
	}

	public static class Log
	{
		/// <summary>
		/// These methods write to standard error and return 0, whereas Android's Log methods return
		/// the number of bytes written.
		/// </summary>
		public static int Debug (string tag, string msg) { Console.Error.WriteLine ("D/" + tag + ": " + msg); return 0; }
		public static int Info (string tag, string msg) { Console.Error.WriteLine ("I/" + tag + ": " + msg); return 0; }
		public static int Error (string tag, string msg) { Console.Error.WriteLine ("E/" + tag + ": " + msg); return 0; }
	}

	public static class Base64
	{
		/// <summary>
		/// The flags are ignored and Convert needs standard letters and full padding, so URL-safe
		/// or unpadded text throws FormatException here; Android decodes both.
		/// </summary>
		public static byte [] Decode (string str, Base64Flags flags) => Convert.FromBase64String (str);
	}

	[Flags]
	public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8 }
}

namespace Android.Net
{
	public abstract class Uri : Java.Lang.Object, IParcelable, Java.Lang.IComparable
	{
		public static readonly Uri Empty = new StringUri ("");
		public abstract string Scheme { get; }
		public abstract string Path { get; }
		public abstract string Host { get; }
		public abstract string Query { get; }
		public abstract string Fragment { get; }
		public abstract string SchemeSpecificPart { get; }
		public abstract string EncodedPath { get; }
		public abstract int Port { get; }
		public abstract string LastPathSegment { get; }
		public abstract IList<string> PathSegments { get; }
		public abstract string GetQueryParameter (string key);
		public int CompareTo (Java.Lang.Object o) => string.CompareOrdinal (ToString (), o?.ToString ());
		public override bool Equals (object obj) => obj is Uri u && u.ToString () == ToString ();
		public override int GetHashCode () => ToString ().GetHashCode ();
		public static Uri Parse (string uriString) => new StringUri (uriString);
		public static Uri FromFile (Java.IO.File file) => new StringUri ("file://" + file.AbsolutePath.Replace ('\\', '/'));
		public static Uri FromParts (string scheme, string ssp, string fragment) => new StringUri (scheme + ":" + System.Uri.EscapeDataString (ssp ?? "") + (fragment != null ? "#" + System.Uri.EscapeDataString (fragment) : ""));
		public static string Encode (string s) => s == null ? null : System.Uri.EscapeDataString (s);
		public static string Decode (string s) => s == null ? null : System.Uri.UnescapeDataString (s);

		public sealed class Builder : Java.Lang.Object
		{
			string scheme, authority, path = "", query, fragment;
			public Builder () { }
			internal Builder (string s)
			{
				var u = new StringUri (s);
				scheme = u.Scheme; authority = u.Authority; path = u.EncodedPath ?? ""; query = u.Query; fragment = u.Fragment;
			}
			public Builder Scheme (string s) { scheme = s; return this; }
			public Builder Authority (string a) { authority = a; return this; }
			/// <summary>
			/// Path, Query and Fragment store text unencoded here; Android's Builder encodes it,
			/// keeping the slashes in a path.
			/// </summary>
			public Builder Path (string p) { path = p; return this; }
			public Builder EncodedPath (string p) { path = p; return this; }
			public Builder Query (string q) { query = q; return this; }
			public Builder Fragment (string f) { fragment = f; return this; }
			public Uri Build () => new StringUri ((scheme != null ? scheme + ":" : "") + (authority != null ? "//" + authority : "") + path + (query != null ? "?" + query : "") + (fragment != null ? "#" + fragment : ""));
		}

		sealed class StringUri : Uri
		{
			readonly string s;
			public StringUri (string s) { this.s = s ?? ""; }
			int SchemeEnd { get { int c = s.IndexOf (':'); int sl = s.IndexOf ('/'); return c > 0 && (sl < 0 || c < sl) ? c : -1; } }
			string Rest => SchemeEnd >= 0 ? s.Substring (SchemeEnd + 1) : s;
			string NoFragment => Rest.Split ('#') [0];
			public override string Scheme => SchemeEnd >= 0 ? s.Substring (0, SchemeEnd) : null;
			public override string SchemeSpecificPart => Decode (NoFragment);
			public string Authority { get { var r = NoFragment; if (!r.StartsWith ("//")) return null; r = r.Substring (2); int e = r.IndexOfAny (new [] { '/', '?' }); return e < 0 ? r : r.Substring (0, e); } }
			public override string Host { get { var a = Authority; if (a == null) return null; a = a.Substring (a.IndexOf ('@') + 1); int c = a.LastIndexOf (':'); return c >= 0 && !a.EndsWith ("]") ? a.Substring (0, c) : a; } }
			public override int Port { get { var a = Authority; int c = a?.LastIndexOf (':') ?? -1; return c >= 0 && int.TryParse (a.Substring (c + 1), out var p) ? p : -1; } }
			public override string EncodedPath { get { var r = NoFragment.Split ('?') [0]; if (r.StartsWith ("//")) { r = r.Substring (2); int e = r.IndexOf ('/'); r = e < 0 ? "" : r.Substring (e); } return SchemeEnd >= 0 && !NoFragment.StartsWith ("//") && !r.StartsWith ("/") ? null : r; } }
			public override string Path => EncodedPath == null ? null : Decode (EncodedPath);
			public override string Query { get { var r = NoFragment; int q = r.IndexOf ('?'); return q < 0 ? null : r.Substring (q + 1); } }
			public override string Fragment { get { int f = s.IndexOf ('#'); return f < 0 ? null : Decode (s.Substring (f + 1)); } }
			public override IList<string> PathSegments => Array.ConvertAll ((EncodedPath ?? "").Split ('/', StringSplitOptions.RemoveEmptyEntries), Decode);
			public override string LastPathSegment { get { var p = PathSegments; return p.Count == 0 ? null : p [p.Count - 1]; } }
			public override string GetQueryParameter (string key)
			{
				foreach (var p in (Query ?? "").Split ('&', StringSplitOptions.RemoveEmptyEntries)) {
					var kv = p.Split ('=', 2);
					if (Decode (kv [0]) == key) return kv.Length > 1 ? Decode (kv [1].Replace ('+', ' ')) : "";
				}
				return null;
			}
			public override string ToString () => s;
		}
	}

	public class ConnectivityManager : Java.Lang.Object { }
}

namespace Android.Database
{
	public interface ICursor : Java.IO.ICloseable
	{
		int Count { get; }
		int Position { get; }
		bool IsAfterLast { get; }
		bool IsClosed { get; }
		string [] GetColumnNames ();
		int GetColumnIndex (string columnName);
		int GetColumnIndexOrThrow (string columnName);
		bool MoveToFirst ();
		bool MoveToNext ();
		bool MoveToPosition (int position);
		string GetString (int columnIndex);
		int GetInt (int columnIndex);
		long GetLong (int columnIndex);
		double GetDouble (int columnIndex);
		byte [] GetBlob (int columnIndex);
		bool IsNull (int columnIndex);
	}

	/// <summary>A cursor over no rows (the stand-in device holds no contacts, calendars or media).</summary>
	public sealed class EmptyCursor : Java.Lang.Object, ICursor
	{
		readonly string [] columns;
		public EmptyCursor (string [] columns) { this.columns = columns ?? new string [0]; }
		public int Count => 0;
		public int Position => -1;
		public bool IsAfterLast => true;
		public bool IsClosed { get; private set; }
		public string [] GetColumnNames () => columns;
		public int GetColumnIndex (string columnName) => Array.IndexOf (columns, columnName);
		public int GetColumnIndexOrThrow (string columnName) { int i = GetColumnIndex (columnName); if (i < 0) throw new Java.Lang.IllegalArgumentException (columnName); return i; }
		public bool MoveToFirst () => false;
		public bool MoveToNext () => false;
		public bool MoveToPosition (int position) => false;
		public string GetString (int columnIndex) => throw new CursorIndexOutOfBoundsException ();
		public int GetInt (int columnIndex) => throw new CursorIndexOutOfBoundsException ();
		public long GetLong (int columnIndex) => throw new CursorIndexOutOfBoundsException ();
		public double GetDouble (int columnIndex) => throw new CursorIndexOutOfBoundsException ();
		public byte [] GetBlob (int columnIndex) => throw new CursorIndexOutOfBoundsException ();
		public bool IsNull (int columnIndex) => true;
		public void Close () => IsClosed = true;
	}

	public class CursorIndexOutOfBoundsException : Java.Lang.RuntimeException { }

	public abstract class ContentObserver : Java.Lang.Object
	{
		protected ContentObserver (Handler handler) { }
	}
}

namespace Android.Accounts
{
	public class Account : Java.Lang.Object, IParcelable
	{
		public Account (string name, string type) { Name = name; Type = type; }
		public string Name { get; }
		public string Type { get; }
	}

	/// <summary>Accounts added by the app are kept for the process's lifetime.</summary>
	public class AccountManager : Java.Lang.Object
	{
		static readonly List<Account> accounts = new List<Account> ();
		public static AccountManager Get (Context context) => (AccountManager) context.GetSystemService (Context.AccountService);
		/// <summary>
		/// The password and userdata are dropped here; Android stores both with the account.
		/// </summary>
		public bool AddAccountExplicitly (Account account, string password, Bundle userdata)
		{
			lock (accounts) {
				if (accounts.Exists (a => a.Name == account.Name && a.Type == account.Type)) return false;
				accounts.Add (account);
				return true;
			}
		}
		public Account [] GetAccounts () { lock (accounts) return accounts.ToArray (); }
	}

	public class AccountAuthenticatorResponse : Java.Lang.Object, IParcelable
	{
		public void OnError (int errorCode, string errorMessage) { }
	}

	public class NetworkErrorException : Android.Util.AndroidException { }

	public abstract class AbstractAccountAuthenticator : Java.Lang.Object
	{
		protected AbstractAccountAuthenticator (Context context) { }
		public IBinder IBinder { get; } = new Binder ();
		public abstract Bundle AddAccount (AccountAuthenticatorResponse response, string accountType, string authTokenType, string [] requiredFeatures, Bundle options);
		public abstract Bundle ConfirmCredentials (AccountAuthenticatorResponse response, Account account, Bundle options);
		public abstract Bundle EditProperties (AccountAuthenticatorResponse response, string accountType);
		public abstract Bundle GetAuthToken (AccountAuthenticatorResponse response, Account account, string authTokenType, Bundle options);
		public abstract string GetAuthTokenLabel (string authTokenType);
		public abstract Bundle HasFeatures (AccountAuthenticatorResponse response, Account account, string [] features);
		public abstract Bundle UpdateCredentials (AccountAuthenticatorResponse response, Account account, string authTokenType, Bundle options);
	}
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences (Context context) => context.GetSharedPreferences (Android.App.Application.StandInPackageName + "_preferences", FileCreationMode.Private);
	}
}

namespace Android
{
	public static partial class Manifest
	{
		public static class Permission
		{
			public const string ReadContacts = "android.permission.READ_CONTACTS";
			public const string ReadCalendar = "android.permission.READ_CALENDAR";
			public const string Camera = "android.permission.CAMERA";
			public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
		}
	}
}

namespace Android.Appwidget
{
	/// <summary>Widgets have no home screen to appear on; updates are kept so the launcher may show them.</summary>
	public class AppWidgetManager : Java.Lang.Object
	{
		public const string ExtraAppwidgetId = "appWidgetId";
		public const string ExtraAppwidgetIds = "appWidgetIds";
		public const string ActionAppwidgetUpdate = "android.appwidget.action.APPWIDGET_UPDATE";
		static readonly AppWidgetManager instance = new AppWidgetManager ();
		public static AppWidgetManager GetInstance (Context context) => instance;
		/// <summary>
		/// This always returns an empty array here; Android returns the ids of the provider's
		/// placed widgets.
		/// </summary>
		public int [] GetAppWidgetIds (ComponentName provider) => new int [0];
		/// <summary>
		/// The update methods have empty bodies, so the views are dropped; Android sends them to
		/// the widget host.
		/// </summary>
		public void UpdateAppWidget (int appWidgetId, Android.Widget.RemoteViews views) { }
		public void UpdateAppWidget (int [] appWidgetIds, Android.Widget.RemoteViews views) { }
		public void UpdateAppWidget (ComponentName provider, Android.Widget.RemoteViews views) { }
		public void NotifyAppWidgetViewDataChanged (int [] appWidgetIds, int viewId) { }
		public void NotifyAppWidgetViewDataChanged (int appWidgetId, int viewId) { }
	}

	public class AppWidgetProvider : BroadcastReceiver
	{
		public AppWidgetProvider () { }
		protected AppWidgetProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public override void OnReceive (Context context, Intent intent)
		{
			// Only the update action is handled here, with ids read as a string array and parsed;
			// Android reads an int array, calls OnUpdate only when that array is non-empty, and
			// also dispatches the enabled, disabled, deleted and restored actions.
			if (intent?.Action == AppWidgetManager.ActionAppwidgetUpdate)
				OnUpdate (context, AppWidgetManager.GetInstance (context), intent.Extras?.GetStringArray (AppWidgetManager.ExtraAppwidgetIds) is string [] s ? Array.ConvertAll (s, int.Parse) : new int [0]);
		}
		public virtual void OnUpdate (Context context, AppWidgetManager appWidgetManager, int [] appWidgetIds) { }
		public virtual void OnEnabled (Context context) { }
		public virtual void OnDisabled (Context context) { }
		public virtual void OnDeleted (Context context, int [] appWidgetIds) { }
		public virtual void OnRestored (Context context, int [] oldWidgetIds, int [] newWidgetIds) { }
	}
}
