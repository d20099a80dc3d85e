using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;

namespace NorvoNo.Shared.Droid
{
	/// <summary>
	/// CustomTypefaceSpan lets us mimic the behaviour of a UILabel when we apply a Bold rich text with a custom font
	/// (which iOS handles by default).
	/// </summary>
	public class CustomTypefaceSpan : TypefaceSpan
	{
		private readonly Typeface font;

		public CustomTypefaceSpan(string family, Typeface font) : base(family)
		{
			this.font = font;
		}

		public override void UpdateDrawState(TextPaint paint)
		{
			ApplyFont(paint);
		}

		public override void UpdateMeasureState(TextPaint paint)
		{
			ApplyFont(paint);
		}

		private void ApplyFont(Paint paint)
		{
			// What's the old font style in use?
			var oldStyle = paint.Typeface?.Style ?? TypefaceStyle.Normal;

			// 'Subtract' the old font style from the new one so we can work out whether the font was already
			// flagged as bold. In iOS, making something bold via rich text has no effect on a font which has already
			// been set to bold (it doesn't fake bold it).
			var fakeStyles = oldStyle & ~font.Style;

			// iOS by default will fake embolden a font (when UILabel.font = ... is bold), or fake italicise it.
			// We do that here (because setting the Bold flag from rich text in Android has no effect - see comments above)
			if ((fakeStyles & TypefaceStyle.Bold) == TypefaceStyle.Bold)
			{
				paint.FakeBoldText = true;
			}

			if ((fakeStyles & TypefaceStyle.Italic) == TypefaceStyle.Italic)
			{
				// Negative skew leans glyphs to the right to simulate italic.
				paint.TextSkewX = -0.25f;
			}

			// Set the new font after everything.
			paint.SetTypeface(font);
		}
	}
}
