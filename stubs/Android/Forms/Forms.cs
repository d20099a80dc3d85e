// Stand-in of Xamarin.Forms.Platform.Android (Forms.Init and the platform services): makes the real Xamarin.Forms
// core run headless. Work for the main thread goes to the UI thread's queue; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static bool IsInitialized { get; private set; }
		public static Context Context { get; private set; }

		/// <summary>Folder for what Forms itself keeps (application properties, image cache): the app's files folder.</summary>
		public static string DataFolder => (Context ?? global::Android.App.Application.Context)?.FilesDir?.AbsolutePath;

		public static void Init (Context activity, Bundle bundle)
		{
			Context = activity;
			if (IsInitialized)
				return;
			UiThread.Start ();
			Device.PlatformServices = new AndroidPlatformServices ();
			Device.Info = new AndroidDeviceInfo ();
			// The idiom is always Phone here, whereas Xamarin.Forms picks it from the device's
			// screen configuration.
			Device.SetIdiom (TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, AndroidSystemResourcesProvider> ();
			DependencyService.Register<IDeserializer, AndroidDeserializer> ();
			IsInitialized = true;
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class AndroidPlatformServices : IPlatformServices
	{
		static readonly HttpClient http = new HttpClient ();

		public bool IsInvokeRequired => !UiThread.IsCurrent;
		public string RuntimePlatform => Device.Android;
		/// <summary>
		/// The theme follows only AppCompatDelegate's default night mode here, not the night bits
		/// of the current configuration's UI mode as in Xamarin.Forms.
		/// </summary>
		public OSAppTheme RequestedTheme => AndroidX.AppCompat.App.AppCompatDelegate.DefaultNightMode == AndroidX.AppCompat.App.AppCompatDelegate.ModeNightYes ? OSAppTheme.Dark : OSAppTheme.Light;

		public void BeginInvokeOnMainThread (Action action) => UiThread.Post (action);
		public Ticker CreateTicker () => new UiTicker ();
		public Assembly[] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ();
		public string GetHash (string input) => Hex (SHA1.HashData (Encoding.UTF8.GetBytes (input)));
		public string GetMD5Hash (string input) => Hex (MD5.HashData (Encoding.UTF8.GetBytes (input)));
		static string Hex (byte[] data) => string.Concat (data.Select (b => b.ToString ("x2")));
		public Color GetNamedColor (string name) => Color.Default;
		public IIsolatedStorageFile GetUserStoreForApplication () => new FolderStorage (Path.Combine (Forms.DataFolder, "forms-store"));
		public void QuitApplication () { }
		/// <summary>
		/// Every native size is zero here, unlike Xamarin.Forms, which measures the element's
		/// renderer.
		/// </summary>
		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest (new Size (0, 0));

		/// <summary>The URIs the app asked the system to open, in order (a host has no browser).</summary>
		public static readonly List<Uri> OpenedUris = new List<Uri> ();
		public void OpenUriAction (Uri uri) { lock (OpenedUris) OpenedUris.Add (uri); }

		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size) {
			case NamedSize.Micro: return 10;
			case NamedSize.Small: return 14;
			case NamedSize.Medium: return 17;
			case NamedSize.Large: return 22;
			case NamedSize.Body: return 16;
			case NamedSize.Caption: return 12;
			case NamedSize.Header: return 14;
			case NamedSize.Title: return 24;
			case NamedSize.Subtitle: return 16;
			default: return 14;
			}
		}

		public async Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken)
		{
			var response = await http.GetAsync (uri, cancellationToken).ConfigureAwait (false);
			return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync ().ConfigureAwait (false) : null;
		}

		public void StartTimer (TimeSpan interval, Func<bool> callback)
		{
			long ms = (long) interval.TotalMilliseconds;
			Action tick = null;
			tick = () => { if (callback ()) UiThread.PostDelayed (tick, ms); };
			UiThread.PostDelayed (tick, ms);
		}

		sealed class UiTicker : Ticker
		{
			bool enabled;
			protected override void EnableTimer ()
			{
				if (enabled)
					return;
				enabled = true;
				long start = System.Environment.TickCount64;
				Action frame = null;
				// Frames come every 16 ms through the UI thread queue, with the milliseconds since
				// enabling, not from Android's animation frame callbacks.
				frame = () => { if (!enabled) return; SendSignals ((int) (System.Environment.TickCount64 - start)); UiThread.PostDelayed (frame, 16); };
				UiThread.PostDelayed (frame, 16);
			}
			protected override void DisableTimer () => enabled = false;
		}

		sealed class FolderStorage : IIsolatedStorageFile
		{
			readonly string root;
			public FolderStorage (string root) { this.root = root; Directory.CreateDirectory (root); }
			string P (string path) => Path.Combine (root, path.TrimStart ('/', '\\'));
			public Task CreateDirectoryAsync (string path) { Directory.CreateDirectory (P (path)); return Task.CompletedTask; }
			public Task<bool> GetDirectoryExistsAsync (string path) => Task.FromResult (Directory.Exists (P (path)));
			public Task<bool> GetFileExistsAsync (string path) => Task.FromResult (File.Exists (P (path)));
			public Task<DateTimeOffset> GetLastWriteTimeAsync (string path) => Task.FromResult (new DateTimeOffset (File.GetLastWriteTimeUtc (P (path))));
			public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access) => OpenFileAsync (path, mode, access, FileShare.Read);
			public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream> (new FileStream (P (path), mode, access, share));
		}
	}

	public class AndroidDeviceInfo : DeviceInfo
	{
		/// <summary>
		/// The screen is a fixed 1080x1920 at density 2.625, not read from the display. The scaled
		/// size is about 411.4 by 731.4.
		/// </summary>
		public override Size PixelScreenSize => new Size (1080, 1920);
		public override Size ScaledScreenSize => new Size (1080 / ScalingFactor, 1920 / ScalingFactor);
		public override double ScalingFactor => 2.625;
	}

	public class AndroidSystemResourcesProvider : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources ()
		{
			var resources = new ResourceDictionary ();
			void Add (string key, double size) => resources[key] = new Style (typeof (Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
			Add (Device.Styles.TitleStyleKey, 24);
			Add (Device.Styles.SubtitleStyleKey, 16);
			Add (Device.Styles.BodyStyleKey, 16);
			Add (Device.Styles.CaptionStyleKey, 12);
			Add (Device.Styles.ListItemTextStyleKey, 16);
			Add (Device.Styles.ListItemDetailTextStyleKey, 14);
			return resources;
		}
	}

	/// <summary>Keeps Application.Properties in a file in the device data folder, as the platform does.</summary>
	public class AndroidDeserializer : IDeserializer
	{
		static string FilePath => Path.Combine (Forms.DataFolder, "PropertyStore.forms");

		public Task<IDictionary<string, object>> DeserializePropertiesAsync ()
		{
			IDictionary<string, object> result = new Dictionary<string, object> ();
			try {
				if (File.Exists (FilePath))
					foreach (var line in File.ReadAllLines (FilePath)) {
						int tab = line.IndexOf ('\t');
						if (tab > 0)
							result[Uri.UnescapeDataString (line.Substring (0, tab))] = Decode (line.Substring (tab + 1));
					}
			} catch (IOException) {
			}
			return Task.FromResult (result);
		}

		public Task SerializePropertiesAsync (IDictionary<string, object> properties)
		{
			Directory.CreateDirectory (Forms.DataFolder);
			// Each property is written as one line of escaped key, a tab, the type name, a tab,
			// and escaped invariant text. Xamarin.Forms uses a DataContractSerializer file
			// instead.
			File.WriteAllLines (FilePath, properties.Where (p => p.Value != null).Select (p => Uri.EscapeDataString (p.Key) + "\t" + Encode (p.Value)));
			return Task.CompletedTask;
		}

		static string Encode (object value) =>
			value.GetType ().FullName + "\t" + Uri.EscapeDataString (Convert.ToString (value, System.Globalization.CultureInfo.InvariantCulture));

		static object Decode (string text)
		{
			int tab = text.IndexOf ('\t');
			var type = Type.GetType (text.Substring (0, tab));
			var value = Uri.UnescapeDataString (text.Substring (tab + 1));
			return type == null || type == typeof (string) ? value : Convert.ChangeType (value, type, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
