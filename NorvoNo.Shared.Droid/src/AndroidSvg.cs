/*
 * Renders SVGs with SkiaSharp and converts them to Android bitmaps and drawables. Rendered bitmaps
 * are kept in a memory-bounded LRU cache keyed by each instance's cache key. The base loader calls
 * LoadSvg, GetNewBitmap and Draw to produce a Skia bitmap at the density from GetDensityScale, and
 * ToBitmap converts that bitmap.
 */
using System;
using System.Drawing;
using System.IO;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using SkiaSharp.Views.Android;
using Bitmap = Android.Graphics.Bitmap;

namespace NorvoNo.Shared.Droid
{
	/// <summary>
	/// SVG-rendering class for Android. Cache
	/// is static and shared across all usages.
	/// </summary>
	public class AndroidSvg : SvgLoader<SkiaSharp.Extended.Svg.SKSvg, SkiaSharp.SKBitmap>
	{
		private class LruBitmapCache : LruCache
		{
			public LruBitmapCache() : base(GetCacheSize())
			{
			}

			private static int GetCacheSize()
			{
				// Cache capacity is an eighth of the VM heap limit in kilobytes; for example, a
				// 256 MB limit gives 262144 KB and a 32768 KB cache.
				var maxMemory = (int)(Java.Lang.Runtime.GetRuntime().MaxMemory() / 1024);
				return maxMemory / 8;
			}

			protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
			{
				// Entries are weighed in kilobytes to match the capacity units.
				return ((Bitmap)value).ByteCount / 1024;
			}
		}

		private static Lazy<LruBitmapCache> lazyCache = new Lazy<LruBitmapCache>(() =>
		{
			return new LruBitmapCache();
		});

		private static LruBitmapCache Cache => lazyCache.Value;

		public AndroidSvg(string svgName, SizeF? renderSize = null, bool retainAspectRatio = false, SizeF? padding = null) : base(svgName, renderSize, retainAspectRatio, padding)
		{
		}

		public AndroidSvg(string svgName, string svgXml, SizeF? renderSize = null, bool retainAspectRatio = false, SizeF? padding = null) : base(svgName, svgXml, renderSize, retainAspectRatio, padding)
		{
		}

		protected override float GetDensityScale()
		{
			// Density is 1.0 at 160 dpi, so a 320 dpi screen returns 2.0.
			return Android.App.Application.Context.Resources.DisplayMetrics.Density;
		}

		public Bitmap ToBitmap()
		{
			var bitmap = (Bitmap)Cache.Get((Java.Lang.Object)this.CacheKey);

			// On a miss the bitmap is rendered, converted and stored, so later calls with the same
			// key reuse it.
			if (bitmap == null)
			{
				using (var skiaBitmap = GetBitmap())
				{
					bitmap = skiaBitmap.ToBitmap();
					Cache.Put((Java.Lang.Object)this.CacheKey, bitmap);
				}
			}

			return bitmap;
		}

		public Drawable ToDrawable()
		{
			using (var bitmap = ToBitmap())
			{
				return new BitmapDrawable(Android.App.Application.Context.Resources, bitmap);
			}
		}

		protected override IDisposable LoadSvg(Stream stream, out SkiaSharp.Extended.Svg.SKSvg svg, out float canvasWidth, out float canvasHeight)
		{
			svg = new SkiaSharp.Extended.Svg.SKSvg();
			var skPicture = svg.Load(stream);

			canvasWidth = svg.CanvasSize.Width;
			canvasHeight = svg.CanvasSize.Height;
			// The loaded picture is returned for the caller to dispose.
			return skPicture;
		}

		protected override SkiaSharp.SKBitmap GetNewBitmap(int width, int height)
		{
			// Pixels start zeroed, so undrawn areas are transparent.
			return new SkiaSharp.SKBitmap(new SkiaSharp.SKImageInfo(width, height), SkiaSharp.SKBitmapAllocFlags.ZeroPixels);
		}

		protected override void Draw(SkiaSharp.Extended.Svg.SKSvg svg,
			SkiaSharp.SKBitmap bitmap, float xScale, float yScale)
		{
			using (var canvas = new SkiaSharp.SKCanvas(bitmap))
			{
				// The scale is pivoted at twice the padding on each axis.
				var matrix = SkiaSharp.SKMatrix.CreateScale(xScale, yScale, (this.Padding?.Width ?? 0) * 2, (this.Padding?.Height ?? 0) * 2);
				canvas.DrawPicture(svg.Picture, ref matrix);
			}
		}
	}
}
