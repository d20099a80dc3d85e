/*
 * Tints an ImageView with a colour resource resolved through the view's own context. SrcAtop
 * recolours only the pixels the image already draws.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;

namespace NorvoNo.Shared.Droid
{
    public static class ImageViewExtensions
    {
        public static void ColorizeImage(this ImageView image, int colorResourceId)
        {
            image.SetColorFilter(new Color(ContextCompat.GetColor(image.Context, colorResourceId)), PorterDuff.Mode.SrcAtop);
        }
    }
}
