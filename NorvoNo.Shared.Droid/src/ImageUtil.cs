/*
 * Loads images from URLs into ImageViews using Koush's UrlImageViewHelper, with a placeholder
 * shown while loading. Entries are cached with the longest timeout the constant allows. A shared
 * callback, or a per-call one when a handler is given, removes cached null results, reads the
 * image's rotation metadata, and then applies the rotation and reports success on the main thread.
 * The file also provides a helper that flattens a bitmap's transparency onto a solid color.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;
using Koush;
using System.Threading.Tasks;
using System.Net.Http;
using Java.Lang;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace NorvoNo.Shared.Droid
{
    public class ImageUtil
    {
        public const long ImageCacheTimeout = int.MaxValue; // so we always retain the images as long as we have memory
        private const string BrokenImageUrl = "http://userfiles.example/broken/";

        /// <summary>
        /// Shared by every load that has no handler. It still applies rotation; it only skips the
        /// report.
        /// </summary>
        private static readonly ImageLoaderCallback defaultCallback = new ImageLoaderCallback(null);

		public static void LoadImageForViewAsync(ImageView imageView, string imageUrl, int placeholderResId, Action<bool> completeHandler = null)
		{
			// A URL equal to the broken-image constant is ignored entirely: no placeholder is set
			// and the completion handler is never called.
			if (imageUrl == BrokenImageUrl)
			{
				return;
			}

            UrlImageViewHelper.SetUrlDrawable(imageView, imageUrl, placeholderResId, ImageCacheTimeout,
                completeHandler != null ? new ImageLoaderCallback(completeHandler) : defaultCallback);
        }

		public static void LoadImageForViewAsync(ImageView imageView, string imageUrl, Drawable placeholderDrawable, Action<bool> completeHandler = null)
        {
	        if (imageUrl == BrokenImageUrl)
	        {
		        return;
	        }

	        // Unlike the resource-id overload, this one starts the load from a posted main-thread action.
	        Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
	        {
		        UrlImageViewHelper.SetUrlDrawable(imageView, imageUrl, placeholderDrawable, ImageCacheTimeout,
			        completeHandler != null ? new ImageLoaderCallback(completeHandler) : defaultCallback);
	        });
        }

		private class ImageLoaderCallback : Java.Lang.Object, IUrlImageViewCallback
        {
            private Action<bool> completeHandler;

            public ImageLoaderCallback(Action<bool> completeHandler)
            {
                this.completeHandler = completeHandler;
            }

            public async void OnLoaded(ImageView imageView, Bitmap bitmap, string url, bool cacheHit)
            {
                // This removal affects only later loads. The current call still reports false to
                // the handler.
                if (bitmap == null && cacheHit)
                {
                    // A cache hit with a null bitmap is only returned when null was saved in the. We should just
                    // remove our bogus cache entry and try to load the item again.
                    UrlImageViewHelper.Remove(url);
                }

                var degreesRotation = 0;

                if (AndroidImageMetadataHelper.IsImageMetadataSupported(url))
                {
                    // Rotation is read only for URLs that AndroidImageMetadataHelper reports as
                    // supported. Other URLs keep 0 degrees.
                    degreesRotation = await TplTask.Run(() => AndroidImageMetadataHelper.GetImageRotationInDegreesFromUrl(url));

                }

                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    // The handler receives whether a bitmap arrived, and the view is rotated by
                    // the angle read from the metadata.
                    completeHandler?.Invoke(bitmap != null);
                    imageView.Rotation = degreesRotation;
                });
            }
        }

        public static Bitmap EraseTransparency(Bitmap image, int color)
        {
            // The copy keeps the source's size and config. It is filled with the color and the
            // source is drawn on top, so transparent pixels show the color. The source bitmap is
            // left as it is.
            var newBitmap = Bitmap.CreateBitmap(image.Width, image.Height, image.GetConfig());
            newBitmap.EraseColor(color);
            var canvas = new Canvas(newBitmap);
            canvas.DrawBitmap(image, 0, 0, null);
            return newBitmap;
        }
    }
}
