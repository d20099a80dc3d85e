// Stand-in of the Android host (Android.Webkit, Android.Media, Android.Provider, Android.Hardware, Android.Resource):
// there is no browser engine, microphone, speaker or camera; these keep the values they are given.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
	public enum CacheModes { Default = -1, NoCache = 2, CacheElseNetwork = 1, CacheOnly = 3 }
	public enum MixedContentHandling { AlwaysAllow = 0, NeverAllow = 1, CompatibilityMode = 2 }

	public abstract class WebSettings : Java.Lang.Object
	{
		public abstract bool JavaScriptEnabled { get; set; }
		public abstract bool DomStorageEnabled { get; set; }
		public abstract bool LoadWithOverviewMode { get; set; }
		public abstract bool UseWideViewPort { get; set; }
		public abstract bool AllowFileAccess { get; set; }
		public abstract bool AllowContentAccess { get; set; }
		public abstract bool BuiltInZoomControls { get; set; }
		public abstract bool DisplayZoomControls { get; set; }
		public abstract bool JavaScriptCanOpenWindowsAutomatically { get; set; }
		public abstract bool MediaPlaybackRequiresUserGesture { get; set; }
		public abstract CacheModes CacheMode { get; set; }
		public abstract string DefaultTextEncodingName { get; set; }
		public abstract string UserAgentString { get; set; }
		public abstract int TextZoom { get; set; }
		public abstract MixedContentHandling MixedContentMode { get; set; }
		public abstract void SetSupportZoom (bool support);
		public abstract void SetSupportMultipleWindows (bool support);
		public abstract void SetLayoutAlgorithm (LayoutAlgorithm l);
		public abstract void SetAppCacheEnabled (bool flag);
		public sealed class LayoutAlgorithm : Java.Lang.Object
		{
			public static readonly LayoutAlgorithm Normal = new LayoutAlgorithm (), SingleColumn = new LayoutAlgorithm (), NarrowColumns = new LayoutAlgorithm (), TextAutosizing = new LayoutAlgorithm ();
		}
	}

	sealed class WebSettingsImpl : WebSettings
	{
		public override bool JavaScriptEnabled { get; set; }
		public override bool DomStorageEnabled { get; set; }
		public override bool LoadWithOverviewMode { get; set; }
		public override bool UseWideViewPort { get; set; }
		public override bool AllowFileAccess { get; set; }
		/// <summary>
		/// These auto-properties start false here, whereas Android's default is true for
		/// AllowContentAccess and MediaPlaybackRequiresUserGesture.
		/// </summary>
		public override bool AllowContentAccess { get; set; }
		public override bool BuiltInZoomControls { get; set; }
		public override bool DisplayZoomControls { get; set; }
		public override bool JavaScriptCanOpenWindowsAutomatically { get; set; }
		public override bool MediaPlaybackRequiresUserGesture { get; set; }
		/// <summary>
		/// CacheMode starts at 0, which is none of the named CacheModes; Android starts at Default.
		/// </summary>
		public override CacheModes CacheMode { get; set; }
		public override string DefaultTextEncodingName { get; set; }
		public override string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 13) NorvoNoStandIn";
		public override int TextZoom { get; set; } = 100;
		public override MixedContentHandling MixedContentMode { get; set; }
		public override void SetSupportZoom (bool support) { }
		public override void SetSupportMultipleWindows (bool support) { }
		public override void SetLayoutAlgorithm (LayoutAlgorithm l) { }
		public override void SetAppCacheEnabled (bool flag) { }
	}

	public interface IValueCallback : IJavaObject { void OnReceiveValue (Java.Lang.Object value); }

	public interface IWebResourceRequest : IJavaObject
	{
		Android.Net.Uri Url { get; }
		string Method { get; }
		IDictionary<string, string> RequestHeaders { get; }
		bool IsForMainFrame { get; }
		bool HasGesture { get; }
		bool IsRedirect { get; }
	}

	public class WebResourceResponse : Java.Lang.Object
	{
		public WebResourceResponse (string mimeType, string encoding, Stream data) { MimeType = mimeType; Encoding = encoding; Data = data; }
		/// <summary>
		/// There is no check of statusCode or reasonPhrase here; Android throws
		/// IllegalArgumentException for an out-of-range status code or an empty reason phrase.
		/// </summary>
		public WebResourceResponse (string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, Stream data) : this (mimeType, encoding, data) { StatusCode = statusCode; ReasonPhrase = reasonPhrase; ResponseHeaders = responseHeaders; }
		public string MimeType { get; set; }
		public string Encoding { get; set; }
		public Stream Data { get; set; }
		public int StatusCode { get; private set; } = 200;
		public string ReasonPhrase { get; private set; }
		public IDictionary<string, string> ResponseHeaders { get; set; }
	}

	public class WebResourceError : Java.Lang.Object
	{
		/// <summary>
		/// These are fixed values here; Android reports the actual failure's description and code.
		/// </summary>
		public string Description => "";
		public ClientError ErrorCode => ClientError.Unknown;
	}

	public enum ClientError { Unknown = -1, HostLookup = -2, Connect = -6, Timeout = -8 }

	public class WebViewClient : Java.Lang.Object
	{
		public WebViewClient () { }
		protected WebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url) => false;
		public virtual bool ShouldOverrideUrlLoading (WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading (view, request?.Url?.ToString ());
		public virtual void OnPageStarted (WebView view, string url, Bitmap favicon) { }
		public virtual void OnPageFinished (WebView view, string url) { }
		public virtual void OnLoadResource (WebView view, string url) { }
		public virtual WebResourceResponse ShouldInterceptRequest (WebView view, IWebResourceRequest request) => null;
	}

	public class WebChromeClient : Java.Lang.Object
	{
	}

	[AttributeUsage (AttributeTargets.Method)]
	public sealed class JavascriptInterfaceAttribute : Attribute { }

	/// <summary>No engine: a page load fetches a web address (GET with the headers given, or the response the client
	/// gives for the request) and keeps its text, then tells the client that the page started and finished; scripts
	/// return null.</summary>
	public class WebView : AbsoluteLayoutBase
	{
		WebViewClient client;
		readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object> ();
		public WebView (Context context) : base (context) { }
		public WebView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected WebView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public WebSettings Settings { get; } = new WebSettingsImpl ();
		public string Url { get; private set; }
		public string Title { get; private set; }
		public int Progress { get; private set; }
		public bool VerticalScrollBarEnabled { get; set; }
		public void SetWebViewClient (WebViewClient client) => this.client = client;
		public WebViewClient WebViewClient => client;
		/// <summary>
		/// Objects are only stored here; with no script engine nothing calls them, unlike Android,
		/// which exposes their JavascriptInterface methods to page scripts.
		/// </summary>
		public void AddJavascriptInterface (Java.Lang.Object @object, string name) => interfaces [name] = @object;
		public void RemoveJavascriptInterface (string name) => interfaces.Remove (name);
		/// <summary>The text of the page on show (HTML as loaded), or null.</summary>
		public string PageText { get; private set; }
		public void LoadUrl (string url) => Load (url, null);
		public void LoadUrl (string url, IDictionary<string, string> additionalHttpHeaders) => Load (url, additionalHttpHeaders);
		public void LoadData (string data, string mimeType, string encoding) => Show ("data:" + mimeType, encoding == "base64" ? System.Text.Encoding.UTF8.GetString (Convert.FromBase64String (data)) : data);
		public void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Show (baseUrl ?? "about:blank", data);
		public void Reload () => Load (Url, null);
		public void EvaluateJavascript (string script, IValueCallback resultCallback) => Android.OS.Looper.MainLooper.Post (() => resultCallback?.OnReceiveValue (null));
		public void ClearCache (bool includeDiskFiles) { }
		public void Destroy () { }
		static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient ();
		void Load (string url, IDictionary<string, string> headers)
		{
			Url = url;
			// Any address not starting with http (file, content, about and so on) is shown at once
			// with null text and nothing is read from it, while Android loads such pages.
			if (!(url?.StartsWith ("http", StringComparison.OrdinalIgnoreCase) ?? false)) {
				Show (url, null);
				return;
			}
			var request = new Request (url, headers);
			System.Threading.Tasks.Task.Run (async () => { // the engine loads off the UI thread; the client may answer the request itself
				string text = null;
				try {
					var response = client?.ShouldInterceptRequest (this, request);
					if (response?.Data != null)
						text = await new StreamReader (response.Data).ReadToEndAsync ();
					else {
						var get = new System.Net.Http.HttpRequestMessage (System.Net.Http.HttpMethod.Get, url);
						foreach (var header in request.RequestHeaders)
							get.Headers.TryAddWithoutValidation (header.Key, header.Value);
						using var answer = await http.SendAsync (get);
						text = await answer.Content.ReadAsStringAsync ();
					}
				} catch (Exception ex) when (ex is System.Net.Http.HttpRequestException || ex is System.Net.WebException || ex is IOException) {
				}
				Show (url, text);
			});
		}
		/// <summary>
		/// OnPageStarted fires only after the text is fetched, right before OnPageFinished, while
		/// Android fires it when loading begins. Title stays null here, and Progress stays 100
		/// after the first load.
		/// </summary>
		void Show (string url, string text) => Android.OS.Looper.MainLooper.Post (() => {
			client?.OnPageStarted (this, url, null);
			PageText = text;
			Progress = 100;
			client?.OnPageFinished (this, url);
		});
		sealed class Request : Java.Lang.Object, IWebResourceRequest
		{
			public Request (string url, IDictionary<string, string> headers) { Url = Android.Net.Uri.Parse (url); RequestHeaders = headers ?? new Dictionary<string, string> (); }
			public Android.Net.Uri Url { get; }
			public string Method => "GET";
			public IDictionary<string, string> RequestHeaders { get; }
			public bool IsForMainFrame => true;
			public bool HasGesture => false;
			public bool IsRedirect => false;
		}
	}

	public abstract class AbsoluteLayoutBase : ViewGroup
	{
		protected AbsoluteLayoutBase (Context context) : base (context) { }
		protected AbsoluteLayoutBase (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AbsoluteLayoutBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class CookieManager : Java.Lang.Object
	{
		static readonly CookieManager instance = new CookieManager ();
		public static CookieManager Instance => instance;
		public void Flush () { }
	}

	public static class MimeTypeMap
	{
	}
}

namespace Android.Media
{
	public class AudioAttributes : Java.Lang.Object { }
	public enum RingtoneType { Alarm = 4, All = 7, Notification = 2, Ringtone = 1 }
	public static class RingtoneManager
	{
		/// <summary>
		/// The type is ignored, so every type gives the notification sound address; Android returns
		/// the ringtone or alarm sound address for those types.
		/// </summary>
		public static Android.Net.Uri GetDefaultUri (RingtoneType type) => Android.Net.Uri.Parse ("content://settings/system/notification_sound");
	}
	public enum AudioSource { Default = 0, Mic = 1, VoiceCommunication = 7 }
	public enum OutputFormat { Default = 0, ThreeGpp = 1, Mpeg4 = 2, AacAdts = 6 }
	public enum AudioEncoder { Default = 0, Aac = 3, HeAac = 4, AmrNb = 1 }

	/// <summary>No microphone: recording writes an empty file; amplitudes are zero.</summary>
	public class MediaRecorder : Java.Lang.Object
	{
		string output;
		public event EventHandler<ErrorEventArgs> Error;
		public event EventHandler<InfoEventArgs> Info;
		public int MaxAmplitude => 0;
		public void SetAudioSource (AudioSource source) { }
		public void SetOutputFormat (OutputFormat format) { }
		public void SetAudioEncoder (AudioEncoder encoder) { }
		public void SetAudioSamplingRate (int rate) { }
		public void SetOutputFile (string path) => output = path;
		public void Prepare () { }
		/// <summary>
		/// There are no state checks: Start writes an empty file at the output path, or nothing
		/// when no path is set, whereas Android throws IllegalStateException when Start comes
		/// before Prepare. Error and Info are never raised here.
		/// </summary>
		public void Start () { if (output != null) File.WriteAllBytes (output, new byte [0]); }
		public void Stop () { }
		public void Reset () { }
		public void Release () { }
		public void Pause () { }
		public void Resume () { }
		public class ErrorEventArgs : EventArgs
		{
			public ErrorEventArgs (MediaRecorder mr, MediaRecorderError what, int extra) { Mr = mr; What = what; Extra = extra; }
			public MediaRecorder Mr { get; }
			public MediaRecorderError What { get; }
			public int Extra { get; }
		}
		public class InfoEventArgs : EventArgs { }
	}

	public enum MediaRecorderError { Unknown = 1, ServerDied = 100 }

	/// <summary>No speaker: playing completes at once on the UI thread.</summary>
	public class MediaPlayer : Java.Lang.Object
	{
		public event EventHandler Completion;
		public event EventHandler Prepared;
		public bool IsPlaying { get; private set; }
		public int CurrentPosition => 0;
		public int Duration => 0;
		public static MediaPlayer Create (Context context, Android.Net.Uri uri) => new MediaPlayer ();
		public static MediaPlayer Create (Context context, int resid) => new MediaPlayer ();
		public void Prepare () { }
		/// <summary>
		/// Completion is posted to the main looper right away, and Prepared is never raised;
		/// Android plays for the media's duration first.
		/// </summary>
		public void Start () { IsPlaying = true; Android.OS.Looper.MainLooper.Post (() => { IsPlaying = false; Completion?.Invoke (this, EventArgs.Empty); }); }
		public void Pause () => IsPlaying = false;
		public void Stop () => IsPlaying = false;
		public void Reset () => IsPlaying = false;
		public void Release () => IsPlaying = false;
	}
}

namespace Android.Provider
{
	public static class Settings
	{
		public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
		public const string ActionRequestScheduleExactAlarm = "android.settings.REQUEST_SCHEDULE_EXACT_ALARM";
		public static class Secure
		{
			public const string AndroidId = "android_id";
			/// <summary>
			/// This gives one fixed value for AndroidId and null for every other name, whereas
			/// Android reads the device's settings.
			/// </summary>
			public static string GetString (ContentResolver resolver, string name) => name == AndroidId ? "0000000000000000" : null;
		}
	}

	public static class CalendarContract
	{
		public const string ExtraEventBeginTime = "beginTime";
		public const string ExtraEventEndTime = "endTime";
		public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse ("content://com.android.calendar");
		public static class Events
		{
			public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse ("content://com.android.calendar/events");
			public static class InterfaceConsts
			{
				public const string Id = "_id", Title = "title", Description = "description", EventLocation = "eventLocation", AllDay = "allDay";
				public const string CalendarId = "calendar_id", AccountName = "account_name", Dtstart = "dtstart", Dtend = "dtend", Deleted = "deleted";
			}
		}
		public static class Calendars
		{
			public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse ("content://com.android.calendar/calendars");
			public static class InterfaceConsts
			{
				public const string Id = "_id", CalendarDisplayName = "calendar_displayName", AccountName = "account_name", AccountType = "account_type";
				public const string SyncEvents = "sync_events", Visible = "visible", CalendarAccessLevel = "calendar_access_level";
			}
		}
		public static class Instances
		{
			public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse ("content://com.android.calendar/instances/when");
			public static Android.Database.ICursor Query (ContentResolver cr, string [] projection, long begin, long end) => cr.Query (Android.Net.Uri.Parse ("content://com.android.calendar/instances/when/" + begin + "/" + end), projection, null, null, null);
			public static class InterfaceConsts
			{
				public const string Id = "_id", EventId = "event_id", Begin = "begin", End = "end", CalendarId = "calendar_id", Title = "title", AllDay = "allDay";
			}
		}
	}

	public static class ContactsContract
	{
		public static class Contacts
		{
			public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse ("content://com.android.contacts/contacts");
		}
		public static class Data
		{
			public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse ("content://com.android.contacts/data");
		}
		public static class RawContacts
		{
			public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse ("content://com.android.contacts/raw_contacts");
			public const string ContentType = "vnd.android.cursor.dir/raw_contact";
		}
		public static class Intents
		{
			public static class Insert
			{
				public const string Name = "name";
				public const string Email = "email";
				public const string Phone = "phone";
			}
		}
	}

	public static class MediaStore
	{
		public static class Downloads
		{
			public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse ("content://media/external/downloads");
		}
		public static class IMediaColumns
		{
			public const string DisplayName = "_display_name";
			public const string MimeType = "mime_type";
			public const string DateAdded = "date_added";
			public const string Size = "_size";
		}
	}

	public static class OpenableColumns
	{
		public const string DisplayName = "_display_name";
		public const string Size = "_size";
	}
}

namespace Android.Hardware
{
	public enum CameraFacing { Back = 0, Front = 1 }

	/// <summary>The stand-in device has no camera (NumberOfCameras is 0).</summary>
	public class Camera : Java.Lang.Object
	{
		public static int NumberOfCameras => 0;
		public static Camera Open () => null;
		/// <summary>
		/// This gives null for any id, whereas Android throws RuntimeException when the camera
		/// can't be opened.
		/// </summary>
		public static Camera Open (int cameraId) => null;
		public static void GetCameraInfo (int cameraId, CameraInfo cameraInfo) { }
		public Parameters GetParameters () => new Parameters ();
		public void SetParameters (Parameters @params) { }
		public void SetDisplayOrientation (int degrees) { }
		public void SetPreviewDisplay (ISurfaceHolder holder) { }
		public void StartPreview () { }
		public void StopPreview () { }
		public void Release () { }
		public class CameraInfo : Java.Lang.Object
		{
			public CameraFacing Facing;
			public int Orientation;
		}
		public class Size : Java.Lang.Object
		{
			public Size (int width, int height) { Width = width; Height = height; }
			public int Width;
			public int Height;
		}
		public class Parameters : Java.Lang.Object
		{
			public IList<Size> SupportedPreviewSizes { get; } = new List<Size> ();
			public void SetPreviewSize (int width, int height) { }
		}
	}
}

namespace Android
{
	/// <summary>Ids of the platform's own resources that the app names.</summary>
	public static class Resource
	{
		public static class Animation { public const int FadeIn = 17432576, FadeOut = 17432577; }
		public static class Attribute { public const int StateChecked = 16842912, SelectableItemBackground = 16843534; }
		public static class Drawable { public const int DividerHorizontalBright = 17301522; }
		public static class Id { public const int Content = 16908290, Message = 16908299; }
		public static class String { public const int Ok = 17039370; }
	}
}

namespace Android.Renderscripts
{
	/// <summary>No GPU compute on the stand-in device.</summary>
	public class RenderScript : Java.Lang.Object
	{
		public static RenderScript Create (Context ctx) => new RenderScript ();
		public void Destroy () { }
	}
}

namespace Android.Hardware.Lights
{
	public class LightsManager : Java.Lang.Object { }
}

namespace Android.Net.Http
{
	public class SslError : Java.Lang.Object
	{
		public string Url { get; set; }
	}
}
