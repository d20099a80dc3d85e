// Stand-in of Xamarin.Essentials (the served package is only a reference assembly on net10.0).
// Called members only; device features answer as an Android device with no dialer would, the camera and pickers give
// the file NORVONO_PICK_FILE names (see MediaPicker), and everything the app asks to open is recorded in
// Launcher.Opened as a URI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public class FeatureNotSupportedException : NotSupportedException
	{
		public FeatureNotSupportedException() { }
		public FeatureNotSupportedException(string message) : base(message) { }
	}

	public class FeatureNotEnabledException : InvalidOperationException
	{
		public FeatureNotEnabledException() { }
		public FeatureNotEnabledException(string message) : base(message) { }
	}

	public enum AppTheme { Unspecified, Light, Dark }

	public static class AppInfo
	{
		// The package name MainActivity is registered under.
		public static string PackageName => "com.alrivan.droid.crm";
		/// <summary>
		/// RequestedTheme is fixed at Light in this stub, whatever the system setting, while the
		/// library reports the theme the device is using.
		/// </summary>
		public static AppTheme RequestedTheme => AppTheme.Light;
	}

	public readonly struct DevicePlatform : IEquatable<DevicePlatform>
	{
		readonly string name;
		DevicePlatform(string name) => this.name = name;
		public static DevicePlatform Android { get; } = new DevicePlatform("Android");
		public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
		public bool Equals(DevicePlatform other) => name == other.name;
		public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
		public override int GetHashCode() => name?.GetHashCode() ?? 0;
		public override string ToString() => name ?? string.Empty;
		public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
		public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
	}

	public static class DeviceInfo
	{
		/// <summary>
		/// Version and DeviceType are fixed in this stub, while the library reads them from the
		/// running device.
		/// </summary>
		public static Version Version { get; } = new Version(13, 0);
		public static DevicePlatform Platform => DevicePlatform.Android;
		public static DeviceType DeviceType => DeviceType.Virtual;
	}

	public enum DeviceType { Unknown, Physical, Virtual }

	public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

	public static class Connectivity
	{
		public static NetworkAccess NetworkAccess { get; private set; } = NetworkAccess.Internet;
		public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

		/// <summary>The device's network going off or on (the launcher's offline and online commands); while it is off, the
		/// host's HTTP handler (AndroidClientHandler in stubs/Android) fails each request as a phone with no network does.</summary>
		public static void Switch(bool online)
		{
			NetworkAccess = online ? NetworkAccess.Internet : NetworkAccess.None;
			ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess));
		}
	}

	public class ConnectivityChangedEventArgs : EventArgs
	{
		public ConnectivityChangedEventArgs(NetworkAccess access) => NetworkAccess = access;
		public NetworkAccess NetworkAccess { get; }
	}

	public static class Clipboard
	{
		public static string Text { get; private set; }

		public static Task SetTextAsync(string text)
		{
			Text = text;
			return Task.CompletedTask;
		}
	}

	public static class Launcher
	{
		static readonly List<string> opened = new List<string>();

		/// <summary>Every URI the app asked the device to open, oldest first.</summary>
		public static IReadOnlyList<string> Opened { get { lock (opened) return opened.ToArray(); } }
		public static string LastOpened { get { lock (opened) return opened.LastOrDefault(); } }

		internal static void Record(string uri) { lock (opened) opened.Add(uri); }

		/// <summary>
		/// Any URI gives true in this stub, even one that no app handles, while the library asks
		/// the system whether some app can open it.
		/// </summary>
		public static Task<bool> CanOpenAsync(string uri) => Task.FromResult(true);

		public static Task OpenAsync(string uri)
		{
			Record(uri);
			return Task.CompletedTask;
		}
	}

	public enum BrowserLaunchMode { SystemPreferred, External }
	public enum BrowserTitleMode { Default, Show, Hide }

	public class BrowserLaunchOptions
	{
		public BrowserLaunchMode LaunchMode { get; set; }
		public BrowserTitleMode TitleMode { get; set; }
		public System.Drawing.Color? PreferredToolbarColor { get; set; }
		public System.Drawing.Color? PreferredControlColor { get; set; }
	}

	public static class Browser
	{
		public static Task OpenAsync(string uri) => OpenAsync(uri, new BrowserLaunchOptions());
		public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => OpenAsync(uri, new BrowserLaunchOptions { LaunchMode = launchMode });

		/// <summary>
		/// This stub ignores the options and always gives true, while the library applies the
		/// launch mode, title mode and colours when it opens the page.
		/// </summary>
		public static Task<bool> OpenAsync(string uri, BrowserLaunchOptions options)
		{
			Launcher.Record(uri);
			return Task.FromResult(true);
		}
	}

	public class Placemark
	{
		public string Thoroughfare { get; set; }
		public string Locality { get; set; }
		public string AdminArea { get; set; }
		public string PostalCode { get; set; }
		public string CountryCode { get; set; }
	}

	public static class Map
	{
		public static Task OpenAsync(Placemark placemark)
		{
			var parts = new[] { placemark.Thoroughfare, placemark.Locality, placemark.AdminArea, placemark.PostalCode, placemark.CountryCode };
			Launcher.Record("geo:0,0?q=" + Uri.EscapeDataString(string.Join(" ", parts.Where(p => !string.IsNullOrWhiteSpace(p)))));
			return Task.CompletedTask;
		}
	}

	public static class PhoneDialer
	{
		/// <summary>
		/// This stub does not check the number, so a null or blank one is recorded as a bare
		/// "tel:", while the library throws ArgumentNullException.
		/// </summary>
		public static void Open(string number) => Launcher.Record("tel:" + number);
	}

	public class SmsMessage
	{
		public string Body { get; set; }
		public List<string> Recipients { get; set; } = new List<string>();
	}

	public static class Sms
	{
		public static Task ComposeAsync(SmsMessage message)
		{
			Launcher.Record("smsto:" + string.Join(",", message?.Recipients ?? new List<string>()) + "?body=" + Uri.EscapeDataString(message?.Body ?? string.Empty));
			return Task.CompletedTask;
		}
	}

	public class EmailMessage
	{
		public string Subject { get; set; }
		public string Body { get; set; }
		public List<string> To { get; set; } = new List<string>();
		public List<string> Cc { get; set; } = new List<string>();
		public List<string> Bcc { get; set; } = new List<string>();
	}

	public static class Email
	{
		public static Task ComposeAsync(string subject, string body) => ComposeAsync(new EmailMessage { Subject = subject, Body = body });

		public static Task ComposeAsync(EmailMessage message)
		{
			string Join(List<string> list) => Uri.EscapeDataString(string.Join(",", list ?? new List<string>()));
			Launcher.Record($"mailto:{string.Join(",", message.To ?? new List<string>())}?cc={Join(message.Cc)}&bcc={Join(message.Bcc)}"
				+ $"&subject={Uri.EscapeDataString(message.Subject ?? string.Empty)}&body={Uri.EscapeDataString(message.Body ?? string.Empty)}");
			return Task.CompletedTask;
		}
	}

	public static class Share
	{
		public static Task RequestAsync(string text)
		{
			Launcher.Record("share:" + Uri.EscapeDataString(text ?? string.Empty));
			return Task.CompletedTask;
		}
	}

	public class FileResult
	{
		public FileResult(string fullPath, string contentType = null)
		{
			FullPath = fullPath;
			FileName = Path.GetFileName(fullPath);
			ContentType = contentType;
		}

		public string FullPath { get; }
		public string FileName { get; set; }
		public string ContentType { get; set; }
		public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
	}

	public class FilePickerFileType
	{
		public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes) => FileTypes = fileTypes;
		internal IDictionary<DevicePlatform, IEnumerable<string>> FileTypes { get; }
	}

	public class PickOptions
	{
		public FilePickerFileType FileTypes { get; set; }
	}

	public class MediaPickerOptions
	{
		public string Title { get; set; }
	}

	// The device's camera roll is the one file NORVONO_PICK_FILE names: when it is set, the camera is there and a
	// capture or a pick gives that file; when it is not, there is no camera and a pick ends as if the user cancelled it.
	public static class MediaPicker
	{
		internal static FileResult Picked()
		{
			string path = Environment.GetEnvironmentVariable("NORVONO_PICK_FILE");
			return string.IsNullOrEmpty(path) ? null : new FileResult(Path.GetFullPath(path), ContentTypes.TryGetValue(Path.GetExtension(path).ToLowerInvariant(), out var type) ? type : "application/octet-stream");
		}

		static readonly Dictionary<string, string> ContentTypes = new Dictionary<string, string>
		{
			[".png"] = "image/png", [".jpg"] = "image/jpeg", [".jpeg"] = "image/jpeg", [".pdf"] = "application/pdf", [".txt"] = "text/plain",
		};

		public static bool IsCaptureSupported => !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("NORVONO_PICK_FILE"));
		public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => Task.FromResult(Picked());
		public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Task.FromResult(Picked());
	}

	public static class FilePicker
	{
		/// <summary>
		/// This stub does not apply the file types in the options, so a file of any extension comes
		/// back, while the library's picker offers only the given types.
		/// </summary>
		public static Task<FileResult> PickAsync(PickOptions options = null) => Task.FromResult(MediaPicker.Picked());
	}

	public class AppAction
	{
		public AppAction(string id, string title, string subtitle = null, string icon = null)
		{
			Id = id;
			Title = title;
			Subtitle = subtitle;
			Icon = icon;
		}

		public string Id { get; set; }
		public string Title { get; set; }
		public string Subtitle { get; set; }
		public string Icon { get; set; }
	}

	public class AppActionEventArgs : EventArgs
	{
		public AppActionEventArgs(AppAction appAction) => AppAction = appAction;
		public AppAction AppAction { get; }
	}

	public static class AppActions
	{
		/// <summary>The app shortcuts last set; the host shows these as the launcher icon's shortcuts.</summary>
		public static IReadOnlyList<AppAction> Current { get; private set; } = Array.Empty<AppAction>();

		public static event EventHandler<AppActionEventArgs> OnAppAction;

		public static Task SetAsync(params AppAction[] actions)
		{
			Current = actions ?? Array.Empty<AppAction>();
			return Task.CompletedTask;
		}

		/// <summary>The host calls this when a shortcut is chosen (on a device: the shortcut's intent).</summary>
		public static void Invoke(string id)
		{
			var action = Current.FirstOrDefault(a => a.Id == id) ?? new AppAction(id, id);
			OnAppAction?.Invoke(null, new AppActionEventArgs(action));
		}
	}

	public enum PermissionStatus { Unknown, Denied, Disabled, Granted, Restricted }

	public static class Permissions
	{
		// The answer comes from NORVONO_PERMISSION_<NAME> (e.g. NORVONO_PERMISSION_CAMERA=Denied), else
		// NORVONO_PERMISSIONS, else Granted.
		public abstract class BasePermission
		{
			public virtual Task<PermissionStatus> CheckStatusAsync()
			{
				string value = Environment.GetEnvironmentVariable("NORVONO_PERMISSION_" + GetType().Name.ToUpperInvariant())
					?? Environment.GetEnvironmentVariable("NORVONO_PERMISSIONS");
				return Task.FromResult(Enum.TryParse(value, true, out PermissionStatus status) ? status : PermissionStatus.Granted);
			}

			/// <summary>
			/// This stub shows no prompt: a request gives back what the check gives, so Denied
			/// stays Denied, while the library asks the user.
			/// </summary>
			public virtual Task<PermissionStatus> RequestAsync() => CheckStatusAsync();
		}

		public class BasePlatformPermission : BasePermission
		{
			/// <summary>
			/// The list is empty for every permission class in this stub, while the library names
			/// the Android permissions each class needs, such as the camera permission for Camera.
			/// </summary>
			public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => Array.Empty<(string, bool)>();
		}

		public class CalendarRead : BasePlatformPermission { }
		public class Camera : BasePlatformPermission { }
		public class ContactsRead : BasePlatformPermission { }
		public class Microphone : BasePlatformPermission { }
		public class StorageRead : BasePlatformPermission { }
		public class StorageWrite : BasePlatformPermission { }

		public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() => new TPermission().RequestAsync();
	}
}
