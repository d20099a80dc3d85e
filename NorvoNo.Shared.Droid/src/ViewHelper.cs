/*
 * Static helpers for building and adjusting Android views: list separators, edit-form labels,
 * margins from dimension resources, menu visibility, focus and keyboard control, view snapshots
 * and opening the app's system settings page. OnGlobalLayout runs an action once after the next
 * global layout. It uses a nested listener that registers itself on the ViewTreeObserver, is
 * referenced only by that observer, and removes itself before running the action. Several helpers
 * walk up the parent chain, either summing offsets or finding the nearest refresh layout.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using Android.Graphics;
using Android.Views.InputMethods;

namespace NorvoNo.Shared.Droid
{
	public static class ViewHelper
	{
		/// <summary>
		/// Takes a menu item id and returns whether UpdateMenu should show that item.
		/// </summary>
		public delegate bool IsMenuItemVisibleDelegate (int itemId);

		#region Methods
		/// <summary>
		/// Same as the Context overload; it stretches the platform bright horizontal divider to
		/// fill the separator's bounds.
		/// </summary>
		public static View GetListItemSeparator_Default (Activity context)
		{
			var separator = new ImageView (context);
			separator.SetScaleType (ImageView.ScaleType.FitXy);
			separator.SetImageResource (Android.Resource.Drawable.DividerHorizontalBright);
			return separator;
		}

		public static View GetListItemSeparator_Default (Context context)
		{
			var separator = new ImageView (context);
			separator.SetScaleType (ImageView.ScaleType.FitXy);
			separator.SetImageResource (Android.Resource.Drawable.DividerHorizontalBright);
			return separator;
		}

		public static View GetListItemSeparator (Context context)	
		{
			// Full-width line, 2 pixels high, with a gray_light background.
			var separator = new View (context);
			separator.SetBackgroundResource (Resource.Color.gray_light);
			separator.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, 2);
			return separator;
		}

		/// <summary>
		/// TLayoutParams needs a public (width, height) constructor, found at run time by
		/// Activator, or CreateInstance throws. These params replace the RelativeLayout params set
		/// first.
		/// </summary>
		public static RelativeLayout GetListItemSeparator<TLayoutParams> (Context context, int marginLeft, int marginRight) where TLayoutParams : ViewGroup.MarginLayoutParams
		{
			var separator = new RelativeLayout (context);
			separator.LayoutParameters = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, 2);
			separator.SetBackgroundResource (Resource.Color.gray_light);
			// Example: GetListItemSeparator<LinearLayout.LayoutParams>(ctx, 16, 0) gives a
			// full-width, 2-pixel line inset 16 pixels on the left.
			var layoutParams = (TLayoutParams)Activator.CreateInstance(typeof(TLayoutParams),ViewGroup.LayoutParams.MatchParent, 2);
            layoutParams.SetMargins (marginLeft, 0, marginRight, 0);
			separator.LayoutParameters = layoutParams;
			return separator;
		}

		public static int GetVisibleHeight (View view)
		{
			// A ListItemTextView is judged by IsEmpty rather than by its text length. Any empty or
			// non-Visible view counts as 0; otherwise MeasuredHeight is returned, which is only
			// meaningful after measurement.
			if (view is ListItemTextView) {
				if ((view as ListItemTextView).IsEmpty) {
					return 0;
				}
			} else if (view is TextView && (view as TextView).Text.Length == 0) {
				return 0;
			}
			if (view.Visibility != ViewStates.Visible) {
				return 0;
			}
			return view.MeasuredHeight;
		}

		public static void RequestFocus(Activity context, View view, bool showKeyboard = false) 
		{
			view.RequestFocus();
			if (showKeyboard) {
				// The managed InputMethodManager wrapper is disposed once the request is made.
				using (var imm = (InputMethodManager)context.GetSystemService(Context.InputMethodService)) {
					imm.ShowSoftInput(view, ShowFlags.Implicit);
				}
			}
		}

		/// <summary>
		/// Sums the Left/Top of the view and of each View ancestor up to, but not including, owner;
		/// scroll offsets are not included. If owner is not an ancestor, the sum runs to the root.
		/// Example: a view at (10,5) inside a child at (20,30) of owner gives (30,35).
		/// </summary>
		public static void GetLocationInView (View view, View owner, out int x, out int y) {			
			x = view.Left;
			y =	view.Top;
			for (var parent = view.Parent; parent != null && parent != owner; parent = parent.Parent) {
				if (parent is View) {
					x += (parent as View).Left;
					y += (parent as View).Top;
				}
			}
		}

		public static T FindViewByTextId<T> (View view, string id) where T : View
		{			
			// With null type and package, GetIdentifier needs a fully qualified name such as
			// package:id/name; an unknown name gives id 0.
			var fieldId = view.Context.Resources.GetIdentifier (id, null, null);
			return view.FindViewById<T> (fieldId);
		}

		public static void SetMargins (View view, int topId, int leftId, int bottomId, int rightId) 
		{
			// When the current params lack margins, new MarginLayoutParams keep the old width and
			// height, or WrapContent if there were no params.
			var layoutParams = view.LayoutParameters as ViewGroup.MarginLayoutParams;
			if (layoutParams == null) {
				var w = ViewGroup.LayoutParams.WrapContent;
				var h = ViewGroup.LayoutParams.WrapContent;
				var oldLayoutParams = view.LayoutParameters;
				if (oldLayoutParams != null) {
					w = oldLayoutParams.Width;
					h = oldLayoutParams.Height;
				}
				layoutParams = new ViewGroup.MarginLayoutParams (w, h);
			}
			// Each argument is a dimension resource id; 0 sets that margin to 0 rather than
			// keeping it. The float pixels from GetDimension are truncated to int.
			layoutParams.TopMargin = topId != 0 ? (int)view.Context.Resources.GetDimension (topId) : 0;
			layoutParams.LeftMargin = leftId != 0 ? (int)view.Context.Resources.GetDimension (leftId) : 0;
			layoutParams.BottomMargin = bottomId != 0 ? (int)view.Context.Resources.GetDimension (bottomId) : 0;
			layoutParams.RightMargin = rightId != 0 ? (int)view.Context.Resources.GetDimension (rightId) : 0;
			view.LayoutParameters = layoutParams;
		}

		public static void UpdateMenu (IMenu menu, IsMenuItemVisibleDelegate isItemVisibleDelegate)
		{
			// A null menu is ignored; otherwise every item's visibility comes from the delegate.
			if (menu == null) {
				return;
			}
			for (var i = 0; i < menu.Size (); i++) {
				var menuItem = menu.GetItem (i);
				menuItem.SetVisible (isItemVisibleDelegate (menuItem.ItemId));
			}
		}

		public static void OnGlobalLayout (ViewTreeObserver viewTree, Action layoutAction)
		{
			// The listener removes itself after its first global layout, so layoutAction runs
			// once.
			ViewTreeObserverLayoutAction.Subscribe (viewTree, layoutAction);
		}

		public static TextView CreateEditFragmentLabel (Context context, string text)
		{
			var textView = new TextView (context);
			var textViewLayoutParams = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			textViewLayoutParams.TopMargin = (int) context.Resources.GetDimension (Resource.Dimension.list_item_vert_padding);
			textViewLayoutParams.BottomMargin = (int) context.Resources.GetDimension (Resource.Dimension.tab_container_horiz_padding);
			textView.LayoutParameters = textViewLayoutParams;
			TextViewCompat.SetTextAppearance (textView, Resource.Style.ListTextAppearance_Main);
			// ContextCompat resolves the color resource to an int, which is wrapped in a Color.
			textView.SetTextColor (new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.edit_text_color)));
			textView.Text = text;
			return textView;
		}

		public static TextView CreateEditFragmentTipLabel (Context context, string text)
		{
			var textView = new TextView (context);
			var textViewLayoutParams = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			textViewLayoutParams.BottomMargin = (int) context.Resources.GetDimension (Resource.Dimension.tab_container_horiz_padding);
			textView.LayoutParameters = textViewLayoutParams;
			TextViewCompat.SetTextAppearance (textView, Resource.Style.ListTextAppearance_Secondary);
			textView.Text = text;
			return textView;
		}

		public static void SetViewEnabled (View view, bool enabled)
		{
			view.Enabled = enabled;
			// Disabled views are drawn at half opacity.
			view.Alpha = enabled ? 1.0f : 0.5f;
		}

		public static Bitmap RenderView (View view)
		{
			// CreateBitmap rejects a zero width or height, so the view must already be laid out;
			// the caller owns the returned bitmap.
			var bitmap = Bitmap.CreateBitmap (view.Width, view.Height, Bitmap.Config.Argb8888);
			using (var canvas = new Canvas (bitmap)) {
				view.Draw (canvas);
			}
			return bitmap;
		}

		public static void EnableParentRefresher (View view, bool enabled)
		{
			// Only the nearest ScrollChildSwipeRefreshLayout ancestor is changed; the walk stops
			// there.
			for (var parent = view.Parent;parent != null; parent = parent.Parent) {
				if (parent is ScrollChildSwipeRefreshLayout) {
					(parent as ScrollChildSwipeRefreshLayout).Enabled = enabled;
					break;
				}
			}
		}

		public static void ShowSystemPermissions () 
		{
            // Opens this app's system details page, where permissions can be changed. NewTask is
            // needed because the page starts from the application context; NoHistory and
            // ExcludeFromRecents keep it out of the back stack and the recents list.
            using(Intent intent = new Intent()) {
                intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                intent.AddCategory(Intent.CategoryDefault);
                intent.SetData(Android.Net.Uri.Parse("package:" + Application.Context.PackageName));
                intent.AddFlags(ActivityFlags.NewTask);
                intent.AddFlags(ActivityFlags.NoHistory);
                intent.AddFlags(ActivityFlags.ExcludeFromRecents);
                Application.Context.StartActivity(intent);
            }
		}

		public static void HideKeyboardForView(Context context, View view) 
		{
			// The keyboard is hidden only while this view has focus; its window token identifies
			// the target window.
			if(view.HasFocus) {
				InputMethodManager imm = (InputMethodManager)context.GetSystemService(Context.InputMethodService);
				imm.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
			}
		}
		#endregion

		#region Inner types
		/// <summary>
		/// Base for one-shot observer listeners: the constructor registers the subclass listener,
		/// and Execute unregisters it and runs the action.
		/// </summary>
		abstract class ViewTreeObserverAction : Java.Lang.Object
		{
			ViewTreeObserver viewTree = null;
			Action action = null;

			public ViewTreeObserverAction(ViewTreeObserver viewTree, Action action)
			{
				this.viewTree = viewTree;
				this.action = action;

				// AddListener is called from the base constructor, before any subclass constructor
				// body runs.
				AddListener(viewTree);
			}

			/// <summary>
			/// Runs the action once; the listener is removed from a live observer before the action,
			/// and the action is cleared, so a layout the action triggers does not run it again.
			/// </summary>
			protected void Execute()
			{
				if (action != null) {
					// IsAlive is checked because a ViewTreeObserver that is no longer alive throws
					// when listeners are changed.
					if (viewTree != null && viewTree.IsAlive) {
						RemoveListener(viewTree);
					}
					var pendingAction = action;
					action = null;
					pendingAction();
					viewTree = null;
					action = null;
				}
			}

			protected abstract void AddListener(ViewTreeObserver viewTree);
			protected abstract void RemoveListener(ViewTreeObserver viewTree);
		}

		class ViewTreeObserverLayoutAction : ViewTreeObserverAction, ViewTreeObserver.IOnGlobalLayoutListener
		{
			public ViewTreeObserverLayoutAction(ViewTreeObserver viewTree, Action action)
				: base (viewTree, action) {}

			public static void Subscribe(ViewTreeObserver viewTree, Action action)
			{
				// The instance is not stored; the observer's listener list holds it until it
				// removes itself.
				new ViewTreeObserverLayoutAction(viewTree, action);
			}

			public void OnGlobalLayout()
			{
				Execute();
			}

			protected override void AddListener(ViewTreeObserver viewTree)
			{
				viewTree.AddOnGlobalLayoutListener(this);
			}

			protected override void RemoveListener(ViewTreeObserver viewTree)
			{
				viewTree.RemoveOnGlobalLayoutListenerSafe(this);
			}
		}
		#endregion
	}
}
