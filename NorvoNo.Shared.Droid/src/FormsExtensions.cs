/*
 * Turns two custom ImageSource kinds into Android drawables. An SvgImageSource is rendered through
 * the shared image service, from a material icon name or from an SVG name. Optional render size,
 * padding and aspect-ratio retention are passed along. A TintedImageSource loads a drawable
 * resource by file name. Tinting uses a SrcAtop color filter, which keeps the drawable's shape and
 * replaces its colors. Any other source yields null.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views.Animations;

using SkiaSharp;
using SkiaSharp.Views.Android;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NorvoNo.Shared.Droid
{
	public static class FormsExtensions
	{
		public static Drawable GetDrawableFromFile(this ImageSource imageSource, Context context)
		{
			Drawable drawable = null;

			if ( imageSource is SvgImageSource svgImageSource)
			{
				// Sizes stay null when the source gives none, so the image service receives no
				// size rather than zero.
				System.Drawing.SizeF? renderSize = svgImageSource.RenderSize != null ? new System.Drawing.SizeF((float)svgImageSource.RenderSize?.Width, (float)svgImageSource.RenderSize?.Height) : (System.Drawing.SizeF?)null;
				System.Drawing.SizeF? padding = svgImageSource.Padding != null ? new System.Drawing.SizeF((float)svgImageSource.Padding?.Width, (float)svgImageSource.Padding?.Height) : (System.Drawing.SizeF?)null;

				// A non-empty material icon name takes precedence; SvgName is used only when it is
				// null or empty.
				if (string.IsNullOrEmpty(svgImageSource.MaterialIcon) == false)
				{
					drawable = AlrivanServices.Images.FromIconName(svgImageSource.MaterialIcon, renderSize, svgImageSource.RetainAspectRatio, padding).Resolve().Image;
				}
				else
				{
					drawable = AlrivanServices.Images.FromSvgXml(svgImageSource.SvgName, null, renderSize, svgImageSource.RetainAspectRatio, padding).Resolve().Image;
				}

				// For SVG sources the tint is optional, while a TintedImageSource is always
				// tinted.
				if (svgImageSource.Tint != null)
				{
					drawable.SetColorFilter(AndroidX.Core.Graphics.BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(svgImageSource.Tint.Value.ToAndroid(), AndroidX.Core.Graphics.BlendModeCompat.SrcAtop));
				}
			}
			else if (imageSource is TintedImageSource tintedImageSource)
			{
				// The resource is looked up by name among the app package's drawables; Android
				// returns 0 when no such name exists.
				int id = context.Resources.GetIdentifier(tintedImageSource.File, "drawable", context.PackageName);
				drawable = AndroidX.Core.Content.ContextCompat.GetDrawable(context, id);
				drawable.SetColorFilter(AndroidX.Core.Graphics.BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(tintedImageSource.Tint.ToAndroid(), AndroidX.Core.Graphics.BlendModeCompat.SrcAtop));
			}

			return drawable;
		}
	}
}
