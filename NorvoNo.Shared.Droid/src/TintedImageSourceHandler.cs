/*
 * Recolors image files for TintedImageSource: the file's bitmap is drawn through a tinting paint
 * into a new bitmap of the same size, and other sources yield null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using SkiaSharp.Extended.Svg;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using SKBitmap = SkiaSharp.SKBitmap;
using SKCanvas = SkiaSharp.SKCanvas;
using SKStream = SkiaSharp.SKStream;

namespace NorvoNo.Shared.Droid
{
    public class TintedImageSourceHandler : IImageSourceHandler
    {
        public TintedImageSourceHandler() { }

        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Android.Content.Context context, CancellationToken cancelationToken = default(CancellationToken))
        {

            // Only this source type is handled; any other source returns null without loading a
            // file.
            if (imagesource is TintedImageSource tintedImageSource)
            {
                // Loads the file through the stock file handler and then recolors it. The Tint is
                // applied with SrcAtop, so transparent pixels stay transparent.
                Bitmap bitmap = await new FileImageSourceHandler().LoadImageAsync(FileImageSource.FromFile(tintedImageSource.File),
                    context);

                var paint = new Paint();
                paint.SetColorFilter(AndroidX.Core.Graphics.BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(tintedImageSource.Tint.ToAndroid(), AndroidX.Core.Graphics.BlendModeCompat.SrcAtop));
                // The copy takes the loaded bitmap's width and height, so a 48 by 48 icon gives a
                // 48 by 48 tinted result, and ARGB_8888 keeps the alpha channel that the filter
                // preserves.
                var tintedBitmap = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
                var canvas = new Canvas(tintedBitmap);
                // Drawing at offset 0, 0 covers the whole copy, while the loaded bitmap itself is
                // left unchanged.
                canvas.DrawBitmap(bitmap, 0, 0, paint);

                return tintedBitmap;
            }
            return null;
        }
    }
}
