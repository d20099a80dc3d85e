// Stand-in of the Android host (Android.Text, Android.Animation, Android.Views.Animations,
// Android.Views.InputMethods): spans are kept with their text; animations jump to their end on the UI thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
		TextFlagCapCharacters = 4096, TextFlagCapWords = 8192, TextFlagCapSentences = 16384, TextFlagAutoCorrect = 32768,
		TextFlagAutoComplete = 65536, TextFlagMultiLine = 131072, TextFlagImeMultiLine = 262144, TextFlagNoSuggestions = 524288,
		TextVariationUri = 16, TextVariationEmailAddress = 32, TextVariationEmailSubject = 48, TextVariationPersonName = 96,
		TextVariationPassword = 128, TextVariationVisiblePassword = 144, TextVariationWebEditText = 160, TextVariationFilter = 176,
		NumberFlagSigned = 4096, NumberFlagDecimal = 8192,
	}

	[Flags]
	public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18, Paragraph = 51 }
	[Flags]
	public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }

	public interface ISpanned : ICharSequence
	{
		int GetSpanStart (Java.Lang.Object tag);
		int GetSpanEnd (Java.Lang.Object tag);
		Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type);
	}

	public interface ISpannable : ISpanned
	{
		void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags);
		void RemoveSpan (Java.Lang.Object what);
	}

	public interface IEditable : ISpannable, IAppendable { }

	public interface IInputFilter : IJavaObject
	{
		ICharSequence FilterFormatted (ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
	}

	public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
	{
		public InputFilterLengthFilter (int max) { Max = max; }
		public int Max { get; }
		/// <summary>
		/// Matches Android's length filter except at the cut: Android steps back one char when the
		/// kept part would end on a high surrogate, and returns empty when that leaves nothing,
		/// while this stub can split a surrogate pair. Example: with Max 5 and dest "abcd" with
		/// nothing replaced, source "xyz" keeps 5 - 4 = 1 char, giving "x".
		/// </summary>
		public ICharSequence FilterFormatted (ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			int keep = Max - (dest.Length () - (dend - dstart));
			if (keep <= 0) return new Java.Lang.String ("");
			if (keep >= end - start) return null;
			return source.SubSequenceFormatted (start, start + keep);
		}
	}

	public interface ITextWatcher : IJavaObject
	{
		void AfterTextChanged (IEditable s);
		void BeforeTextChanged (ICharSequence s, int start, int count, int after);
		void OnTextChanged (ICharSequence s, int start, int before, int count);
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (ICharSequence text, int start, int beforeCount, int afterCount) { Text = text; Start = start; BeforeCount = beforeCount; AfterCount = afterCount; }
		public ICharSequence Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}

	public class AfterTextChangedEventArgs : EventArgs
	{
		public AfterTextChangedEventArgs (IEditable editable) { Editable = editable; }
		public IEditable Editable { get; }
	}

	public class SpannableString : Java.Lang.Object, ISpannable
	{
		protected System.Text.StringBuilder text;
		protected readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)> ();
		internal List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> SpansList => spans;
		public SpannableString (string source) { text = new System.Text.StringBuilder (source ?? ""); }
		public SpannableString (ICharSequence source) : this (source?.ToString ()) { }
		public static SpannableString ValueOf (ICharSequence source) => new SpannableString (source);
		public char CharAt (int index) => text [index];
		public int Length () => text.Length;
		public ICharSequence SubSequenceFormatted (int start, int end) => new SpannableString (text.ToString (start, end - start));
		public override string ToString () => text.ToString ();
		public IEnumerator<char> GetEnumerator () => text.ToString ().GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
		public void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags) { RemoveSpan (what); spans.Add ((what, start, end, flags)); }
		public void RemoveSpan (Java.Lang.Object what) => spans.RemoveAll (s => s.what == what);
		/// <summary>
		/// This and GetSpanEnd give 0 for a span that is not attached, from the default tuple that
		/// Find returns; Android returns -1.
		/// </summary>
		public int GetSpanStart (Java.Lang.Object tag) => spans.Find (s => s.what == tag).start;
		public int GetSpanEnd (Java.Lang.Object tag) => spans.Find (s => s.what == tag).end;
		/// <summary>
		/// Ignores type and returns every overlapping span, whereas Android returns only spans of
		/// that class.
		/// </summary>
		public Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type) => spans.FindAll (s => s.start < end && s.end > start).ConvertAll (s => s.what).ToArray ();
	}

	public class SpannableStringBuilder : SpannableString, IEditable
	{
		public SpannableStringBuilder () : base ("") { }
		public SpannableStringBuilder (string text) : base (text) { }
		public SpannableStringBuilder (ICharSequence text) : base (text) { }
		public new int Length () => text.Length;
		public SpannableStringBuilder Append (string s) { text.Append (s); return this; }
		public SpannableStringBuilder Append (char c) { text.Append (c); return this; }
		public SpannableStringBuilder Append (ICharSequence s)
		{
			int at = text.Length;
			text.Append (s?.ToString ());
			if (s is SpannableString ss) foreach (var sp in ss.SpansList) spans.Add ((sp.what, sp.start + at, sp.end + at, sp.flags));
			return this;
		}
		public SpannableStringBuilder Append (ICharSequence s, Java.Lang.Object what, SpanTypes flags) { int at = text.Length; Append (s); SetSpan (what, at, text.Length, flags); return this; }
		/// <summary>
		/// Insert, Replace and Delete change only the text and leave every span's offsets as they
		/// were, while Android shifts or shrinks spans to follow the edit.
		/// </summary>
		public SpannableStringBuilder Insert (int where, string s) { text.Insert (where, s); return this; }
		public SpannableStringBuilder Replace (int start, int end, string s) { text.Remove (start, end - start).Insert (start, s); return this; }
		public SpannableStringBuilder Delete (int start, int end) { text.Remove (start, end - start); return this; }
		public void Clear () { text.Clear (); spans.Clear (); }
	}

	public class TextPaint : Paint
	{
		public TextPaint () { }
		public TextPaint (PaintFlags flags) : base (flags) { }
		public float Density { get; set; } = 1;
		public int BgColor { get; set; }
	}

	public static class Html
	{
		public static ISpanned FromHtml (string source) => FromHtml (source, FromHtmlOptions.ModeLegacy);
		/// <summary>
		/// Strips every tag and keeps only the text, turning br, closing p and closing div into one
		/// line break each. Android instead builds style spans for tags such as b, i and a, so the
		/// result here carries no spans and ignores flags.
		/// </summary>
		public static ISpanned FromHtml (string source, FromHtmlOptions flags)
		{
			var s = Regex.Replace (source ?? "", @"<br\s*/?>|</p>|</div>", "\n", RegexOptions.IgnoreCase);
			s = Regex.Replace (s, "<[^>]+>", "");
			return new SpannableString (System.Net.WebUtility.HtmlDecode (s));
		}
	}

	public static class TextUtils
	{
		public static bool IsEmpty (string str) => string.IsNullOrEmpty (str);
		public static bool IsEmpty (ICharSequence str) => str == null || str.Length () == 0;
		public static string Join (string delimiter, IEnumerable tokens) { var l = new List<string> (); foreach (var t in tokens) l.Add (t?.ToString ()); return string.Join (delimiter, l); }
		public enum TruncateAt { End = 3, Marquee = 4, Middle = 2, Start = 1 }
	}

	public class Layout : Java.Lang.Object
	{
		readonly Android.Widget.TextView view;
		internal Layout (Android.Widget.TextView view) { this.view = view; }
		public int LineCount => view.LineCount;
		public int Width => view.Width;
		public int Height => view.Height;
		public int GetEllipsisCount (int line) => 0;
	}
}

namespace Android.Text.Method
{
	public interface IMovementMethod : IJavaObject { }
	public interface ITransformationMethod : IJavaObject { }
	public class LinkMovementMethod : Java.Lang.Object, IMovementMethod { public static IMovementMethod Instance { get; } = new LinkMovementMethod (); }
	public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod { public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod (); }
	public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod { }
}

namespace Android.Text.Format
{
	public static class DateFormat
	{
		/// <summary>Order of day ('d'), month ('M') and year ('y') in the current culture's short date pattern.</summary>
		public static char [] GetDateFormatOrder (Context context)
		{
			var p = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			var r = new List<char> ();
			foreach (var c in p) {
				char k = c == 'd' ? 'd' : c == 'M' ? 'M' : c == 'y' ? 'y' : '\0';
				if (k != '\0' && !r.Contains (k)) r.Add (k);
			}
			return r.ToArray ();
		}
	}
}

namespace Android.Text.Style
{
	public abstract class CharacterStyle : Java.Lang.Object
	{
		public abstract void UpdateDrawState (TextPaint tp);
	}

	public abstract class MetricAffectingSpan : CharacterStyle
	{
		public abstract void UpdateMeasureState (TextPaint textPaint);
	}

	public class TypefaceSpan : MetricAffectingSpan
	{
		public TypefaceSpan (string family) { Family = family; }
		public TypefaceSpan (Typeface typeface) { Typeface = typeface; }
		public string Family { get; }
		public Typeface Typeface { get; }
		public override void UpdateDrawState (TextPaint ds) { if (Typeface != null) ds.SetTypeface (Typeface); }
		public override void UpdateMeasureState (TextPaint paint) { if (Typeface != null) paint.SetTypeface (Typeface); }
	}

	public class StyleSpan : MetricAffectingSpan
	{
		public StyleSpan (TypefaceStyle style) { Style = style; }
		public TypefaceStyle Style { get; }
		/// <summary>
		/// Leaves the paint unchanged, whereas Android applies the bold or italic style to the
		/// paint's typeface.
		/// </summary>
		public override void UpdateDrawState (TextPaint ds) { }
		public override void UpdateMeasureState (TextPaint paint) { }
	}

	public class AbsoluteSizeSpan : MetricAffectingSpan
	{
		public AbsoluteSizeSpan (int size) { Size = size; }
		public AbsoluteSizeSpan (int size, bool dip) { Size = size; Dip = dip; }
		public int Size { get; }
		public bool Dip { get; }
		/// <summary>
		/// Ignores Dip and sets the size as pixels; Android multiplies the size by the screen
		/// density when dip is true.
		/// </summary>
		public override void UpdateDrawState (TextPaint ds) => ds.TextSize = Size;
		public override void UpdateMeasureState (TextPaint paint) => paint.TextSize = Size;
	}

	public class RelativeSizeSpan : MetricAffectingSpan
	{
		public RelativeSizeSpan (float proportion) { SizeChange = proportion; }
		public float SizeChange { get; }
		public override void UpdateDrawState (TextPaint ds) => ds.TextSize *= SizeChange;
		public override void UpdateMeasureState (TextPaint paint) => paint.TextSize *= SizeChange;
	}

	public class ForegroundColorSpan : CharacterStyle
	{
		public ForegroundColorSpan (Color color) { ForegroundColor = color.ToArgb (); }
		public ForegroundColorSpan (int color) { ForegroundColor = color; }
		public int ForegroundColor { get; }
		public override void UpdateDrawState (TextPaint ds) => ds.Color = new Color (ForegroundColor);
	}

	public class BackgroundColorSpan : CharacterStyle
	{
		public BackgroundColorSpan (Color color) { BackgroundColor = color.ToArgb (); }
		public BackgroundColorSpan (int color) { BackgroundColor = color; }
		public int BackgroundColor { get; }
		public override void UpdateDrawState (TextPaint ds) => ds.BgColor = BackgroundColor;
	}

	public class UnderlineSpan : CharacterStyle
	{
		/// <summary>
		/// Draws no underline, whereas Android turns underlining on in the paint.
		/// </summary>
		public override void UpdateDrawState (TextPaint ds) { }
	}

	public abstract class ClickableSpan : CharacterStyle
	{
		public abstract void OnClick (View widget);
		/// <summary>
		/// Leaves the paint unchanged, where Android colors the text with the paint's link color
		/// and underlines it.
		/// </summary>
		public override void UpdateDrawState (TextPaint ds) { }
	}

	public class URLSpan : ClickableSpan
	{
		public URLSpan (string url) { URL = url; }
		public string URL { get; }
		/// <summary>
		/// Does nothing, whereas Android opens the URL with a view intent.
		/// </summary>
		public override void OnClick (View widget) { }
	}

	public enum SpanAlign { Baseline = 1, Bottom = 0, Center = 2 }

	public class ImageSpan : Java.Lang.Object
	{
		public ImageSpan (Drawable drawable) { Drawable = drawable; }
		public ImageSpan (Drawable drawable, SpanAlign verticalAlignment) { Drawable = drawable; }
		public ImageSpan (Context context, Bitmap bitmap) { Drawable = new BitmapDrawable (bitmap); }
		public ImageSpan (Context context, int resourceId) { Drawable = context.Resources.GetDrawable (resourceId); }
		public Drawable Drawable { get; }
	}
}

namespace Android.Animation
{
	public interface ITimeInterpolator : IJavaObject { float GetInterpolation (float input); }

	public abstract class Animator : Java.Lang.Object
	{
		public event EventHandler AnimationEnd;
		public event EventHandler AnimationStart;
		public event EventHandler AnimationCancel;
		protected void RaiseStart () => AnimationStart?.Invoke (this, EventArgs.Empty);
		protected void RaiseEnd () => AnimationEnd?.Invoke (this, EventArgs.Empty);
		protected void RaiseCancel () => AnimationCancel?.Invoke (this, EventArgs.Empty);
		public abstract long Duration { get; }
		public virtual void Start () { }
		/// <summary>
		/// Raises only the cancel event, but Android also delivers the end callback after
		/// cancelling a started animator. End here does nothing, where Android jumps to the final
		/// value and ends.
		/// </summary>
		public virtual void Cancel () => RaiseCancel ();
		public virtual void End () { }
		public virtual bool IsRunning => false;
		public void AddListener (IAnimatorListener listener) { AnimationStart += (s, e) => listener.OnAnimationStart (this); AnimationEnd += (s, e) => listener.OnAnimationEnd (this); AnimationCancel += (s, e) => listener.OnAnimationCancel (this); }
		public interface IAnimatorListener : IJavaObject
		{
			void OnAnimationCancel (Animator animation);
			void OnAnimationEnd (Animator animation);
			void OnAnimationRepeat (Animator animation);
			void OnAnimationStart (Animator animation);
		}
	}

	/// <summary>Runs at once to its end value on the UI thread.</summary>
	public class ValueAnimator : Animator
	{
		object [] values;
		long duration = 300;
		public event EventHandler<AnimatorUpdateEventArgs> Update;
		public static ValueAnimator OfFloat (params float [] values) => new ValueAnimator { values = Array.ConvertAll (values, v => (object) v) };
		public static ValueAnimator OfInt (params int [] values) => new ValueAnimator { values = Array.ConvertAll (values, v => (object) v) };
		public override long Duration => duration;
		public ValueAnimator SetDuration (long d) { duration = d; return this; }
		public void SetInterpolator (ITimeInterpolator value) { }
		public int RepeatCount { get; set; }
		public Java.Lang.Object AnimatedValue { get; private set; }
		public float AnimatedFraction { get; private set; }
		public override void Start ()
		{
			RaiseStart ();
			Looper.MainLooper.Post (() => {
				var last = values? [values.Length - 1];
				AnimatedValue = last is float f ? (Java.Lang.Object) f : last is int i ? (Java.Lang.Object) i : null;
				AnimatedFraction = 1;
				Update?.Invoke (this, new AnimatorUpdateEventArgs (this));
				RaiseEnd ();
			});
		}
		public interface IAnimatorUpdateListener : IJavaObject { void OnAnimationUpdate (ValueAnimator animation); }
		public class AnimatorUpdateEventArgs : EventArgs
		{
			public AnimatorUpdateEventArgs (ValueAnimator animation) { Animation = animation; }
			public ValueAnimator Animation { get; }
		}
	}

	public class ObjectAnimator : ValueAnimator
	{
		/// <summary>
		/// Ignores target, property and values, so the posted update carries a null AnimatedValue
		/// and no property of the target changes; Android sets the named property on each frame.
		/// </summary>
		public static ObjectAnimator OfFloat (Java.Lang.Object target, string propertyName, params float [] values) => new ObjectAnimator ();
	}

	public class LayoutTransition : Java.Lang.Object
	{
		public void SetDuration (long duration) { }
		public void SetDuration (LayoutTransitionType transitionType, long duration) { }
	}

	public enum LayoutTransitionType { Appearing = 2, ChangeAppearing = 0, ChangeDisappearing = 1, Changing = 4, Disappearing = 3 }
}

namespace Android.Views.Animations
{
	public interface IInterpolator : Android.Animation.ITimeInterpolator { }

	public class AccelerateInterpolator : Java.Lang.Object, IInterpolator
	{
		readonly float factor;
		public AccelerateInterpolator () : this (1) { }
		public AccelerateInterpolator (float factor) { this.factor = factor; }
		public float GetInterpolation (float input) => factor == 1 ? input * input : (float) System.Math.Pow (input, 2 * factor);
	}

	public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
	{
		public DecelerateInterpolator () { }
		public DecelerateInterpolator (float factor) { }
		/// <summary>
		/// Ignores the factor given to the constructor and always uses the factor-1 curve, whereas
		/// Android raises (1 - input) to 2 * factor.
		/// </summary>
		public float GetInterpolation (float input) => 1 - (1 - input) * (1 - input);
	}

	public class LinearInterpolator : Java.Lang.Object, IInterpolator
	{
		public float GetInterpolation (float input) => input;
	}

	public enum Dimension { Absolute = 0, RelativeToParent = 2, RelativeToSelf = 1 }

	public class Transformation : Java.Lang.Object
	{
		public float Alpha { get; set; } = 1;
		public Matrix Matrix { get; } = new Matrix ();
	}

	/// <summary>Runs to its end on the UI thread (one ApplyTransformation with time 1).</summary>
	public class Animation : Java.Lang.Object
	{
		public Animation () { }
		protected Animation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public event EventHandler<AnimationStartEventArgs> AnimationStart;
		public event EventHandler<AnimationEndEventArgs> AnimationEnd;
		public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;
		public virtual long Duration { get; set; }
		public virtual long StartOffset { get; set; }
		public IInterpolator Interpolator { get; set; }
		public bool FillAfter { get; set; }
		public int RepeatCount { get; set; }
		public RepeatMode RepeatMode { get; set; }
		public bool HasStarted { get; private set; }
		public bool HasEnded { get; private set; }
		protected virtual void ApplyTransformation (float interpolatedTime, Transformation t) { }
		public virtual bool WillChangeBounds () => true;
		public virtual void Initialize (int width, int height, int parentWidth, int parentHeight) { }
		public void Start () { }
		public void Cancel () { }
		public void Reset () { HasStarted = HasEnded = false; }
		internal virtual void Run (View view)
		{
			HasStarted = true;
			AnimationStart?.Invoke (this, new AnimationStartEventArgs (this));
			Looper.MainLooper.PostDelayed (() => {
				Initialize (view.Width, view.Height, (view.Parent as View)?.Width ?? 0, (view.Parent as View)?.Height ?? 0);
				ApplyTransformation (1, new Transformation ());
				HasEnded = true;
				AnimationEnd?.Invoke (this, new AnimationEndEventArgs (this));
			}, StartOffset);
		}
		public interface IAnimationListener : IJavaObject
		{
			void OnAnimationEnd (Animation animation);
			void OnAnimationRepeat (Animation animation);
			void OnAnimationStart (Animation animation);
		}
		public class AnimationStartEventArgs : EventArgs { public AnimationStartEventArgs (Animation a) { Animation = a; } public Animation Animation { get; } }
		public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs (Animation a) { Animation = a; } public Animation Animation { get; } }
		public class AnimationRepeatEventArgs : EventArgs { public AnimationRepeatEventArgs (Animation a) { Animation = a; } public Animation Animation { get; } }
	}

	public enum RepeatMode { Restart = 1, Reverse = 2 }

	public class AlphaAnimation : Animation
	{
		readonly float to;
		public AlphaAnimation (float fromAlpha, float toAlpha) { to = toAlpha; }
		internal override void Run (View view) { base.Run (view); if (FillAfter) view.Alpha = to; }
	}

	public class ScaleAnimation : Animation
	{
		public ScaleAnimation (float fromX, float toX, float fromY, float toY) { }
		public ScaleAnimation (float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
	}

	public class RotateAnimation : Animation
	{
		public RotateAnimation (float fromDegrees, float toDegrees) { }
		public RotateAnimation (float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
	}

	public class TranslateAnimation : Animation
	{
		public TranslateAnimation (float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
	}

	public class AnimationSet : Animation
	{
		readonly List<Animation> animations = new List<Animation> ();
		public AnimationSet (bool shareInterpolator) { }
		public void AddAnimation (Animation a) => animations.Add (a);
		internal override void Run (View view) { foreach (var a in animations) a.Run (view); base.Run (view); }
	}

	public static class AnimationUtils
	{
	}
}

namespace Android.Views.InputMethods
{
	[Flags]
	public enum ImeAction { None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeMaskAction = 255, ImeFlagNoExtractUi = 268435456, ImeFlagNoFullscreen = 33554432 }
	[Flags]
	public enum ImeFlags { NoEnterAction = 1073741824, NoExtractUi = 268435456, NoFullscreen = 33554432, NoPersonalizedLearning = 16777216, NavigateNext = 134217728, NavigatePrevious = 67108864, ForceAscii = -2147483648 }
	[Flags]
	public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
	[Flags]
	public enum ShowFlags { Implicit = 1, Forced = 2 }
	[Flags]
	public enum ShowSoftInputFlags { None = 0, Implicit = 1, Forced = 2 }

	public class EditorInfo : Java.Lang.Object
	{
		public ImeAction ImeOptions;
		public Android.Text.InputTypes InputType;
	}

	public interface IInputConnection : IJavaObject
	{
		bool CommitText (ICharSequence text, int newCursorPosition);
		bool DeleteSurroundingText (int beforeLength, int afterLength);
		bool SendKeyEvent (KeyEvent e);
	}

	public class InputConnectionWrapper : Java.Lang.Object, IInputConnection
	{
		IInputConnection target;
		public InputConnectionWrapper (IInputConnection target, bool mutable) { this.target = target; }
		public virtual bool CommitText (ICharSequence text, int newCursorPosition) => target?.CommitText (text, newCursorPosition) ?? false;
		public virtual bool DeleteSurroundingText (int beforeLength, int afterLength) => target?.DeleteSurroundingText (beforeLength, afterLength) ?? false;
		public virtual bool SendKeyEvent (KeyEvent e) => target?.SendKeyEvent (e) ?? false;
	}

	public class InputMethodManager : Java.Lang.Object
	{
		public bool IsActive => false;
		public bool HideSoftInputFromWindow (IBinder windowToken, HideSoftInputFlags flags) => true;
		public bool HideSoftInputFromWindow (IBinder windowToken, int flags) => true;
		/// <summary>
		/// Report true without showing or hiding any keyboard.
		/// </summary>
		public bool ShowSoftInput (View view, ShowFlags flags) => true;
		public bool ShowSoftInput (View view, ShowSoftInputFlags flags) => true;
	}
}
