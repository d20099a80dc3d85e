/*
 * A TextView that keeps its own copy of the shown string and can show it with one
 * background-highlighted range. SetTextWithHighlight stores the range and color, then
 * TruncateTextWithHighlight builds a spannable; if the text up to the end of the match plus "..."
 * is wider than the view, UtilityFunctions.TruncateMatchAtHead shortens the head and shifts the
 * range with it. OnLayout repeats this when the width changes, and highlightedWidth skips repeat
 * work at the same width. Setting Text clears the highlight.
 */
using Android.Content;
using Android.Graphics;
using Android.Renderscripts;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using NorvoNo.Core;
using Java.Lang;
using Xamarin.Forms.Platform.Android;

namespace NorvoNo.Shared.Droid
{
	public class ListItemTextView : TextView
	{
	    bool isSpanned;

		public ListItemTextView(Context context) : base(context)
		{
			Initialize();
		}

        public ListItemTextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

        public ListItemTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
			
		}

		public bool IsEmpty => string.IsNullOrEmpty(text);

		/// <summary>
		/// Copy of the shown string, filled from base.Text on first read.
		/// </summary>
		string text;
		public string Text
		{
			get
			{
                if (text == null)
                    text = base.Text;
				return text;
			}

			set
			{
				// Spanned text is always replaced, even by an equal string, so assigning plain
				// text removes a highlight.
				if (value != Text || isSpanned)
				{
					highlightStart = null;
                    highlightEnd = null;
					highlightColor = null;
					highlightedWidth = null;
					base.Text = value;
					// Null is kept as an empty string so IsEmpty and later comparisons work.
					text = value ?? "";
					isSpanned = false;
				}
			}
		}

		int? highlightStart;
		int? highlightEnd;
		Color? highlightColor;
		int? highlightedWidth;
		string highlightText;

		const string TruncatedMatchPrefix = "...";
		const int MatchPrefixMinLength = 24;

		public void SetTextWithHighlight(string text, int start, int end, Color backgroundColor)
		{
			highlightStart = start;
			highlightEnd = end;
			highlightColor = backgroundColor;
			highlightedWidth = null;
			highlightText = text;
			TruncateTextWithHighlight(text);
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout(changed, left, top, right, bottom);
			TruncateTextWithHighlight(highlightText);
		}

		public void SetSpannedText(ICharSequence label, BufferType type)
		{
			SetText(label, type);
			text = label.ToString();
            isSpanned = true;
		}

		void TruncateTextWithHighlight(string text)
		{
			if (!highlightStart.HasValue || !highlightEnd.HasValue)
			{
				return;
			}

			// Same width as the last pass means the spannable is already right.
			if (highlightedWidth.HasValue && Width == highlightedWidth.Value)
			{
				return;
			}

			var start = highlightStart.Value;
			var end = highlightEnd.Value;
			text = text ?? string.Empty;

			// The end index is inclusive, hence end + 1; for "abcdef" with start 2 and end 4,
			// "cde" is highlighted.
			if (!ArgumentsInRange(text, start, end + 1)) return;

			var substring = text.Substring(0, end + 1) + TruncatedMatchPrefix;
			var textWidth = Paint.MeasureText(substring);
			// A width of 0, as before the first layout, skips truncation.
			if (textWidth > Width && Width > 0)
			{
				UtilityFunctions.TruncateMatchAtHead(ref text, ref start, ref end, MatchPrefixMinLength);
			}
			// Recorded so a later OnLayout at the same width returns early.
			highlightedWidth = Width;

			var spannable = new SpannableString(text);
			spannable.SetSpan(new BackgroundColorSpan(highlightColor.Value), start, end + 1, SpanTypes.ExclusiveExclusive);
			SetSpannedText(spannable, BufferType.Spannable);
			this.text = text;
		}

		bool ArgumentsInRange(string text, int start, int end)
		{
			// Here end is exclusive, so it may equal the text length.
			return (start >= 0 && end >= 0 && end >= start && !(end > text.Length));
		}
	}
}
