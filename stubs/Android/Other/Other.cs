// Stand-in of libraries the Android app head uses and that are not served for net10.0: Microsoft.AppCenter
// (crash reports and analytics: tracked errors go to stderr with the properties the app attaches, nothing is sent),
// Xamarin.Android.Net's AndroidClientHandler (the .NET handler; it stands in for one page of the store too, the
// store's page of the app, see there), Koush UrlImageViewHelper (loads the image over HTTP and hands it on),
// SkiaSharp.Views.Android (SKBitmap to Bitmap) and SkiaSharp.Extended.Svg (reads the canvas size; draws nothing).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;
using SkiaSharp;

namespace Microsoft.AppCenter
{
	public static class AppCenter
	{
		public static bool Configured { get; private set; }
		public static string UserId { get; private set; }
		public static void Start (string appSecret, params Type[] services) => Configured = true;
		public static void SetUserId (string userId) => UserId = userId;
	}
}

namespace Microsoft.AppCenter.Analytics
{
	public static class Analytics
	{
		public static void TrackEvent (string name, IDictionary<string, string> properties = null) { }
	}
}

namespace Microsoft.AppCenter.Crashes
{
	public delegate IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsCallback (ErrorReport report);

	public static class Crashes
	{
		public static GetErrorAttachmentsCallback GetErrorAttachments { get; set; }

		public static void TrackError (Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments) =>
			Console.Error.WriteLine ("Crash report (not sent): " + exception + string.Concat ((properties ?? new Dictionary<string, string> ()).Select (p => "\n  " + p.Key + "=" + p.Value)));
	}

	public class ErrorReport
	{
		public string Id { get; set; }
		public Exception Exception { get; set; }
	}

	public class ErrorAttachmentLog
	{
		public string Text { get; private set; }
		public string FileName { get; private set; }
		public static ErrorAttachmentLog AttachmentWithText (string text, string fileName) => new ErrorAttachmentLog { Text = text, FileName = fileName };
	}
}

namespace Xamarin.Android.Net
{
	/// <summary>The .NET handler, on the device's network. The store is not here and is not rebuilt: one page of it stands
	/// in, the store's page of the installed app (play.google.com/store/apps/details with the id of the manifest's
	/// package), which the app's update check reads. It says the version in the form the store's page has it: the
	/// installed app's version from its manifest, unless NORVONO_STORE_VERSION names another. Every other address goes
	/// out as before, so a host that is not here fails, and so does this page while the device's network is off.</summary>
	public class AndroidClientHandler : HttpClientHandler
	{
		protected override System.Threading.Tasks.Task<HttpResponseMessage> SendAsync (HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
		{
			var uri = request.RequestUri;
			var app = global::Android.App.Application.Manifest; // the installed app, as the host's package manager reads it
			if (uri.Host != "play.google.com" || uri.AbsolutePath != "/store/apps/details" || app == null || Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.None)
				return base.SendAsync (request, cancellationToken);
			if (System.Web.HttpUtility.ParseQueryString (uri.Query)["id"] != (string) app.Attribute ("package"))
				return base.SendAsync (request, cancellationToken);
			var version = Environment.GetEnvironmentVariable ("NORVONO_STORE_VERSION");
			if (string.IsNullOrEmpty (version))
				version = (string) app.Attribute (XName.Get ("versionName", "http://schemas.android.com/apk/res/android"));
			var page = "<!DOCTYPE html><html><body><div class=\"content\" itemprop=\"softwareVersion\">" + System.Net.WebUtility.HtmlEncode (version) + "</div></body></html>";
			return System.Threading.Tasks.Task.FromResult (new HttpResponseMessage (System.Net.HttpStatusCode.OK) { RequestMessage = request, Content = new StringContent (page, System.Text.Encoding.UTF8, "text/html") });
		}
	}
}

namespace Koush
{
	public interface IUrlImageViewCallback : IJavaObject
	{
		void OnLoaded (ImageView imageView, Bitmap loadedBitmap, string url, bool loadedFromCache);
	}

	public static class UrlImageViewHelper
	{
		static readonly HttpClient http = new HttpClient ();
		static readonly Dictionary<string, (Bitmap bitmap, DateTime until)> cache = new Dictionary<string, (Bitmap, DateTime)> ();

		public static void SetUrlDrawable (ImageView imageView, string url, int defaultResource, long cacheDurationMs, IUrlImageViewCallback callback)
		{
			if (defaultResource != 0)
				imageView?.SetImageResource (defaultResource);
			Load (imageView, url, cacheDurationMs, callback);
		}

		public static void SetUrlDrawable (ImageView imageView, string url, Drawable defaultDrawable, long cacheDurationMs, IUrlImageViewCallback callback)
		{
			if (defaultDrawable != null)
				imageView?.SetImageDrawable (defaultDrawable);
			Load (imageView, url, cacheDurationMs, callback);
		}

		public static void Remove (string url)
		{
			lock (cache)
				cache.Remove (url ?? "");
		}

		static async void Load (ImageView imageView, string url, long cacheDurationMs, IUrlImageViewCallback callback)
		{
			(Bitmap bitmap, DateTime until) hit;
			bool cached;
			lock (cache)
				cached = cache.TryGetValue (url ?? "", out hit) && hit.until > DateTime.UtcNow;
			Bitmap bitmap = hit.bitmap;
			if (!cached) {
				try {
					var bytes = await http.GetByteArrayAsync (url).ConfigureAwait (false);
					bitmap = BitmapFactory.DecodeByteArray (bytes, 0, bytes.Length);
				} catch (Exception) {
					bitmap = null;
				}
				lock (cache)
					cache[url ?? ""] = (bitmap, DateTime.UtcNow.AddMilliseconds (cacheDurationMs));
			}
			Xamarin.Forms.Platform.Android.UiThread.Post (() => {
				if (bitmap != null)
					imageView?.SetImageBitmap (bitmap);
				callback?.OnLoaded (imageView, bitmap, url, cached);
			});
		}
	}
}

namespace SkiaSharp.Views.Android
{
	public static class AndroidExtensions
	{
		/// <summary>A platform bitmap of the same size (the stand-in platform keeps no pixels).</summary>
		public static Bitmap ToBitmap (this SKBitmap skiaBitmap) => Bitmap.CreateBitmap (skiaBitmap.Width, skiaBitmap.Height, Bitmap.Config.Argb8888);
	}
}

namespace SkiaSharp.Extended.Svg
{
	public class SKSvg
	{
		public SKSize CanvasSize { get; private set; }
		public SKPicture Picture { get; private set; }

		/// <summary>Reads the canvas size from the root element (width/height, else viewBox) and records an empty picture
		/// of that size.</summary>
		public SKPicture Load (Stream stream)
		{
			var root = XDocument.Load (stream).Root;
			float Number (string name) => float.TryParse (Regex.Match ((string) root?.Attribute (name) ?? "", @"^[\d.]+").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;
			var box = ((string) root?.Attribute ("viewBox") ?? "").Split (new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			float width = Number ("width"), height = Number ("height");
			if ((width == 0 || height == 0) && box.Length == 4) {
				width = float.Parse (box[2], CultureInfo.InvariantCulture);
				height = float.Parse (box[3], CultureInfo.InvariantCulture);
			}
			CanvasSize = new SKSize (width, height);
			using (var recorder = new SKPictureRecorder ()) {
				recorder.BeginRecording (SKRect.Create (CanvasSize));
				Picture = recorder.EndRecording ();
			}
			return Picture;
		}
	}
}
