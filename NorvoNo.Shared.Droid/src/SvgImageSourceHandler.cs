/*
 * Turns an SVG image source into an Android bitmap. Material icons are looked up by name in a
 * dictionary that is built on first use from a bundled icon font file and kept in a static field.
 * Other sources are rendered by their SVG name. The SVG object is built on a thread-pool task,
 * converted to a bitmap, and optionally redrawn through a tint filter. Image sources of any other
 * type yield null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Java.Util;
using SkiaSharp;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;
using DrawImage = System.Drawing.Image;

namespace NorvoNo.Shared.Droid
{
	public class SvgImageSourceHandler : IImageSourceHandler
	{
		/// <summary>
		/// Filled on the first material icon request. A null result from the builder becomes an
		/// empty dictionary, so every later lookup throws the not-found exception.
		/// </summary>
		static Dictionary<string, string> iconsToSvgData;

		public SvgImageSourceHandler() { }

		public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Android.Content.Context context, CancellationToken cancelationToken = default(CancellationToken))
		{
			if (imagesource is SvgImageSource svgImageSource)
			{
				// Nullable double sizes are converted to float SizeF pairs, and they stay null
				// when unset.
				System.Drawing.SizeF? size = svgImageSource.RenderSize == null ? (System.Drawing.SizeF?)null : new System.Drawing.SizeF((float)svgImageSource.RenderSize.Value.Width, (float)svgImageSource.RenderSize.Value.Height);
				System.Drawing.SizeF? padding = svgImageSource.Padding == null ? (System.Drawing.SizeF?)null : new System.Drawing.SizeF((float)svgImageSource.Padding.Value.Width, (float)svgImageSource.Padding.Value.Height);
				var result = await Task.Run(() =>
				{
					if (svgImageSource.MaterialIcon != null)
					{
						if (iconsToSvgData == null)
						{
							// load all share icons
							string svgData = null;
							var assets = global::Android.App.Application.Context.Assets;
							using (StreamReader sr = new StreamReader(assets.Open("materialdesignicons-webfont.svg")))
							{
								svgData = sr.ReadToEnd();
							}
							iconsToSvgData = SvgLoader.BuildIconsDictionary(svgData) ?? new Dictionary<string, string>();
						}
						if (!iconsToSvgData.TryGetValue(svgImageSource.MaterialIcon, out string svg))
						{
							// An unknown icon name faults the task, so the awaiting call throws
							// rather than returning null.
							throw new Exception("material icon not found");
						}
						return new AndroidSvg(svgImageSource.MaterialIcon, svg, size, svgImageSource.RetainAspectRatio, padding);
					}
					else
					{
						// No SVG text is passed here, so the SVG is identified by SvgName alone.
						return new AndroidSvg(svgImageSource.SvgName, null, size, svgImageSource.RetainAspectRatio, padding);
					}
				});
				var bitmap = result.ToBitmap();

				if (svgImageSource.Tint != null)
				{
					var paint = new Paint();
					// SrcAtop keeps the bitmap's alpha and replaces its colours with the tint, so
					// a black icon on a transparent background becomes a tint-coloured icon.
					paint.SetColorFilter(AndroidX.Core.Graphics.BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(svgImageSource.Tint.Value.ToAndroid(), AndroidX.Core.Graphics.BlendModeCompat.SrcAtop));
					var tintedBitmap = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
					var canvas = new Canvas(tintedBitmap);
					canvas.DrawBitmap(bitmap, 0, 0, paint);
					bitmap = tintedBitmap;
				}
				return bitmap;
			}
			return null;
		}
	}
}
