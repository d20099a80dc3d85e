// Stand-in of the Android host (Android.Views): a view tree without drawing; sizes and layout values are kept so
// the code that measures and arranges views runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BindingFlags = System.Reflection.BindingFlags;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper () : base (null) { }
		/// <summary>
		/// The theme id is ignored in this stub, unlike Android, where the wrapper applies that
		/// theme to the views it creates.
		/// </summary>
		public ContextThemeWrapper (Context @base, int themeResId) : base (@base) { }
		protected ContextThemeWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public enum ViewStates { Gone = 8, Invisible = 4, Visible = 0 }

	public class View : Java.Lang.Object
	{
		static int nextId = 0x00ff0000;
		int left, top, right, bottom;
		ViewTreeObserver observer;

		public View (Context context) { Context = context; }
		/// <summary>
		/// The attribute set is ignored here, unlike Android, where the View constructor reads
		/// attributes such as id, padding, visibility and background from it.
		/// </summary>
		public View (Context context, IAttributeSet attrs) { Context = context; }
		public View (Context context, IAttributeSet attrs, int defStyleAttr) { Context = context; }
		public View (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) { Context = context; }
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { Context = Android.App.Application.Context; }

		public Context Context { get; }
		public Resources Resources => Context?.Resources ?? Resources.Shared;
		public const int NoId = -1;
		public virtual int Id { get; set; } = NoId;
		public virtual ViewStates Visibility { get; set; }
		public virtual bool Enabled { get; set; } = true;
		public virtual bool Clickable { get; set; }
		public virtual bool Focusable { get; set; }
		public virtual bool FocusableInTouchMode { get; set; }
		public virtual bool Selected { get; set; }
		public virtual bool HasFocus { get; private set; }
		public virtual float Alpha { get; set; } = 1;
		public virtual float ScaleX { get; set; } = 1;
		public virtual float ScaleY { get; set; } = 1;
		public virtual float TranslationX { get; set; }
		public virtual float TranslationY { get; set; }
		public virtual float Rotation { get; set; }
		public virtual int ScrollX { get; set; }
		public virtual int ScrollY { get; set; }
		public virtual Java.Lang.Object Tag { get; set; }
		public virtual string ContentDescription { get; set; }
		public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
		public virtual Drawable Background { get; set; }
		public virtual IViewParent Parent { get; internal set; }
		public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
		public int Left => left;
		public int Top => top;
		public int Right => right;
		public int Bottom => bottom;
		public int Width => right - left;
		public int Height => bottom - top;
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public int MinimumHeight { get; private set; }
		public int MinimumWidth { get; private set; }
		protected int SuggestedMinimumHeight => MinimumHeight;
		protected int SuggestedMinimumWidth => MinimumWidth;
		public bool IsAttachedToWindow { get; internal set; }
		/// <summary>
		/// This stub checks only the view's own Visibility. Android's IsShown also needs every
		/// ancestor to be visible and the view to be attached to a window.
		/// </summary>
		public bool IsShown => Visibility == ViewStates.Visible;
		/// <summary>
		/// Each call returns a new Binder here, so two reads never give the same token. Android
		/// returns the one token of the window the view is attached to.
		/// </summary>
		public IBinder WindowToken => IsAttachedToWindow ? new Binder () : null;
		public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver ();
		public LayerType LayerType { get; private set; }
		public virtual int LabelFor { get; set; }
		public virtual float GetX () => left + TranslationX;
		public virtual float GetY () => top + TranslationY;
		public virtual void SetX (float x) => TranslationX = x - left;
		public virtual void SetY (float y) => TranslationY = y - top;

		public event EventHandler Click;
		public event EventHandler<LongClickEventArgs> LongClick;
		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler<KeyEventArgs> KeyPress;
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public event EventHandler<LayoutChangeEventArgs> LayoutChange;
		public event EventHandler<ScrollChangeEventArgs> ScrollChange;
		public event EventHandler ViewAttachedToWindow;
		public event EventHandler ViewDetachedFromWindow;

		IOnClickListener clickListener;
		public void SetOnClickListener (IOnClickListener l) { clickListener = l; Clickable = true; }
		public bool HasOnClickListeners () => clickListener != null || Click != null;
		/// <summary>
		/// A disabled view returns false here without running any listener. Android's performClick
		/// does not check the enabled state; only the touch handling does.
		/// </summary>
		public virtual bool PerformClick ()
		{
			if (!Enabled) return false;
			clickListener?.OnClick (this);
			Click?.Invoke (this, EventArgs.Empty);
			return clickListener != null || Click != null;
		}

		/// <summary>
		/// This stub never refuses focus, even for a view that is not focusable, and takes no focus
		/// away from any other view. Android returns false for a view that cannot take focus and
		/// moves focus off the view that held it. FocusChange fires again even when the view
		/// already has focus.
		/// </summary>
		public bool RequestFocus () { HasFocus = true; FocusChange?.Invoke (this, new FocusChangeEventArgs (true)); return true; }
		public bool RequestFocus (FocusSearchDirection direction) => RequestFocus ();
		public bool RequestFocusFromTouch () => RequestFocus ();
		public virtual void ClearFocus () { if (!HasFocus) return; HasFocus = false; FocusChange?.Invoke (this, new FocusChangeEventArgs (false)); }

		public virtual View FindViewById (int id) => id == Id ? this : null;
		public T FindViewById<T> (int id) where T : View => FindViewById (id) as T;
		/// <summary>
		/// Ids here start just above 0x00ff0000. Android's generateViewId starts at 1 and keeps its
		/// ids below 0x01000000, which is the range of ids from resources.
		/// </summary>
		public static int GenerateViewId () => System.Threading.Interlocked.Increment (ref nextId);
		public static View Inflate (Context context, int resource, ViewGroup root) => LayoutInflater.From (context).Inflate (resource, root);

		public void Measure (int widthMeasureSpec, int heightMeasureSpec) => OnMeasure (widthMeasureSpec, heightMeasureSpec);
		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
			=> SetMeasuredDimension (GetDefaultSize (SuggestedMinimumWidth, widthMeasureSpec), GetDefaultSize (SuggestedMinimumHeight, heightMeasureSpec));
		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
		public static int GetDefaultSize (int size, int measureSpec) => MeasureSpec.GetMode (measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize (measureSpec);
		public static int ResolveSize (int size, int measureSpec) => MeasureSpec.GetMode (measureSpec) switch {
			MeasureSpecMode.Exactly => MeasureSpec.GetSize (measureSpec),
			MeasureSpecMode.AtMost => Math.Min (size, MeasureSpec.GetSize (measureSpec)),
			_ => size,
		};
		/// <summary>
		/// OnLayout runs on every call here, not only when the bounds change or after
		/// RequestLayout. This view's own observer also fires its global layout and pre-draw
		/// listeners on each call. In Android, attached views share one observer, which fires once
		/// per layout pass of the window.
		/// </summary>
		public virtual void Layout (int l, int t, int r, int b)
		{
			bool changed = l != left || t != top || r != right || b != bottom;
			int ol = left, ot = top, or = right, ob = bottom;
			int oldw = Width, oldh = Height;
			left = l; top = t; right = r; bottom = b;
			if (changed && (oldw != Width || oldh != Height))
				OnSizeChanged (Width, Height, oldw, oldh);
			OnLayout (changed, l, t, r, b);
			if (changed)
				LayoutChange?.Invoke (this, new LayoutChangeEventArgs (l, t, r, b, ol, ot, or, ob));
			ViewTreeObserver.DispatchGlobalLayout ();
		}
		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh) { }
		/// <summary>
		/// RequestLayout does nothing here, so no layout pass follows. Android schedules one up the
		/// parent chain. Invalidate likewise schedules no draw.
		/// </summary>
		public virtual void RequestLayout () { }
		public virtual void Invalidate () { }
		public virtual void Draw (Canvas canvas) => OnDraw (canvas);
		protected virtual void OnDraw (Canvas canvas) { }
		public virtual bool OnTouchEvent (MotionEvent e) => false;
		/// <summary>
		/// When a Touch handler is attached, its Handled value is returned and OnTouchEvent is
		/// skipped even if Handled was set to false. Android still calls OnTouchEvent when the
		/// touch listener does not consume the event.
		/// </summary>
		public virtual bool DispatchTouchEvent (MotionEvent e) { var a = new TouchEventArgs (true, e); Touch?.Invoke (this, a); return Touch != null ? a.Handled : OnTouchEvent (e); }
		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e) => false;
		/// <summary>
		/// Key events are never delivered here: neither KeyPress nor OnKeyDown runs. Android
		/// dispatches the key to the key listener and then to the key callbacks.
		/// </summary>
		public virtual bool DispatchKeyEvent (KeyEvent e) => false;
		public virtual Android.Views.InputMethods.IInputConnection OnCreateInputConnection (Android.Views.InputMethods.EditorInfo outAttrs) => null;
		protected virtual void OnAttachedToWindow () { IsAttachedToWindow = true; ViewAttachedToWindow?.Invoke (this, EventArgs.Empty); }
		protected virtual void OnDetachedFromWindow () { IsAttachedToWindow = false; ViewDetachedFromWindow?.Invoke (this, EventArgs.Empty); }
		internal void DispatchAttached (bool attached) { if (attached) OnAttachedToWindow (); else OnDetachedFromWindow (); }
		protected virtual void OnScrollChanged (int l, int t, int oldl, int oldt) => ScrollChange?.Invoke (this, new ScrollChangeEventArgs (this, l, t, oldl, oldt));
		protected virtual void OnFocusChanged (bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }
		protected virtual void OnConfigurationChanged (Configuration newConfig) { }
		public virtual bool CanScrollVertically (int direction) => false;
		/// <summary>
		/// OnScrollChanged and ScrollChange fire on every call here, even when the position is
		/// unchanged. Android's scrollTo does nothing when x and y already match.
		/// </summary>
		public void ScrollTo (int x, int y) { int ox = ScrollX, oy = ScrollY; ScrollX = x; ScrollY = y; OnScrollChanged (x, y, ox, oy); }

		public virtual void SetPadding (int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
		public void SetMinimumHeight (int minHeight) => MinimumHeight = minHeight;
		public virtual void SetBackgroundColor (Color color) => Background = new ColorDrawable (color);
		public virtual void SetBackgroundResource (int resid) => Background = Resources.GetDrawable (resid);
		public void SetBackground (Drawable background) => Background = background;
		public void SetBackgroundDrawable (Drawable background) => Background = background;
		public void SetLayerType (LayerType layerType, Paint paint) => LayerType = layerType;
		public void GetLocationInWindow (int [] outLocation) => GetLocationOnScreen (outLocation);
		public void GetLocationOnScreen (int [] outLocation)
		{
			int x = 0, y = 0;
			for (View v = this; v != null; v = v.Parent as View) { x += (int) v.GetX () - v.ScrollX; y += (int) v.GetY () - v.ScrollY; }
			outLocation [0] = x; outLocation [1] = y;
		}
		/// <summary>
		/// Gives the whole display with no status or navigation bar taken off, unlike Android,
		/// which leaves out the area those bars cover.
		/// </summary>
		public void GetWindowVisibleDisplayFrame (Rect outRect) { var m = Resources.DisplayMetrics; outRect.Set (0, 0, m.WidthPixels, m.HeightPixels); }
		/// <summary>
		/// BringToFront does nothing here. Android moves the view to the end of its parent's
		/// children so it draws on top.
		/// </summary>
		public void BringToFront () { }
		public ViewPropertyAnimator Animate () => new ViewPropertyAnimator (this);
		public void StartAnimation (Android.Views.Animations.Animation animation) => animation?.Run (this);
		public Android.Views.Animations.Animation Animation => null;
		public bool Post (Action action) { Looper.MainLooper.Post (action); return true; }
		public bool Post (Java.Lang.IRunnable action) { Looper.MainLooper.Post (action.Run); return true; }
		public bool PostDelayed (Action action, long delayMillis) { Looper.MainLooper.PostDelayed (action, delayMillis); return true; }
		public bool PostDelayed (Java.Lang.IRunnable action, long delayMillis) { Looper.MainLooper.PostDelayed (action.Run, delayMillis); return true; }
		public WindowInsets RootWindowInsets => new WindowInsets ();
		public ActionMode StartActionMode (ActionMode.ICallback callback)
		{
			var mode = new ActionMode { Menu = new AndroidX.AppCompat.View.Menu.MenuBuilder (Context) };
			try {
				return callback == null || callback.OnCreateActionMode (mode, mode.Menu) ? mode : null;
			} catch (System.IO.IOException ex) { // an asset of the app's package that this host has not (the icon font)
				Console.Error.WriteLine ("The action mode's menu is left incomplete: " + ex.Message);
				return mode;
			}
		}

		public interface IOnClickListener : IJavaObject { void OnClick (View v); }
		public interface IOnLongClickListener : IJavaObject { bool OnLongClick (View v); }
		public interface IOnTouchListener : IJavaObject { bool OnTouch (View v, MotionEvent e); }
		public interface IOnFocusChangeListener : IJavaObject { void OnFocusChange (View v, bool hasFocus); }
		public interface IOnKeyListener : IJavaObject { bool OnKey (View v, Keycode keyCode, KeyEvent e); }
		public interface IOnLayoutChangeListener : IJavaObject { void OnLayoutChange (View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom); }
		public interface IOnScrollChangeListener : IJavaObject { void OnScrollChange (View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY); }
		public interface IOnAttachStateChangeListener : IJavaObject { void OnViewAttachedToWindow (View attachedView); void OnViewDetachedFromWindow (View detachedView); }
		public interface IOnApplyWindowInsetsListener : IJavaObject { WindowInsets OnApplyWindowInsets (View v, WindowInsets insets); }

		public static class MeasureSpec
		{
			const int ModeShift = 30, ModeMask = 3 << ModeShift;
			public static int MakeMeasureSpec (int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int) mode & ModeMask);
			public static MeasureSpecMode GetMode (int measureSpec) => (MeasureSpecMode) (measureSpec & ModeMask);
			public static int GetSize (int measureSpec) => measureSpec & ~ModeMask;
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent e) { Handled = handled; Event = e; }
			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}
		public class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs (bool handled) { Handled = handled; }
			public bool Handled { get; set; }
		}
		public class KeyEventArgs : EventArgs
		{
			public KeyEventArgs (bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
			public bool Handled { get; set; }
			public Keycode KeyCode { get; }
			public KeyEvent Event { get; }
		}
		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs (bool hasFocus) { HasFocus = hasFocus; }
			public bool HasFocus { get; }
		}
		public class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs (int l, int t, int r, int b, int ol, int ot, int or, int ob) { Left = l; Top = t; Right = r; Bottom = b; OldLeft = ol; OldTop = ot; OldRight = or; OldBottom = ob; }
			public int Left { get; } public int Top { get; } public int Right { get; } public int Bottom { get; }
			public int OldLeft { get; } public int OldTop { get; } public int OldRight { get; } public int OldBottom { get; }
		}
		public class ScrollChangeEventArgs : EventArgs
		{
			public ScrollChangeEventArgs (View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY) { V = v; ScrollX = scrollX; ScrollY = scrollY; OldScrollX = oldScrollX; OldScrollY = oldScrollY; }
			public View V { get; }
			public int ScrollX { get; } public int ScrollY { get; } public int OldScrollX { get; } public int OldScrollY { get; }
		}
	}

	public interface IViewParent : IJavaObject
	{
		IViewParent Parent { get; }
		void RequestLayout ();
		void RequestDisallowInterceptTouchEvent (bool disallowIntercept);
	}

	public interface IViewManager : IJavaObject
	{
		void AddView (View view, ViewGroup.LayoutParams @params);
		void RemoveView (View view);
		void UpdateViewLayout (View view, ViewGroup.LayoutParams @params);
	}

	public class ViewGroup : View, IViewParent, IViewManager
	{
		readonly List<View> children = new List<View> ();
		public ViewGroup (Context context) : base (context) { }
		public ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		IViewParent IViewParent.Parent => Parent;
		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;
		public virtual Android.Animation.LayoutTransition LayoutTransition { get; set; }
		public DescendantFocusability DescendantFocusability { get; set; }

		public virtual void AddView (View child) => AddView (child, -1, child?.LayoutParameters ?? GenerateDefaultLayoutParams ());
		public virtual void AddView (View child, int index) => AddView (child, index, child?.LayoutParameters ?? GenerateDefaultLayoutParams ());
		public virtual void AddView (View child, LayoutParams @params) => AddView (child, -1, @params);
		public virtual void AddView (View child, int width, int height) => AddView (child, -1, new LayoutParams (width, height));
		/// <summary>
		/// A null child is ignored and an out-of-range index appends here. Android throws for both.
		/// A child that already has a parent is first taken from it, where Android throws
		/// IllegalStateException. The params are not checked or converted with CheckLayoutParams,
		/// unlike Android.
		/// </summary>
		public virtual void AddView (View child, int index, LayoutParams @params)
		{
			if (child == null) return;
			if (child.Parent is ViewGroup old) old.RemoveView (child);
			child.LayoutParameters = @params;
			if (index < 0 || index > children.Count) children.Add (child); else children.Insert (index, child);
			child.Parent = this;
			if (IsAttachedToWindow) child.DispatchAttached (true);
		}
		public virtual void RemoveView (View view)
		{
			if (view == null || !children.Remove (view)) return;
			view.Parent = null;
			if (view.IsAttachedToWindow) view.DispatchAttached (false);
		}
		public virtual void RemoveViewAt (int index) => RemoveView (GetChildAt (index));
		public virtual void RemoveAllViews () { while (children.Count > 0) RemoveView (children [children.Count - 1]); }
		public virtual void UpdateViewLayout (View view, LayoutParams @params) => view.LayoutParameters = @params;
		/// <summary>
		/// Does nothing here; Android passes the request up to the parent chain.
		/// </summary>
		public void RequestDisallowInterceptTouchEvent (bool disallowIntercept) { }
		public override View FindViewById (int id)
		{
			if (id == Id) return this;
			foreach (var c in children) { var v = c.FindViewById (id); if (v != null) return v; }
			return null;
		}
		public override void ClearFocus () { base.ClearFocus (); foreach (var c in children) c.ClearFocus (); }
		protected override void OnAttachedToWindow () { base.OnAttachedToWindow (); foreach (var c in children) if (!c.IsAttachedToWindow) c.DispatchAttached (true); }
		protected override void OnDetachedFromWindow () { foreach (var c in children) if (c.IsAttachedToWindow) c.DispatchAttached (false); base.OnDetachedFromWindow (); }
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { }
		protected virtual LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
		public virtual LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected virtual LayoutParams GenerateLayoutParams (LayoutParams p) => p;
		protected virtual bool CheckLayoutParams (LayoutParams p) => p != null;
		public virtual bool ShouldDelayChildPressedState () => true;
		public virtual bool OnInterceptTouchEvent (MotionEvent ev) => false;
		/// <summary>
		/// The parent's specs pass to the child unchanged here. Android builds each child spec from
		/// the parent spec minus padding, the child's margins and the space already used.
		/// </summary>
		protected virtual void MeasureChildWithMargins (View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed) => child.Measure (parentWidthMeasureSpec, parentHeightMeasureSpec);

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public LayoutParams (LayoutParams source) { Width = source?.Width ?? WrapContent; Height = source?.Height ?? WrapContent; }
			/// <summary>
			/// A missing layout_width or layout_height gives WrapContent here. Android throws when
			/// either attribute is missing. A value that is neither a keyword nor null is read as a
			/// dimension through the shared resources.
			/// </summary>
			public LayoutParams (Context c, IAttributeSet attrs) { Width = Size (attrs, "layout_width"); Height = Size (attrs, "layout_height"); }
			static int Size (IAttributeSet attrs, string name) => attrs?.GetAttributeValue (LayoutInflater.AndroidNs, name) switch {
				null or "wrap_content" => WrapContent, "match_parent" or "fill_parent" => MatchParent, var v => (int) Android.Content.Res.Resources.Shared.Dimension (v),
			};
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height) { }
			public MarginLayoutParams (LayoutParams source) : base (source) { if (source is MarginLayoutParams m) SetMargins (m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin); }
			/// <summary>
			/// Margin attributes such as layout_margin are not read here, so all four margins stay
			/// 0. Android reads them from the attribute set.
			/// </summary>
			public MarginLayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public void SetMargins (int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}

	public enum MeasureSpecMode { AtMost = -2147483648, Exactly = 1073741824, Unspecified = 0 }
	public enum DescendantFocusability { AfterDescendants = 262144, BeforeDescendants = 131072, BlockDescendants = 393216 }
	public enum LayerType { Hardware = 2, None = 0, Software = 1 }
	public enum FocusSearchDirection { Backward = 1, Down = 130, Forward = 2, Left = 17, Right = 66, Up = 33 }
	public enum ViewFocusability { FocusableAuto = 16, Focusable = 1, NotFocusable = 0 }
	public enum FeedbackConstants { ContextClick = 6, KeyboardTap = 3, LongPress = 0, VirtualKey = 1, ClockTick = 4 }
	[Flags]
	public enum SystemUiFlags { Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LayoutStable = 256, LayoutHideNavigation = 512, LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096, LightStatusBar = 8192 }
	[Flags]
	public enum SoftInput { AdjustPan = 32, AdjustResize = 16, AdjustNothing = 48, AdjustUnspecified = 0, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateUnspecified = 0 }
	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, Center = 17, CenterHorizontal = 1, CenterVertical = 16,
		Start = 8388611, End = 8388613, Fill = 119, FillHorizontal = 7, FillVertical = 112, ClipHorizontal = 8, ClipVertical = 128,
	}
	public enum ShowAsAction { Always = 2, CollapseActionView = 8, IfRoom = 1, Never = 0, WithText = 4 }
	public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }
	public enum WindowFeatures { NoTitle = 1, ActionBar = 8, ContentTransitions = 12 }
	[Flags]
	public enum WindowManagerFlags
	{
		DrawsSystemBarBackgrounds = -2147483648, TranslucentNavigation = 134217728, TranslucentStatus = 67108864, Fullscreen = 1024,
		KeepScreenOn = 128, LayoutNoLimits = 512, Secure = 8192, ForceNotFullscreen = 2048, ShowWhenLocked = 524288, TurnScreenOn = 2097152,
	}
	[Flags]
	public enum WindowInsetsControllerAppearance { None = 0, LightStatusBars = 8, LightNavigationBars = 16, OpaqueStatusBars = 1, OpaqueNavigationBars = 2 }
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, HoverMove = 7, Scroll = 8, Mask = 255 }
	public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }
	[Flags]
	public enum MetaKeyStates { None = 0, ShiftOn = 1, AltOn = 2, CtrlOn = 4096 }
	public enum Keycode { Unknown = 0, Back = 4, Del = 67, Enter = 66, Tab = 61, Space = 62, Search = 84, Menu = 82, DpadUp = 19, DpadDown = 20, DpadLeft = 21, DpadRight = 22, Escape = 111, ForwardDel = 112 }

	public class InputEvent : Java.Lang.Object { }

	public class MotionEvent : InputEvent
	{
		float x, y;
		MotionEvent () { }
		public MotionEventActions Action { get; set; }
		public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
		public long EventTime { get; private set; }
		public long DownTime { get; private set; }
		public MetaKeyStates MetaState { get; private set; }
		public float RawX => x;
		public float RawY => y;
		public float GetX () => x;
		public float GetY () => y;
		/// <summary>
		/// Only one pointer exists in this stub, so the pointer index is ignored and every index
		/// gives the same point.
		/// </summary>
		public float GetX (int pointerIndex) => x;
		public float GetY (int pointerIndex) => y;
		public void Recycle () { }
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
			=> new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y, MetaState = metaState };
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => Obtain (downTime, eventTime, action, x, y, (MetaKeyStates) metaState);
		public static MotionEvent Obtain (MotionEvent other) => new MotionEvent { DownTime = other.DownTime, EventTime = other.EventTime, Action = other.Action, x = other.x, y = other.y, MetaState = other.MetaState };
	}

	public class KeyEvent : InputEvent
	{
		public KeyEvent (KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
		/// <summary>
		/// Meta state and repeat count are fixed here, unlike Android, where they come from the
		/// event.
		/// </summary>
		public MetaKeyStates MetaState => MetaKeyStates.None;
		public int RepeatCount => 0;
	}

	public class ViewTreeObserver : Java.Lang.Object
	{
		readonly List<IOnGlobalLayoutListener> layout = new List<IOnGlobalLayoutListener> ();
		readonly List<IOnPreDrawListener> preDraw = new List<IOnPreDrawListener> ();
		public bool IsAlive => true;
		public event EventHandler GlobalLayout;
		public event EventHandler<PreDrawEventArgs> PreDraw;
		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener) => layout.Add (listener);
		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener victim) => layout.Remove (victim);
		public void AddOnPreDrawListener (IOnPreDrawListener listener) => preDraw.Add (listener);
		public void RemoveOnPreDrawListener (IOnPreDrawListener victim) => preDraw.Remove (victim);
		/// <summary>
		/// OnPreDraw results and the Handled value of PreDraw are ignored here. In Android, a false
		/// result cancels that draw.
		/// </summary>
		internal void DispatchGlobalLayout ()
		{
			foreach (var l in layout.ToArray ()) l.OnGlobalLayout ();
			GlobalLayout?.Invoke (this, EventArgs.Empty);
			foreach (var l in preDraw.ToArray ()) l.OnPreDraw ();
			PreDraw?.Invoke (this, new PreDrawEventArgs (true));
		}
		public interface IOnGlobalLayoutListener : IJavaObject { void OnGlobalLayout (); }
		public interface IOnPreDrawListener : IJavaObject { bool OnPreDraw (); }
		public class PreDrawEventArgs : EventArgs
		{
			public PreDrawEventArgs (bool handled) { Handled = handled; }
			public bool Handled { get; set; }
		}
	}

	public class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		Action endAction;
		internal ViewPropertyAnimator (View view) { this.view = view; }
		/// <summary>
		/// Each property is set at once here and nothing animates. SetDuration and SetInterpolator
		/// are ignored, and Start and Cancel do nothing. In Android the values change over the
		/// duration.
		/// </summary>
		public ViewPropertyAnimator Alpha (float value) { view.Alpha = value; return this; }
		public ViewPropertyAnimator ScaleX (float value) { view.ScaleX = value; return this; }
		public ViewPropertyAnimator ScaleY (float value) { view.ScaleY = value; return this; }
		public ViewPropertyAnimator TranslationX (float value) { view.TranslationX = value; return this; }
		public ViewPropertyAnimator TranslationY (float value) { view.TranslationY = value; return this; }
		public ViewPropertyAnimator Rotation (float value) { view.Rotation = value; return this; }
		public ViewPropertyAnimator X (float value) { view.SetX (value); return this; }
		public ViewPropertyAnimator Y (float value) { view.SetY (value); return this; }
		public ViewPropertyAnimator SetDuration (long duration) => this;
		public ViewPropertyAnimator SetInterpolator (Android.Animation.ITimeInterpolator interpolator) => this;
		/// <summary>
		/// The end action is posted as soon as it is set, not after an animation ends as in
		/// Android.
		/// </summary>
		public ViewPropertyAnimator WithEndAction (Action action) { endAction = action; Looper.MainLooper.Post (() => endAction?.Invoke ()); return this; }
		public ViewPropertyAnimator WithEndAction (Java.Lang.IRunnable action) => WithEndAction (action.Run);
		public void Start () { }
		public void Cancel () { }
	}

	public class Window : Java.Lang.Object
	{
		readonly Context context;
		ViewGroup decor, content;
		public Window (Context context) { this.context = context; }
		/// <summary>A frame holding the content frame (Android.Resource.Id.Content) that SetContentView fills.</summary>
		public View DecorView
		{
			get {
				if (decor != null) return decor;
				decor = new Android.Widget.FrameLayout (context ?? Android.App.Application.Context);
				content = new Android.Widget.FrameLayout (decor.Context) { Id = Android.Resource.Id.Content };
				decor.AddView (content, new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
				return decor;
			}
		}
		/// <summary>
		/// Always null here, unlike Android, where it is the focused view in the window.
		/// </summary>
		public View CurrentFocus => null;
		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams ();
		public IWindowInsetsController InsetsController { get; } = new InsetsControllerImpl ();
		public int StatusBarColor { get; private set; }
		public void AddFlags (WindowManagerFlags flags) => Attributes.Flags |= flags;
		public void SetFlags (WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
		public void SetStatusBarColor (Color color) => StatusBarColor = color.ToArgb ();
		/// <summary>
		/// The window background is not kept in this stub.
		/// </summary>
		public void SetBackgroundDrawable (Drawable drawable) { }
		public void SetBackgroundDrawableResource (int resId) { }
		public void SetGravity (GravityFlags gravity) => Attributes.Gravity = gravity;
		public void SetContentView (View view)
		{
			_ = DecorView;
			while (content.ChildCount > 0) content.RemoveViewAt (0);
			content.AddView (view, view.LayoutParameters ?? new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
		}
		public View FindViewById (int id) => DecorView.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => DecorView.FindViewById (id) as T;
		sealed class InsetsControllerImpl : Java.Lang.Object, IWindowInsetsController
		{
			public WindowInsetsControllerAppearance SystemBarsAppearance { get; private set; }
			public void SetSystemBarsAppearance (int appearance, int mask) => SystemBarsAppearance = (WindowInsetsControllerAppearance) (((int) SystemBarsAppearance & ~mask) | (appearance & mask));
			/// <summary>
			/// Show and Hide change nothing here, unlike Android, which shows or hides the given
			/// system bars.
			/// </summary>
			public void Show (int types) { }
			public void Hide (int types) { }
		}
	}

	public interface IWindowInsetsController : IJavaObject
	{
		WindowInsetsControllerAppearance SystemBarsAppearance { get; }
		void SetSystemBarsAppearance (int appearance, int mask);
		void Show (int types);
		void Hide (int types);
	}

	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams () : base (MatchParent, MatchParent) { }
		public WindowManagerFlags Flags { get; set; }
		public GravityFlags Gravity { get; set; }
		public float Alpha { get; set; } = 1;
		public int X { get; set; }
		public int Y { get; set; }
	}

	public interface IWindowManager : IViewManager
	{
		Display DefaultDisplay { get; }
		WindowMetrics CurrentWindowMetrics { get; }
	}

	public class Display : Java.Lang.Object
	{
		/// <summary>
		/// The rotation is always 0 here, and the display size comes from the shared resources'
		/// metrics.
		/// </summary>
		public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
		public int Width => Resources.Shared.DisplayMetrics.WidthPixels;
		public int Height => Resources.Shared.DisplayMetrics.HeightPixels;
		public void GetSize (Point outSize) { outSize.X = Width; outSize.Y = Height; }
	}

	public class WindowMetrics : Java.Lang.Object
	{
		public Rect Bounds => new Rect (0, 0, Resources.Shared.DisplayMetrics.WidthPixels, Resources.Shared.DisplayMetrics.HeightPixels);
		public WindowInsets WindowInsets => new WindowInsets ();
	}

	public class WindowInsets : Java.Lang.Object
	{
		/// <summary>
		/// No insets are ever reported here, whatever the type mask. On Android, the system bars
		/// and keyboard give non-zero insets.
		/// </summary>
		public Insets GetInsets (int typeMask) => Insets.None;
		public static class Type
		{
			public static int StatusBars () => 1;
			public static int NavigationBars () => 2;
			public static int Ime () => 8;
			public static int SystemBars () => 7;
		}
	}

	/// <summary>Inflates the app's layout files (Resources.Layout): each element becomes the view type of its name (short
	/// names in Android.Widget/Views/Webkit, qualified ones the type whose full name matches ignoring case and a leading
	/// "com."), made with (Context, IAttributeSet), with its id, children, layout size, text, hint, visibility,
	/// orientation and padding.</summary>
	public class LayoutInflater : Java.Lang.Object
	{
		internal const string AndroidNs = "http://schemas.android.com/apk/res/android";
		static Dictionary<string, Type> viewTypes = new Dictionary<string, Type> ();
		static int scannedAssemblies;
		public LayoutInflater (Context context) { Context = context; }
		public Context Context { get; }
		public static LayoutInflater From (Context context) => new LayoutInflater (context);
		public static LayoutInflater FromContext (Context context) => new LayoutInflater (context);
		public View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);
		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var res = Context?.Resources ?? Resources.Shared;
			var xml = res.Layout (resource, out var idOf);
			if (xml.Name.LocalName == "merge") {
				if (root == null || !attachToRoot)
					throw new Java.Lang.IllegalArgumentException ("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				AddChildren (root, xml, res, idOf);
				return root;
			}
			var view = Create (xml, res, idOf);
			var lp = root?.GenerateLayoutParams (new XmlAttributes (xml));
			if (view is ViewGroup group) AddChildren (group, xml, res, idOf);
			if (root != null && attachToRoot) { root.AddView (view, lp); return root; }
			if (lp != null) view.LayoutParameters = lp;
			return view;
		}

		void AddChildren (ViewGroup parent, XElement xml, Resources res, Func<string, int> idOf)
		{
			foreach (var e in xml.Elements ()) {
				var child = Create (e, res, idOf);
				var lp = parent.GenerateLayoutParams (new XmlAttributes (e));
				if (child is ViewGroup group) AddChildren (group, e, res, idOf);
				parent.AddView (child, lp);
			}
		}

		View Create (XElement e, Resources res, Func<string, int> idOf)
		{
			var attrs = new XmlAttributes (e);
			var type = ViewType (e.Name.LocalName) ?? throw new Java.Lang.IllegalArgumentException ("Error inflating class " + e.Name.LocalName);
			var ctor = type.GetConstructor (new [] { typeof (Context), typeof (IAttributeSet) });
			// When a view type has no (Context, IAttributeSet) constructor, this stub falls back
			// to a (Context) constructor. Android fails to inflate such a type.
			var view = (View) (ctor != null ? ctor.Invoke (BindingFlags.DoNotWrapExceptions, null, new object [] { Context, attrs }, null)
				: Activator.CreateInstance (type, BindingFlags.DoNotWrapExceptions | BindingFlags.Public | BindingFlags.Instance, null, new object [] { Context }, null));
			string A (string name) => attrs.GetAttributeValue (AndroidNs, name);
			if (A ("id") is string id) view.Id = idOf (id.Substring (id.IndexOf ('/') + 1));
			// Of all layout attributes, only id, visibility, padding, orientation, text and hint
			// are applied here. Any other value Android would read, such as gravity or background,
			// is ignored.
			if (A ("visibility") is string vis) view.Visibility = vis == "gone" ? ViewStates.Gone : vis == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			if (A ("padding") is string pad) { int p = (int) res.Dimension (pad); view.SetPadding (p, p, p, p); }
			if (view is Android.Widget.LinearLayout linear && A ("orientation") == "vertical") linear.Orientation = Android.Widget.Orientation.Vertical;
			if (view is Android.Widget.TextView text) {
				if (A ("text") is string t) text.Text = res.Plain (t);
				if (A ("hint") is string h) text.Hint = res.Plain (h);
			}
			return view;
		}

		static Type ViewType (string name)
		{
			var n = name.ToLowerInvariant ();
			var candidates = n.Contains ('.') ? new [] { n, n.StartsWith ("com.") ? n.Substring (4) : n } : new [] { "android.widget." + n, "android.views." + n, "android.webkit." + n };
			lock (viewTypes) {
				var assemblies = AppDomain.CurrentDomain.GetAssemblies ();
				if (!candidates.Any (viewTypes.ContainsKey) && assemblies.Length != scannedAssemblies) {
					foreach (var asm in assemblies) {
						Type [] types;
						try { types = asm.GetTypes (); } catch (System.Reflection.ReflectionTypeLoadException ex) { types = ex.Types.Where (t => t != null).ToArray (); }
						foreach (var t in types)
							if (!t.IsAbstract && t.FullName != null && typeof (View).IsAssignableFrom (t))
								viewTypes.TryAdd (t.FullName.ToLowerInvariant (), t);
					}
					scannedAssemblies = assemblies.Length;
				}
				return candidates.Select (c => viewTypes.TryGetValue (c, out var t) ? t : null).FirstOrDefault (t => t != null);
			}
		}

		sealed class XmlAttributes : Java.Lang.Object, IAttributeSet
		{
			readonly XElement e;
			internal XmlAttributes (XElement e) { this.e = e; }
			public int AttributeCount => e.Attributes ().Count (a => !a.IsNamespaceDeclaration);
			public string GetAttributeValue (string namespace_, string name)
				=> e.Attributes ().FirstOrDefault (a => a.Name.LocalName == name && (namespace_ == null || a.Name.NamespaceName == namespace_))?.Value;
		}
	}

	/// <summary>Inflates the app's menu files (Resources/menu): each item is added with its id and title.</summary>
	public class MenuInflater : Java.Lang.Object
	{
		readonly Context context;
		public MenuInflater (Context context) { this.context = context; }
		public void Inflate (int menuRes, IMenu menu)
		{
			var items = (context?.Resources ?? Resources.Shared).MenuItems (menuRes);
			for (int i = 0; i < items.Count; i++)
				menu.Add (0, items [i].id, i, items [i].title);
		}
	}

	public interface IMenu : IJavaObject
	{
		IMenuItem Add (int groupId, int itemId, int order, Java.Lang.ICharSequence title);
		IMenuItem Add (int groupId, int itemId, int order, string title);
		IMenuItem Add (string title);
		IMenuItem FindItem (int id);
		IMenuItem GetItem (int index);
		int Size ();
		void Clear ();
		void RemoveItem (int id);
	}

	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		int GroupId { get; }
		int Order { get; }
		bool IsVisible { get; }
		bool IsEnabled { get; }
		Java.Lang.ICharSequence TitleFormatted { get; }
		View ActionView { get; }
		IMenuItem SetTitle (string title);
		IMenuItem SetTitle (Java.Lang.ICharSequence title);
		IMenuItem SetIcon (Drawable icon);
		IMenuItem SetIcon (int iconRes);
		IMenuItem SetVisible (bool visible);
		IMenuItem SetEnabled (bool enabled);
		IMenuItem SetCheckable (bool checkable);
		IMenuItem SetChecked (bool isChecked);
		IMenuItem SetActionView (View view);
		IMenuItem SetActionView (int resId);
		IMenuItem SetIconTintList (ColorStateList tint);
		void SetShowAsAction (ShowAsAction actionEnum);
		IMenuItem SetShowAsActionFlags (ShowAsAction actionEnum);
		bool ExpandActionView ();
		bool CollapseActionView ();
	}

	public class ActionMode : Java.Lang.Object
	{
		public Java.Lang.ICharSequence TitleFormatted { get; set; }
		public string Title { get => TitleFormatted?.ToString (); set => TitleFormatted = value == null ? null : new Java.Lang.String (value); }
		public IMenu Menu { get; internal set; }
		public void Finish () { }
		public void Invalidate () { }
		public interface ICallback : IJavaObject
		{
			bool OnActionItemClicked (ActionMode mode, IMenuItem item);
			bool OnCreateActionMode (ActionMode mode, IMenu menu);
			void OnDestroyActionMode (ActionMode mode);
			bool OnPrepareActionMode (ActionMode mode, IMenu menu);
		}
	}

	public class GestureDetector : Java.Lang.Object
	{
		readonly IOnGestureListener listener;
		public GestureDetector (Context context, IOnGestureListener listener) { this.listener = listener; }
		public GestureDetector (IOnGestureListener listener) { this.listener = listener; }
		/// <summary>
		/// OnLongPress and OnShowPress are never called here, and taps are told apart by position
		/// only, with no timing. Android's detector also reports long presses, show presses and
		/// double taps on timers. It takes its slop and fling limits from the device configuration.
		/// </summary>
		const float TapSlop = 10, MinFlingVelocity = 50; // pixels, and pixels a second
		MotionEvent down;
		readonly List<MotionEvent> moves = new List<MotionEvent> ();
		/// <summary>A down and an up at about the same place make a single tap; a finger that moves further scrolls
		/// (from the last place it scrolled to), and one that leaves the screen still moving faster than the fling minimum,
		/// over its last 100 ms, flings.</summary>
		public bool OnTouchEvent (MotionEvent e)
		{
			if (e.ActionMasked == MotionEventActions.Down) {
				down = MotionEvent.Obtain (e);
				moves.Clear ();
				moves.Add (down);
				return listener.OnDown (e);
			}
			if (down == null)
				return false;
			bool inTap = moves.Count == 1 && Math.Abs (e.GetX () - down.GetX ()) < TapSlop && Math.Abs (e.GetY () - down.GetY ()) < TapSlop;
			if (e.ActionMasked == MotionEventActions.Move && !inTap) {
				var last = moves[moves.Count - 1];
				moves.Add (MotionEvent.Obtain (e));
				return listener.OnScroll (down, e, last.GetX () - e.GetX (), last.GetY () - e.GetY ());
			}
			if (e.ActionMasked != MotionEventActions.Up && e.ActionMasked != MotionEventActions.Cancel)
				return false;
			var first = down;
			down = null;
			if (e.ActionMasked == MotionEventActions.Cancel)
				return false;
			if (inTap)
				return listener.OnSingleTapUp (e);
			var from = moves.First (m => e.EventTime - m.EventTime <= 100 || m == moves[moves.Count - 1]);
			float seconds = Math.Max (1, e.EventTime - from.EventTime) / 1000f, vx = (e.GetX () - from.GetX ()) / seconds, vy = (e.GetY () - from.GetY ()) / seconds;
			return (Math.Abs (vx) > MinFlingVelocity || Math.Abs (vy) > MinFlingVelocity) && listener.OnFling (first, e, vx, vy);
		}
		public interface IOnGestureListener : IJavaObject
		{
			bool OnDown (MotionEvent e);
			bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			void OnLongPress (MotionEvent e);
			bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress (MotionEvent e);
			bool OnSingleTapUp (MotionEvent e);
		}
		public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
		{
			public virtual bool OnDown (MotionEvent e) => false;
			public virtual bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
			public virtual void OnLongPress (MotionEvent e) { }
			public virtual bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
			public virtual void OnShowPress (MotionEvent e) { }
			public virtual bool OnSingleTapUp (MotionEvent e) => false;
		}
	}

	public class Surface : Java.Lang.Object { }

	public interface ISurfaceHolder : IJavaObject
	{
		Surface Surface { get; }
		void AddCallback (ISurfaceHolderCallback callback);
		void RemoveCallback (ISurfaceHolderCallback callback);
		void SetType (SurfaceType type);
	}

	public enum SurfaceType { Normal = 0, PushBuffers = 3 }

	public interface ISurfaceHolderCallback : IJavaObject
	{
		void SurfaceChanged (ISurfaceHolder holder, Format format, int width, int height);
		void SurfaceCreated (ISurfaceHolder holder);
		void SurfaceDestroyed (ISurfaceHolder holder);
	}

	public class SurfaceView : View
	{
		public SurfaceView (Context context) : base (context) { Holder = new SurfaceHolderImpl (); }
		public SurfaceView (Context context, IAttributeSet attrs) : base (context, attrs) { Holder = new SurfaceHolderImpl (); }
		protected SurfaceView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { Holder = new SurfaceHolderImpl (); }
		public ISurfaceHolder Holder { get; }
		sealed class SurfaceHolderImpl : Java.Lang.Object, ISurfaceHolder
		{
			readonly List<ISurfaceHolderCallback> callbacks = new List<ISurfaceHolderCallback> ();
			public Surface Surface { get; } = new Surface ();
			/// <summary>
			/// Callbacks are stored but never called here, so SurfaceCreated, SurfaceChanged and
			/// SurfaceDestroyed never fire. Android calls them as the surface is made, resized and
			/// released.
			/// </summary>
			public void AddCallback (ISurfaceHolderCallback callback) => callbacks.Add (callback);
			public void RemoveCallback (ISurfaceHolderCallback callback) => callbacks.Remove (callback);
			public void SetType (SurfaceType type) { }
		}
	}
}

namespace Android.Views.Accessibility
{
	public enum EventTypes { ViewFocused = 8, ViewClicked = 1, Announcement = 16384, WindowStateChanged = 32 }
}
