// Stand-in of the Android host (Android.Widget): widgets keep their values (text, checked state, adapter); nothing
// is drawn. Toasts are written to the console.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
	public enum ToastLength { Long = 1, Short = 0 }

	public class Toast : Java.Lang.Object
	{
		readonly string text;
		Toast (string text) { this.text = text; }
		/// <summary>Shown toasts; the launcher may print them.</summary>
		public static event Action<string> Shown;
		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast (text);
		public static Toast MakeText (Context context, ICharSequence text, ToastLength duration) => new Toast (text?.ToString ());
		public static Toast MakeText (Context context, int resId, ToastLength duration) => new Toast (context.Resources.GetString (resId));
		/// <summary>
		/// Where Android's Cancel hides a toast that is showing and SetGravity moves where it
		/// appears, in this stub both do nothing.
		/// </summary>
		public void Show () { if (Shown != null) Shown (text); else Console.WriteLine ("[toast] " + text); }
		public void Cancel () { }
		public void SetGravity (GravityFlags gravity, int xOffset, int yOffset) { }
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context) { }
		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, GravityFlags gravity) : base (width, height) { Gravity = gravity; }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { }
			public GravityFlags Gravity { get; set; }
		}
	}

	public enum Orientation { Horizontal = 0, Vertical = 1 }

	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }
		public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected LinearLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public Orientation Orientation { get; set; }
		/// <summary>
		/// Gravity passed here is dropped and cannot be read back in this stub, unlike Android,
		/// where it positions the children.
		/// </summary>
		public void SetGravity (GravityFlags gravity) { }
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, float weight) : base (width, height) { Weight = weight; }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { }
			public float Weight { get; set; }
			public GravityFlags Gravity { get; set; }
		}
	}

	public enum LayoutRules { LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7, AlignBottom = 8, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18, AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21 }

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public RelativeLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		public RelativeLayout (Context context) : base (context) { }
		public RelativeLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected RelativeLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		/// <summary>
		/// Gravity passed here is dropped in this stub, unlike Android's RelativeLayout, which
		/// applies it to its children.
		/// </summary>
		public void SetGravity (GravityFlags gravity) { }
		public new class LayoutParams : MarginLayoutParams
		{
			readonly int [] rules = new int [22];
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { }
			public void AddRule (LayoutRules verb) => rules [(int) verb] = -1;
			public void AddRule (LayoutRules verb, int subject) => rules [(int) verb] = subject;
		}
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public ScrollView (Context context) : base (context) { }
		public ScrollView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public HorizontalScrollView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected HorizontalScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public HorizontalScrollView (Context context) : base (context) { }
	}

	public enum TextAlignment { Gravity = 1, Inherit = 0, Center = 4, TextStart = 2, TextEnd = 3, ViewStart = 5, ViewEnd = 6 }

	public class TextView : View
	{
		ICharSequence text = new Java.Lang.String ("");
		public TextView (Context context) : base (context) { }
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public TextView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
		public event EventHandler<EditorActionEventArgs> EditorAction;
		public virtual string Text { get => text?.ToString (); set => SetText (value); }
		public ICharSequence TextFormatted { get => text; set => SetText (value, BufferType.Normal); }
		public string Hint { get; set; }
		public virtual string Error { get; set; }
		public int CurrentTextColor { get; private set; } = Color.Black.ToArgb ();
		public int CurrentHintTextColor { get; private set; }
		public float TextSize { get; set; } = 14;
		public Typeface Typeface { get; set; }
		public GravityFlags Gravity { get; set; }
		public InputTypes InputType { get; set; }
		public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
		public int MaxLines { get; set; } = int.MaxValue;
		/// <summary>
		/// Counts only the newline-separated parts of the text, so "a\nb" gives 2 however narrow
		/// the view is, whereas Android counts the lines after layout, including wrapped ones.
		/// </summary>
		public int LineCount => string.IsNullOrEmpty (Text) ? 0 : Text.Split ('\n').Length;
		public Layout Layout => new Layout (this);
		IInputFilter [] filters = new IInputFilter [0];
		/// <summary>
		/// The filters are stored but never applied to text set afterwards in this stub, unlike
		/// Android, where SetText runs them.
		/// </summary>
		public void SetFilters (IInputFilter [] value) => filters = value ?? new IInputFilter [0];
		public int SelectionStart { get; private set; }
		public int SelectionEnd { get; private set; }
		public int PaintFlags { get; set; }
		public Paint Paint { get; } = new Paint ();
		public TextAlignment TextAlignment { get; set; }
		public virtual void SetText (string value) => SetText (value == null ? null : new Java.Lang.String (value), BufferType.Normal);
		public void SetText (ICharSequence value, BufferType type)
		{
			var before = Text ?? "";
			BeforeTextChanged?.Invoke (this, new TextChangedEventArgs (text, 0, before.Length, value?.Length () ?? 0));
			text = value ?? new Java.Lang.String ("");
			TextChanged?.Invoke (this, new TextChangedEventArgs (text, 0, before.Length, text.Length ()));
			AfterTextChanged?.Invoke (this, new AfterTextChangedEventArgs (text as IEditable));
		}
		public void SetText (string value, BufferType type) => SetText (value == null ? null : new Java.Lang.String (value), type);
		public void SetText (int resid) => SetText (Resources.GetString (resid));
		public void Append (string value) => SetText ((Text ?? "") + value);
		public void SetTextColor (Color color) => CurrentTextColor = color.ToArgb ();
		public void SetTextColor (ColorStateList colors) => CurrentTextColor = colors?.DefaultColor ?? CurrentTextColor;
		public void SetHintTextColor (Color color) => CurrentHintTextColor = color.ToArgb ();
		public void SetHintTextColor (ColorStateList colors) => CurrentHintTextColor = colors?.DefaultColor ?? 0;
		public void SetTextSize (ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension (unit, size, Resources.DisplayMetrics);
		public void SetTypeface (Typeface tf) => Typeface = tf;
		public void SetTypeface (Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create (tf, style);
		public void SetSingleLine () => MaxLines = 1;
		public void SetSingleLine (bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;
		/// <summary>
		/// Both overloads drop their drawables in this stub, where Android sets them beside the
		/// text.
		/// </summary>
		public void SetCompoundDrawablesWithIntrinsicBounds (int left, int top, int right, int bottom) { }
		public void SetCompoundDrawablesWithIntrinsicBounds (Drawable left, Drawable top, Drawable right, Drawable bottom) { }
		public void SetSelection (int index) { SelectionStart = SelectionEnd = index; }
		public void SetSelection (int start, int stop) { SelectionStart = start; SelectionEnd = stop; }
		public bool OnEditorAction (Android.Views.InputMethods.ImeAction action) { var e = new EditorActionEventArgs (false, action, null); EditorAction?.Invoke (this, e); return e.Handled; }
		public interface IOnEditorActionListener : IJavaObject { bool OnEditorAction (TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e); }
		public enum BufferType { Editable = 2, Normal = 0, Spannable = 1 }
		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
			public bool Handled { get; set; }
			public Android.Views.InputMethods.ImeAction ActionId { get; }
			public KeyEvent Event { get; }
		}
	}

	public class EditText : TextView
	{
		public EditText (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public EditText (Context context) : base (context) { Focusable = true; }
		public EditText (Context context, IAttributeSet attrs) : base (context, attrs) { Focusable = true; }
		protected EditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	/// <summary>As Android's: once its text is at least Threshold long, a change of it filters the adapter with the adapter's
	/// own filter, and when the filtered adapter has items the view shows them in its dropdown while it has focus; a touch on
	/// one (PerformItemClick) puts its text in the view, goes to the item click listener and dismisses the dropdown.</summary>
	public class AutoCompleteTextView : EditText, Filter.IFilterListener
	{
		IListAdapter adapter;
		Filter filter;
		PopupDataSetObserver observer;
		bool blockCompletion;
		public AutoCompleteTextView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { AfterTextChanged += (s, e) => DoAfterTextChanged (); }
		public AutoCompleteTextView (Context context) : base (context) { AfterTextChanged += (s, e) => DoAfterTextChanged (); }
		public AutoCompleteTextView (Context context, IAttributeSet attrs) : base (context, attrs) { AfterTextChanged += (s, e) => DoAfterTextChanged (); }
		protected AutoCompleteTextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
		public IListAdapter Adapter {
			get => adapter;
			set {
				observer ??= new PopupDataSetObserver (this);
				adapter?.UnregisterDataSetObserver (observer);
				adapter = value;
				filter = (value as IFilterable)?.Filter;
				adapter?.RegisterDataSetObserver (observer);
			}
		}
		public void SetAdapter<T> (T adapter) where T : IListAdapter, IFilterable => Adapter = adapter;
		public int Threshold { get; set; } = 2;
		public bool IsPopupShowing { get; private set; }
		public bool EnoughToFilter () => Text.Length >= Threshold;
		public void ShowDropDown () => IsPopupShowing = true;
		public void DismissDropDown () => IsPopupShowing = false;

		void DoAfterTextChanged ()
		{
			if (blockCompletion)
				return;
			if (EnoughToFilter ())
				filter?.InvokeFilter (TextFormatted, this);
			else {
				DismissDropDown ();
				filter?.InvokeFilter ((ICharSequence) null);
			}
		}

		public void OnFilterComplete (int count) => UpdateDropDownForFilter (count);

		void UpdateDropDownForFilter (int count)
		{
			if (count > 0 && EnoughToFilter ()) {
				if (HasFocus)
					ShowDropDown ();
			} else if (IsPopupShowing)
				DismissDropDown ();
		}

		/// <summary>A touch on the dropdown's item at the position.</summary>
		public void PerformItemClick (int position)
		{
			if (IsPopupShowing) {
				blockCompletion = true;
				Text = filter.ConvertResultToStringFormatted (adapter.GetItem (position))?.ToString ();
				SetSelection (Text.Length);
				blockCompletion = false;
				ItemClick?.Invoke (this, new AdapterView.ItemClickEventArgs (null, null, position, adapter.GetItemId (position)));
			}
			DismissDropDown ();
		}

		/// <summary>The adapter's data changed (its filter published): the dropdown follows its count, after the change.</summary>
		sealed class PopupDataSetObserver : Android.Database.DataSetObserver
		{
			readonly AutoCompleteTextView view;
			public PopupDataSetObserver (AutoCompleteTextView view) { this.view = view; }
			public override void OnChanged () => view.Post (() => { if (view.adapter != null) view.UpdateDropDownForFilter (view.adapter.Count); });
		}
	}

	public class Button : TextView
	{
		public Button (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public Button (Context context) : base (context) { Clickable = true; }
		public Button (Context context, IAttributeSet attrs) : base (context, attrs) { Clickable = true; }
		protected Button (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class CompoundButton : Button
	{
		public CompoundButton (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		bool isChecked;
		public CompoundButton (Context context) : base (context) { }
		public CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected CompoundButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public event EventHandler<CheckedChangeEventArgs> CheckedChange;
		public virtual bool Checked { get => isChecked; set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value)); } }
		public void SetChecked (bool value) => Checked = value;
		public void Toggle () => Checked = !Checked;
		public override bool PerformClick () { Toggle (); return base.PerformClick (); }
		public interface IOnCheckedChangeListener : IJavaObject { void OnCheckedChanged (CompoundButton buttonView, bool isChecked); }
		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public CheckBox (Context context) : base (context) { }
		public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected CheckBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public RadioButton (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public RadioButton (Context context) : base (context) { }
		protected RadioButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class Switch : CompoundButton
	{
		public Switch (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public Switch (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public Switch (Context context) : base (context) { }
		protected Switch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class ImageView : View
	{
		public ImageView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public ImageView (Context context) : base (context) { }
		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public Drawable Drawable { get; private set; }
		public ColorFilter ColorFilter { get; private set; }
		public ColorStateList ImageTintList { get; set; }
		ScaleType scaleType = ScaleType.FitCenter;
		public void SetScaleType (ScaleType type) => scaleType = type;
		public virtual void SetImageDrawable (Drawable drawable) => Drawable = drawable;
		public virtual void SetImageBitmap (Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable (bm);
		public virtual void SetImageResource (int resId) => Drawable = Resources.GetDrawable (resId);
		public void SetColorFilter (ColorFilter cf) => ColorFilter = cf;
		public void SetColorFilter (Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter (color, mode);
		public void SetColorFilter (Color color) => ColorFilter = new PorterDuffColorFilter (color, PorterDuff.Mode.SrcAtop);
		public sealed class ScaleType : Java.Lang.Object
		{
			public static readonly ScaleType Center = new ScaleType (), CenterCrop = new ScaleType (), CenterInside = new ScaleType (), FitCenter = new ScaleType (),
				FitEnd = new ScaleType (), FitStart = new ScaleType (), FitXy = new ScaleType (), Matrix = new ScaleType ();
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ImageButton (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public ImageButton (Context context) : base (context) { Clickable = true; }
		protected ImageButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class ProgressBar : View
	{
		public ProgressBar (Context context) : base (context) { }
		public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ProgressBar (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected ProgressBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public bool Indeterminate { get; set; }
		public ColorStateList IndeterminateTintList { get; set; }
		public int Progress { get; set; }
		public int Max { get; set; } = 100;
		/// <summary>
		/// Neither this method nor the Progress setter keeps the value within 0 to Max in this
		/// stub, unlike Android, which clamps it, so a progress of 150 with Max 100 is stored as
		/// 150.
		/// </summary>
		public void SetProgress (int progress, bool animate) => Progress = progress;
	}

	public class SeekBar : ProgressBar
	{
		public SeekBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public SeekBar (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected SeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public SeekBar (Context context) : base (context) { }
	}

	public class DatePicker : FrameLayout
	{
		public DatePicker (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public DatePicker (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected DatePicker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public DatePicker (Context context) : base (context) { }
		public int Year { get; set; }
		public int Month { get; set; }
		public int DayOfMonth { get; set; }
		public long MinDate { get; set; }
		public long MaxDate { get; set; }
		public DateTime DateTime => new DateTime (Year, Month + 1, DayOfMonth);
	}

	public class TimePicker : FrameLayout
	{
		public TimePicker (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public TimePicker (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected TimePicker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public TimePicker (Context context) : base (context) { }
		public int Hour { get; set; }
		public int Minute { get; set; }
	}

	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		bool HasStableIds { get; }
		bool IsEmpty { get; }
		int ViewTypeCount { get; }
		Java.Lang.Object GetItem (int position);
		long GetItemId (int position);
		int GetItemViewType (int position);
		View GetView (int position, View convertView, ViewGroup parent);
		void RegisterDataSetObserver (Android.Database.DataSetObserver observer);
		void UnregisterDataSetObserver (Android.Database.DataSetObserver observer);
	}

	public interface IListAdapter : IAdapter
	{
		bool AreAllItemsEnabled ();
		bool IsEnabled (int position);
	}

	public interface ISpinnerAdapter : IAdapter
	{
		View GetDropDownView (int position, View convertView, ViewGroup parent);
	}

	public interface IFilterable : IJavaObject
	{
		Filter Filter { get; }
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		readonly List<Android.Database.DataSetObserver> observers = new List<Android.Database.DataSetObserver> ();
		protected BaseAdapter () { }
		protected BaseAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public abstract int Count { get; }
		public virtual bool HasStableIds => false;
		public virtual bool IsEmpty => Count == 0;
		public virtual int ViewTypeCount => 1;
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public virtual int GetItemViewType (int position) => 0;
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public virtual View GetDropDownView (int position, View convertView, ViewGroup parent) => GetView (position, convertView, parent);
		public virtual bool AreAllItemsEnabled () => true;
		public virtual bool IsEnabled (int position) => true;
		/// <summary>
		/// Adds the observer even when it is already registered, so it is told of a change twice,
		/// whereas Android throws on a null or an already registered observer.
		/// </summary>
		public void RegisterDataSetObserver (Android.Database.DataSetObserver observer) => observers.Add (observer);
		/// <summary>
		/// Removing an observer that was never registered is silently ignored in this stub; Android
		/// throws instead.
		/// </summary>
		public void UnregisterDataSetObserver (Android.Database.DataSetObserver observer) => observers.Remove (observer);
		public virtual void NotifyDataSetChanged () { foreach (var o in observers.ToArray ()) o.OnChanged (); }
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		protected BaseAdapter () { }
		public abstract T this [int position] { get; }
		public override Java.Lang.Object GetItem (int position) => this [position] is object item ? item as Java.Lang.Object ?? new JavaObject (item) : null;
	}

	public class ArrayAdapter : BaseAdapter, IFilterable
	{
		readonly List<object> items;
		public ArrayAdapter (Context context, int textViewResourceId) { items = new List<object> (); }
		public ArrayAdapter (Context context, int resource, System.Collections.IList objects) { items = new List<object> (); foreach (var o in objects) items.Add (o); }
		public override int Count => items.Count;
		public override Java.Lang.Object GetItem (int position) => items [position] as Java.Lang.Object ?? (Java.Lang.Object) items [position]?.ToString ();
		public override long GetItemId (int position) => position;
		/// <summary>
		/// Builds a new TextView on each call, ignoring convertView and the layout resource, where
		/// Android inflates that resource or reuses convertView.
		/// </summary>
		public override View GetView (int position, View convertView, ViewGroup parent) => new TextView (parent?.Context) { Text = items [position]?.ToString () };
		/// <summary>
		/// Always null in this stub, so an AutoCompleteTextView given an ArrayAdapter never filters
		/// or shows its dropdown; Android's ArrayAdapter returns a filter that keeps items whose
		/// text starts with the typed prefix.
		/// </summary>
		public Filter Filter => null;
	}

	public class ArrayAdapter<T> : ArrayAdapter
	{
		public ArrayAdapter (Context context, int textViewResourceId) : base (context, textViewResourceId) { }
		public ArrayAdapter (Context context, int resource, IList<T> objects) : base (context, resource, (System.Collections.IList) new List<T> (objects)) { }
		public ArrayAdapter (Context context, int resource, T [] objects) : base (context, resource, objects) { }
	}

	public abstract class Filter : Java.Lang.Object
	{
		protected Filter () { }
		protected Filter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		protected abstract FilterResults PerformFiltering (ICharSequence constraint);
		protected abstract void PublishResults (ICharSequence constraint, FilterResults results);
		public void InvokeFilter (ICharSequence constraint) => InvokeFilter (constraint, null);
		public void InvokeFilter (string constraint) => InvokeFilter (constraint == null ? null : new Java.Lang.String (constraint));
		/// <summary>Filters off the UI thread, publishes the results on it, then tells the listener their count (-1 with none).</summary>
		public void InvokeFilter (ICharSequence constraint, IFilterListener listener)
		{
			// Each call runs on its own thread-pool task and publishes its own results, so two
			// quick calls may publish out of order and an earlier one can overwrite a later one;
			// Android's Filter queues requests on one worker thread and drops a pending request
			// when a newer one arrives.
			System.Threading.Tasks.Task.Run (() => {
				var r = PerformFiltering (constraint);
				Android.OS.Looper.MainLooper.Post (() => { PublishResults (constraint, r); listener?.OnFilterComplete (r == null ? -1 : r.Count); });
			});
		}
		public virtual ICharSequence ConvertResultToStringFormatted (Java.Lang.Object resultValue) => new Java.Lang.String (resultValue?.ToString () ?? "");
		public interface IFilterListener : IJavaObject { void OnFilterComplete (int count); }
		public class FilterResults : Java.Lang.Object
		{
			public int Count;
			public Java.Lang.Object Values;
		}
	}

	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AdapterView (Context context) : base (context) { }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AdapterView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;
		public virtual View EmptyView { get; set; }
		/// <summary>
		/// Fixed at 0 in this stub, whatever scrolling was done.
		/// </summary>
		public virtual int FirstVisiblePosition => 0;
		public virtual int SelectedItemPosition { get; private set; } = -1;
		/// <summary>
		/// Always null here, unlike Android, where it returns the adapter's item at the selected
		/// position.
		/// </summary>
		public Java.Lang.Object SelectedItem => null;
		public virtual bool PerformItemClick (View view, int position, long id) { ItemClick?.Invoke (this, new ItemClickEventArgs (this, view, position, id)); return ItemClick != null; }
		public void SetSelection (int position) { SelectedItemPosition = position; ItemSelected?.Invoke (this, new ItemSelectedEventArgs (this, null, position, position)); }
		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
		public class ItemLongClickEventArgs : ItemClickEventArgs
		{
			public ItemLongClickEventArgs (bool handled, AdapterView parent, View view, int position, long id) : base (parent, view, position, id) { Handled = handled; }
			public bool Handled { get; set; }
		}
		public class ItemSelectedEventArgs : ItemClickEventArgs
		{
			public ItemSelectedEventArgs (AdapterView parent, View view, int position, long id) : base (parent, view, position, id) { }
		}
	}

	public enum ScrollState { Fling = 2, Idle = 0, TouchScroll = 1 }
	public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }

	public abstract class AbsListView : AdapterView
	{
		protected AbsListView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AbsListView (Context context) : base (context) { }
		protected AbsListView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AbsListView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public event EventHandler<ScrollEventArgs> Scroll;
		public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;
		public bool FastScrollEnabled { get; set; }
		public ChoiceMode ChoiceMode { get; set; }
		public Drawable Selector { get; set; }
		public interface IOnScrollListener : IJavaObject
		{
			void OnScroll (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged (AbsListView view, ScrollState scrollState);
		}
		public class ScrollEventArgs : EventArgs
		{
			public ScrollEventArgs (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount) { View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount; }
			public AbsListView View { get; }
			public int FirstVisibleItem { get; } public int VisibleItemCount { get; } public int TotalItemCount { get; }
		}
		public class ScrollStateChangedEventArgs : EventArgs
		{
			public ScrollStateChangedEventArgs (AbsListView view, ScrollState scrollState) { View = view; ScrollState = scrollState; }
			public AbsListView View { get; }
			public ScrollState ScrollState { get; }
		}
	}

	public class ListView : AbsListView
	{
		public ListView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public ListView (Context context) : base (context) { }
		public ListView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ListView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public IListAdapter Adapter { get; set; }
		public Drawable Divider { get; set; }
		public int DividerHeight { get; set; }
	}

	public class GridView : AbsListView
	{
		public GridView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public GridView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected GridView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public GridView (Context context) : base (context) { }
		public IListAdapter Adapter { get; set; }
	}

	public class Spinner : AdapterView
	{
		public Spinner (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public Spinner (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected Spinner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public Spinner (Context context) : base (context) { }
		public ISpinnerAdapter Adapter { get; set; }
	}

	/// <summary>Home-screen widget content: kept as values; the stand-in device has no home screen.</summary>
	public class RemoteViews : Java.Lang.Object, Android.OS.IParcelable
	{
		public RemoteViews (string packageName, int layoutId) { PackageName = packageName; LayoutId = layoutId; }
		public string PackageName { get; }
		public int LayoutId { get; }
		public Dictionary<int, string> Texts { get; } = new Dictionary<int, string> ();
		public void SetTextViewText (int viewId, string text) => Texts [viewId] = text;
		public void SetTextViewText (int viewId, ICharSequence text) => Texts [viewId] = text?.ToString ();
		/// <summary>
		/// Only SetTextViewText keeps its value in this stub; this and the setters after it drop
		/// their arguments, where Android records each one to apply to the widget.
		/// </summary>
		public void SetTextColor (int viewId, Color color) { }
		public void SetImageViewResource (int viewId, int srcId) { }
		public void SetViewVisibility (int viewId, ViewStates visibility) { }
		public void SetOnClickPendingIntent (int viewId, Android.App.PendingIntent pendingIntent) { }
		public void SetOnClickFillInIntent (int viewId, Intent fillInIntent) { }
		public void SetPendingIntentTemplate (int viewId, Android.App.PendingIntent pendingIntentTemplate) { }
		public void SetRemoteAdapter (int viewId, Intent intent) { }
		public void SetRemoteAdapter (int appWidgetId, int viewId, Intent intent) { }
		public void SetEmptyView (int viewId, int emptyViewId) { }
	}

	public abstract class RemoteViewsService : Android.App.Service
	{
		protected RemoteViewsService () { }
		protected RemoteViewsService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public abstract IRemoteViewsFactory OnGetViewFactory (Intent intent);
		/// <summary>
		/// The binder returned here is not tied to OnGetViewFactory, which nothing here calls,
		/// whereas Android's RemoteViewsService binds through the factory it gets from that method.
		/// </summary>
		public override Android.OS.IBinder OnBind (Intent intent) => new Android.OS.Binder ();
		public interface IRemoteViewsFactory : IJavaObject
		{
			int Count { get; }
			bool HasStableIds { get; }
			RemoteViews LoadingView { get; }
			int ViewTypeCount { get; }
			long GetItemId (int position);
			RemoteViews GetViewAt (int position);
			void OnCreate ();
			void OnDataSetChanged ();
			void OnDestroy ();
		}
	}

	public class PopupWindow : Java.Lang.Object
	{
		public PopupWindow (View contentView, int width, int height) { ContentView = contentView; }
		/// <summary>
		/// Width, height and focusable are ignored, so Focusable stays false after this
		/// constructor, unlike Android, where passing true makes the window focusable.
		/// </summary>
		public PopupWindow (View contentView, int width, int height, bool focusable) { ContentView = contentView; }
		public View ContentView { get; set; }
		public bool IsShowing { get; private set; }
		public bool Focusable { get; set; }
		public Drawable BackgroundDrawable { get; set; }
		public void SetBackgroundDrawable (Drawable background) => BackgroundDrawable = background;
		public event EventHandler DismissEvent;
		public void ShowAsDropDown (View anchor) => IsShowing = true;
		public void ShowAsDropDown (View anchor, int xoff, int yoff) => IsShowing = true;
		/// <summary>
		/// Does nothing here, where Android moves and resizes a window that is showing.
		/// </summary>
		public void Update (int x, int y, int width, int height) { }
		public void Dismiss () { if (!IsShowing) return; IsShowing = false; DismissEvent?.Invoke (this, EventArgs.Empty); }
	}
}

namespace Android.Database
{
	public abstract class DataSetObserver : Java.Lang.Object
	{
		public virtual void OnChanged () { }
	}
}
