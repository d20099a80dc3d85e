using System;
using System.IO;
using System.Net.Http;
using SkiaSharp;

namespace NorvoNo.Shared.Droid
{
	/// <summary>
	/// Reads the EXIF orientation of JPEG images, so a loaded image can be shown upright.
	/// </summary>
	public static class AndroidImageMetadataHelper
	{
		static readonly HttpClient httpClient = new HttpClient();

		/// <summary>
		/// Only JPEG images carry the orientation metadata.
		/// </summary>
		public static bool IsImageMetadataSupported(string url)
		{
			if (string.IsNullOrEmpty(url))
				return false;
			var path = Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.AbsolutePath : url;
			var extension = Path.GetExtension(path).ToLowerInvariant();
			return extension == ".jpg" || extension == ".jpeg";
		}

		/// <summary>
		/// Clockwise rotation in degrees that shows the image upright; 0 when unknown.
		/// </summary>
		public static int GetImageRotationInDegreesFromUrl(string url)
		{
			try
			{
				bool isRemote = Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
				using (var stream = isRemote ? new MemoryStream(httpClient.GetByteArrayAsync(uri).Result) : (Stream)File.OpenRead(uri?.IsFile == true ? uri.LocalPath : url))
				using (var codec = SKCodec.Create(stream))
				{
					switch (codec?.EncodedOrigin)
					{
						case SKEncodedOrigin.RightTop: return 90;
						case SKEncodedOrigin.BottomRight: return 180;
						case SKEncodedOrigin.LeftBottom: return 270;
						default: return 0;
					}
				}
			}
			catch (Exception)
			{
				return 0;
			}
		}
	}
}
