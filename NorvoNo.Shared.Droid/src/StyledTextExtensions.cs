/*
 * Converts StyledText into an Android spannable by appending each range in order and spanning it
 * according to its style. An image range becomes two spaces carrying an image span, but only when
 * a TextView is passed, because the image is sized to that view's measured text height and tinted
 * with its current text color. Text ranges get an optional font span and an optional color span.
 * Ranges with no text or no attributes add nothing.
 */
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using NorvoNo.Presentation;
using Java.Interop;
using Java.Lang;
using System;
using System.Drawing;
using Android.Text.Style;
using Android.Graphics;
using Android.Views;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;
using Android.Widget;

namespace NorvoNo.Shared.Droid
{
	public static class StyledTextExtensions
	{
		/// <summary>
		/// The image span covers these two characters.
		/// </summary>
		const string ImagePlaceholder = "  "; // 2 spaces

		public static Android.Text.SpannableStringBuilder ToSpannable(this Presentation.StyledText text, Android.Content.Context context, Android.Widget.TextView textView = null)
		{
			var result = new Android.Text.SpannableStringBuilder();
			foreach (var range in text.Ranges)
			{
				// The current length is where this range starts in the output.
				var lastPartIndex = result.Length();

				// Without a TextView, an image range falls through to the text branch and is kept
				// only if it has text.
				if (range.Attributes?.Image != null && textView != null)
				{
					result.Append(ImagePlaceholder);
					result.SetSpan(GetImageSpan(range.Attributes, textView, context), lastPartIndex, lastPartIndex + ImagePlaceholder.Length, Android.Text.SpanTypes.ExclusiveExclusive);
				}
				else if (range.Text != null && range.Attributes != null)
				{
					var nextPartIndex = lastPartIndex + range.Text.Length;

					if (range.Attributes.Style == Presentation.TextStyle.SingleQuotes)
					{
						result.Append("'");
						result.Append(range.Text);
						result.Append("'");
					}
					else
					{
						result.Append(range.Text);
					}

					// Styles that need no font change return null and get no span.
					var fontSpan = GetFontSpan(range.Attributes, context);
					if (fontSpan != null)
					{
						result.SetSpan(fontSpan, lastPartIndex, nextPartIndex, Android.Text.SpanTypes.ExclusiveExclusive);
					}

					var colorSpan = GetColorSpan(range.Attributes, context);
					if (colorSpan != null)
					{
						result.SetSpan(colorSpan, lastPartIndex, nextPartIndex, Android.Text.SpanTypes.ExclusiveExclusive);
					}
				}
			}

			return result;
		}

		private static Java.Lang.Object GetImageSpan(TextAttributes attributes, Android.Widget.TextView textView, Android.Content.Context context)
		{
			// The cast requires an ImageResourceId, and reading Id throws for one identified only
			// by name.
			var image = textView.GetVerticallyAlignedDrawable(context.GetDrawable(((ImageResourceId)attributes.Image).Id));
			// Multiply blending tints the image with the TextView's current text color.
			image.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(textView.CurrentTextColor, BlendModeCompat.Multiply));

			return new ImageSpan(image, Android.Text.Style.SpanAlign.Bottom);
		}

		private static Java.Lang.Object GetFontSpan(TextAttributes attributes, Android.Content.Context context)
		{
			switch (attributes.Style)
			{
				case Presentation.TextStyle.Icon:
					return new CustomTypefaceSpan(string.Empty, context.CreateAlrivanFont());

				// HeadingBold gets bold here and a color in GetColor. Plain Heading gets only the
				// color.
				case Presentation.TextStyle.HeadingBold:
				case Presentation.TextStyle.Bold:
					return new StyleSpan(Android.Graphics.TypefaceStyle.Bold);

				case Presentation.TextStyle.Italics:
					return new StyleSpan(Android.Graphics.TypefaceStyle.Italic);

				case Presentation.TextStyle.Timestamp:
					return new AbsoluteSizeSpan(context.Resources.GetDimensionPixelSize(Resource.Dimension.notification_details_text_size));
			}

			return null;
		}

		private static 	Java.Lang.Object GetColorSpan(TextAttributes attributes, Android.Content.Context context)
		{
			var color = GetColor(attributes.Style, context);
			if (color.HasValue)
			{
				return new ForegroundColorSpan(color.Value);
			}

			return null;
		}

		/// <summary>
		/// Bold and Mention use the accent color, the two heading styles use the primary text color
		/// and Timestamp uses the secondary text color. Every other style gets no color.
		/// </summary>
		private static Android.Graphics.Color? GetColor(Presentation.TextStyle style, Android.Content.Context context)
		{
			switch (style)
			{
				case Presentation.TextStyle.Bold:
					return new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.accent));

				case Presentation.TextStyle.Heading:
				case Presentation.TextStyle.HeadingBold:
					return new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.primary_text_color));

				case Presentation.TextStyle.Timestamp:
					return new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.secondary_text_color));

				case Presentation.TextStyle.Mention:
					return new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.accent));
			}

			return null;
		}

		/// <summary>
		/// Scales an image down to the measured height of the text, keeping its aspect ratio.
		/// </summary>
		/// <returns>Drawable with bounds that fit the text height</returns>
		private static Android.Graphics.Drawables.Drawable GetVerticallyAlignedDrawable(this Android.Widget.TextView text, Android.Graphics.Drawables.Drawable image)
		{
			// The text height comes from measuring the TextView at most as wide as the window.
			var desiredHeight = MeasureTextHeight(text);
			var imageHeight = image.IntrinsicHeight;
			var imageWidth = image.IntrinsicWidth;

			// Scale image to match the height of the text when desired height is less then the original image
			// If the desired height is greater than original image's, then don't stretch it to fit text
			// so that it appears biger then surounding text.
			if (desiredHeight < imageHeight)
			{
				// Scale the image accordingly
				var scaleTo = (float)desiredHeight / imageHeight;

				// For example, a desired height of 40 with an 80×120 image gives a scale of 0.5,
				// so the bounds become 40 high and 60 wide.
				imageHeight = desiredHeight;
				imageWidth = (int)(image.IntrinsicWidth * scaleTo);
			}

			// The image is never scaled up, so an image shorter than the text keeps its intrinsic
			// size.
			image.SetBounds(0, 0, imageWidth, imageHeight);
			return image;
		}

		/// <summary>
		/// Measures the height of the text when limited to the width of the window
		/// </summary>
		private static int MeasureTextHeight(Android.Widget.TextView text)
		{
			// Calculate Width (widthMeasureSpec)
			var windowManager = text.Context.GetSystemService(Android.Content.Context.WindowService).JavaCast<IWindowManager>();
			// The width limit is the window width in AtMost mode.
			int widthMeasureSpec;

			// From API level 30 the width comes from the current window metrics. Older versions
			// read the default display size.
			if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.R)
			{
				widthMeasureSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec(windowManager.CurrentWindowMetrics.Bounds.Width(), MeasureSpecMode.AtMost);
			}
			else
			{
				var metrics = new Android.Graphics.Point(0, 0);
				windowManager.DefaultDisplay.GetSize(metrics);
				widthMeasureSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec(metrics.X, MeasureSpecMode.AtMost);
			}

			// Calculate Height (heightMeasureSpec)
			var heightMeasureSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);

			// Measure
			text.Measure(widthMeasureSpec, heightMeasureSpec);

			// The height spec is unspecified, so the result is the TextView's full unconstrained
			// height.
			return text.MeasuredHeight;
		}

	}
}
