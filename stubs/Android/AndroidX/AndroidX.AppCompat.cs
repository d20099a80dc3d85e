// Stand-in of AndroidX AppCompat: activity, dialogs, toolbar, menus and widgets. Dialogs and popup menus keep what
// they show (title, message, buttons, items) so that a host can show and press them; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.View.Menu;
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
	/// <summary>
	/// Imitates AppCompat for code that runs without a device. SetSupportActionBar ignores its
	/// toolbar, whereas AppCompat installs the toolbar as the activity's action bar. Several
	/// resource-id overloads below also change nothing, and the differences are noted where they
	/// occur.
	/// </summary>
	public class AppCompatActivity : FragmentActivity
	{
		public AppCompatActivity () { }
		protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		ActionBar actionBar;
		public ActionBar SupportActionBar => actionBar ??= new ActionBar ();
		public void SetSupportActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar) { }
	}

	public class ActionBar : Java.Lang.Object
	{
		public bool DisplayHomeAsUpEnabled { get; private set; }
		public string HomeActionContentDescription { get; private set; }
		public string Title { get; set; }
		public void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) => DisplayHomeAsUpEnabled = showHomeAsUp;
		public void SetHomeButtonEnabled (bool enabled) { }
		public void SetHomeActionContentDescription (string description) => HomeActionContentDescription = description;
		/// <summary>
		/// The resource id is ignored here, so the description stays as it was; AppCompat loads the
		/// string resource and uses it.
		/// </summary>
		public void SetHomeActionContentDescription (int resId) { }

		public class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
		}
	}

	public static class AppCompatDelegate
	{
		public const int ModeNightFollowSystem = -1, ModeNightAuto = 0, ModeNightNo = 1, ModeNightYes = 2;
		/// <summary>
		/// The stub starts at follow-system; AppCompat's default night mode starts as unspecified
		/// (-100).
		/// </summary>
		static int nightMode = ModeNightFollowSystem;

		/// <summary>Setting it changes the UI mode as on a device: Forms is told of the new theme.</summary>
		public static int DefaultNightMode
		{
			get => nightMode;
			set {
				if (nightMode == value)
					return;
				nightMode = value;
				// Every value but ModeNightYes gives Light here, follow-system and auto included,
				// whatever the system setting. AppCompat follows the system for those and
				// recreates started activities rather than telling Forms.
				var theme = value == ModeNightYes ? Xamarin.Forms.OSAppTheme.Dark : Xamarin.Forms.OSAppTheme.Light;
				Xamarin.Forms.Platform.Android.UiThread.Post (() => Xamarin.Forms.Application.Current?.TriggerThemeChanged (new Xamarin.Forms.AppThemeChangedEventArgs (theme)));
			}
		}
	}

	public class AppCompatDialog : Android.App.Dialog
	{
		public AppCompatDialog (Context context) : base (context) { }
		public AppCompatDialog (Context context, int theme) : base (context, theme) { }
		public bool RequestWindowFeature (int featureId) => true;
	}

	public class AppCompatDialogFragment : DialogFragment
	{
		public AppCompatDialogFragment () { }
		protected AppCompatDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public override Android.App.Dialog OnCreateDialog (Bundle savedInstanceState) => new AppCompatDialog (Activity);
	}

	/// <summary>An alert dialog; <see cref="Shown"/> lists those on show, newest last, and PerformClick presses a
	/// button (DialogButtonType) or picks an item, as a user would.</summary>
	public class AlertDialog : AppCompatDialog
	{
		static readonly List<AlertDialog> shown = new List<AlertDialog> ();
		public static IReadOnlyList<AlertDialog> Shown { get { lock (shown) return shown.ToList (); } }

		internal readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> ();
		readonly Dictionary<int, Button> buttonViews = new Dictionary<int, Button> ();
		internal EventHandler<DialogClickEventArgs> itemHandler;

		protected AlertDialog (Context context) : base (context) { }
		protected AlertDialog (Context context, int theme) : base (context, theme) { }

		public string Title { get; internal set; }
		public string Message { get; internal set; }
		public string[] Items { get; internal set; }
		public int CheckedItem { get; internal set; } = -1;
		public Android.Views.View View { get; internal set; }
		public IReadOnlyDictionary<int, string> ButtonTexts => buttons.ToDictionary (b => b.Key, b => b.Value.text);

		public Button GetButton (int whichButton)
		{
			if (!buttonViews.TryGetValue (whichButton, out var view)) {
				var set = buttons.TryGetValue (whichButton, out var b); // a button that was not set is there but gone, as on Android
				buttonViews[whichButton] = view = new Button (Context) { Text = b.text, Visibility = set ? ViewStates.Visible : ViewStates.Gone };
				view.Click += (s, e) => PerformClick (whichButton);
			}
			return view;
		}

		/// <summary>Presses a button (a negative DialogButtonType value) or picks the item at that index (0 or more).</summary>
		public void PerformClick (int which)
		{
			if (which >= 0) {
				CheckedItem = which;
				itemHandler?.Invoke (this, new DialogClickEventArgs (which));
				// Picking an item dismisses here only when the dialog has no buttons. On Android a
				// plain SetItems list dismisses on any pick, buttons or not, and a single-choice
				// list stays open.
				if (buttons.Count == 0)
					Dismiss ();
				return;
			}
			if (buttons.TryGetValue (which, out var b)) {
				b.handler?.Invoke (this, new DialogClickEventArgs (which));
				Dismiss ();
			}
		}

		public override void Show ()
		{
			lock (shown)
				if (!shown.Contains (this))
					shown.Add (this);
			base.Show ();
		}

		public override void Dismiss ()
		{
			lock (shown)
				shown.Remove (this);
			base.Dismiss ();
		}

		internal override void CloseWindow ()
		{
			lock (shown)
				shown.Remove (this);
			base.CloseWindow ();
		}

		public class Builder : Java.Lang.Object
		{
			readonly Context context;
			readonly int theme;
			readonly AlertDialogData data = new AlertDialogData ();

			public Builder (Context context) : this (context, 0) { }
			public Builder (Context context, int themeResId) { this.context = context; theme = themeResId; }

			public Context Context => context;
			static string Text (Context context, int resId) => context?.Resources?.GetString (resId);

			public Builder SetTitle (string title) { data.Title = title; return this; }
			public Builder SetTitle (int titleId) => SetTitle (Text (context, titleId));
			public Builder SetMessage (string message) { data.Message = message; return this; }
			public Builder SetMessage (int messageId) => SetMessage (Text (context, messageId));
			public Builder SetView (Android.Views.View view) { data.View = view; return this; }
			public Builder SetCancelable (bool cancelable) { data.Cancelable = cancelable; return this; }
			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) { data.Buttons[(int) DialogButtonType.Positive] = (text, handler); return this; }
			public Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton (Text (context, textId), handler);
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) { data.Buttons[(int) DialogButtonType.Negative] = (text, handler); return this; }
			public Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton (Text (context, textId), handler);
			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) { data.Buttons[(int) DialogButtonType.Neutral] = (text, handler); return this; }
			public Builder SetItems (string[] items, EventHandler<DialogClickEventArgs> handler) { data.Items = items; data.ItemHandler = handler; return this; }
			public Builder SetSingleChoiceItems (string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) { data.CheckedItem = checkedItem; return SetItems (items, handler); }
			public Builder SetItems (Java.Lang.ICharSequence[] items, EventHandler<DialogClickEventArgs> handler) => SetItems (items?.Select (i => i?.ToString ()).ToArray (), handler);
			public Builder SetSingleChoiceItems (Java.Lang.ICharSequence[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) => SetSingleChoiceItems (items?.Select (i => i?.ToString ()).ToArray (), checkedItem, handler);

			public AlertDialog Create ()
			{
				var dialog = new AlertDialog (context, theme) { Title = data.Title, Message = data.Message, Items = data.Items, CheckedItem = data.CheckedItem, View = data.View, itemHandler = data.ItemHandler };
				// The content as the platform lays it out: the message view (Android.Resource.Id.Message), then the custom view.
				var content = new LinearLayout (context) { Orientation = Android.Widget.Orientation.Vertical };
				content.AddView (new TextView (context) { Id = Android.Resource.Id.Message, Text = data.Message, Visibility = data.Message == null ? ViewStates.Gone : ViewStates.Visible });
				if (data.View != null)
					content.AddView (data.View);
				dialog.SetContentView (content);
				foreach (var b in data.Buttons)
					if (!string.IsNullOrEmpty (b.Value.Item1)) // Android adds no button without text
						dialog.buttons[b.Key] = b.Value;
				dialog.SetCancelable (data.Cancelable);
				return dialog;
			}

			public AlertDialog Show ()
			{
				var dialog = Create ();
				dialog.Show ();
				return dialog;
			}
		}

		internal sealed class AlertDialogData
		{
			public string Title, Message;
			public string[] Items;
			public int CheckedItem = -1;
			public Android.Views.View View;
			public bool Cancelable = true;
			public EventHandler<DialogClickEventArgs> ItemHandler;
			public readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> Buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> ();
		}
	}

	public class ActionBarDrawerToggle : Java.Lang.Object, AndroidX.DrawerLayout.Widget.DrawerLayout.IDrawerListener
	{
		/// <summary>
		/// Both constructors ignore their arguments and SyncState does nothing, so no drawer
		/// indicator is tied to the toolbar. AppCompat keeps the drawer or up icon in step with the
		/// drawer's state.
		/// </summary>
		public ActionBarDrawerToggle (Android.App.Activity activity, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, AndroidX.AppCompat.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes) { }
		public ActionBarDrawerToggle (Android.App.Activity activity, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes) { }
		public bool DrawerIndicatorEnabled { get; set; } = true;
		public virtual void OnDrawerClosed (Android.Views.View drawerView) { }
		public virtual void OnDrawerOpened (Android.Views.View drawerView) { }
		public virtual void OnDrawerSlide (Android.Views.View drawerView, float slideOffset) { }
		public virtual void OnDrawerStateChanged (int newState) { }
		public void SyncState () { }
	}
}

namespace AndroidX.AppCompat.View
{
	public class ContextThemeWrapper : Android.Views.ContextThemeWrapper
	{
		public ContextThemeWrapper (Context @base, int themeResId) : base (@base, themeResId) { }
	}
}

namespace AndroidX.AppCompat.View.Menu
{
	/// <summary>A working menu: items added stay, in order, and can be found by id.</summary>
	public class MenuBuilder : Java.Lang.Object, IMenu
	{
		readonly List<IMenuItem> items = new List<IMenuItem> ();
		public MenuBuilder (Context context) { Context = context; }
		public Context Context { get; }

		public IList<MenuItemImpl> ActionItems => items.OfType<MenuItemImpl> ().Where (i => i.IsVisible && i.ShowsAsAction).ToList ();
		public IReadOnlyList<IMenuItem> Items => items;

		public IMenuItem Add (int groupId, int itemId, int order, Java.Lang.ICharSequence title) => Add (groupId, itemId, order, title?.ToString ());
		public IMenuItem Add (int groupId, int itemId, int order, string title)
		{
			var item = new MenuItemImpl (this, groupId, itemId, order, title);
			// Items keep insertion order and the order argument is only stored, whereas
			// AppCompat's MenuBuilder inserts each item by its order.
			items.Add (item);
			return item;
		}
		public IMenuItem Add (string title) => Add (0, 0, 0, title);
		public IMenuItem FindItem (int id) => items.FirstOrDefault (i => i.ItemId == id);
		public IMenuItem GetItem (int index) => items[index];
		public int Size () => items.Count;
		public void Clear () => items.Clear ();
		public void RemoveItem (int id) => items.RemoveAll (i => i.ItemId == id);
	}

	public class MenuItemImpl : Java.Lang.Object, IMenuItem
	{
		internal MenuItemImpl (MenuBuilder menu, int groupId, int itemId, int order, string title)
		{
			Menu = menu; GroupId = groupId; ItemId = itemId; Order = order; Title = title;
		}

		public MenuBuilder Menu { get; }
		public int ItemId { get; }
		public int GroupId { get; }
		public int Order { get; }
		public string Title { get; private set; }
		public bool IsVisible { get; private set; } = true;
		public bool IsEnabled { get; private set; } = true;
		public bool IsCheckable { get; private set; }
		public bool IsChecked { get; private set; }
		public bool ShowsAsAction { get; private set; }
		public string ContentDescription { get; set; }
		public Drawable Icon { get; private set; }
		public Java.Lang.ICharSequence TitleFormatted => Title == null ? null : new Java.Lang.String (Title);
		public Android.Views.View ActionView { get; private set; }

		public IMenuItem SetTitle (string title) { Title = title; return this; }
		public IMenuItem SetTitle (Java.Lang.ICharSequence title) => SetTitle (title?.ToString ());
		public IMenuItem SetIcon (Drawable icon) { Icon = icon; return this; }
		/// <summary>
		/// The resource-id overloads of the icon and action view, and SetIconTintList, change
		/// nothing here, unlike AppCompat, which loads or applies them.
		/// </summary>
		public IMenuItem SetIcon (int iconRes) => this;
		public IMenuItem SetVisible (bool visible) { IsVisible = visible; return this; }
		public IMenuItem SetEnabled (bool enabled) { IsEnabled = enabled; return this; }
		public IMenuItem SetCheckable (bool checkable) { IsCheckable = checkable; return this; }
		public IMenuItem SetChecked (bool @checked) { IsChecked = @checked; return this; }
		public IMenuItem SetActionView (Android.Views.View view) { ActionView = view; return this; }
		public IMenuItem SetActionView (int resId) => this;
		public IMenuItem SetIconTintList (ColorStateList tint) => this;
		public void SetShowAsAction (ShowAsAction actionEnum) => ShowsAsAction = actionEnum != ShowAsAction.Never;
		public IMenuItem SetShowAsActionFlags (ShowAsAction actionEnum) { SetShowAsAction (actionEnum); return this; }
		public bool ExpandActionView () => ActionView != null;
		public bool CollapseActionView () => ActionView != null;
	}
}

namespace AndroidX.AppCompat.Widget
{
	public class AppCompatButton : Button
	{
		public AppCompatButton (Context context) : base (context) { }
		public AppCompatButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class AppCompatImageButton : ImageButton
	{
		public AppCompatImageButton (Context context) : base (context) { }
		public AppCompatImageButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class AppCompatEditText : EditText
	{
		public AppCompatEditText (Context context) : base (context) { }
		public AppCompatEditText (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class AppCompatImageView : ImageView
	{
		public AppCompatImageView (Context context) : base (context) { }
		public AppCompatImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class AppCompatRadioButton : RadioButton
	{
		public AppCompatRadioButton (Context context) : base (context) { }
		public AppCompatRadioButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ColorStateList SupportButtonTintList { get; set; }
	}

	public class AppCompatAutoCompleteTextView : AutoCompleteTextView
	{
		public AppCompatAutoCompleteTextView (Context context) : base (context) { }
		public AppCompatAutoCompleteTextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public AppCompatAutoCompleteTextView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
	}

	public class AppCompatSpinner : Spinner
	{
		public AppCompatSpinner (Context context) : base (context) { }
		public AppCompatSpinner (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public AppCompatSpinner (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AppCompatSpinner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class SwitchCompat : CompoundButton
	{
		public SwitchCompat (Context context) : base (context) { }
		public SwitchCompat (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ColorStateList ThumbTintList { get; set; }
		public ColorStateList TrackTintList { get; set; }
	}

	public class ActionMenuView : LinearLayout
	{
		public ActionMenuView (Context context) : base (context) { }
	}

	public class Toolbar : ViewGroup
	{
		public Toolbar (Context context) : base (context) { }
		public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs) { }

		MenuBuilder menu;
		public IMenu Menu => menu ??= new MenuBuilder (Context);
		public string Title { get; set; }
		public Drawable CollapseIcon { get; set; }
		public Drawable OverflowIcon { get; set; }
		public Drawable NavigationIcon { get; set; }
		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
		public event EventHandler<NavigationClickEventArgs> NavigationClick;

		/// <summary>Presses a menu item or the navigation button as a user would.</summary>
		public bool PerformMenuItemClick (IMenuItem item)
		{
			var e = new MenuItemClickEventArgs (true, item);
			MenuItemClick?.Invoke (this, e);
			return e.Handled;
		}
		public void PerformNavigationClick () => NavigationClick?.Invoke (this, new NavigationClickEventArgs ());

		/// <summary>
		/// Menu resources are not inflated here, so the menu holds only items added in code. The
		/// int overload of SetNavigationIcon also does nothing, and OnLayout places no children,
		/// unlike AppCompat's Toolbar.
		/// </summary>
		public void InflateMenu (int resId) { }
		public void SetTitle (int resId) => Title = Resources?.GetString (resId);
		public void SetNavigationIcon (Drawable icon) => NavigationIcon = icon;
		public void SetNavigationIcon (int resId) { }
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { }

		public class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs (bool handled, IMenuItem item) { Handled = handled; Item = item; }
			public bool Handled { get; set; }
			public IMenuItem Item { get; }
		}

		public class NavigationClickEventArgs : EventArgs { }
	}

	public class SearchView : LinearLayout
	{
		public SearchView (Context context) : base (context) { }
		public SearchView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public SearchView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		IOnClickListener searchClick;
		public string Query { get; private set; } = "";
		public string QueryHint { get; set; }
		public bool Iconified { get; set; } = true;
		public int ImeOptions { get; set; }
		public int InputType { get; set; }
		public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
		public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

		public void SetOnSearchClickListener (IOnClickListener listener) => searchClick = listener;

		/// <summary>Sets the query as typing would (QueryTextChange), and submits it when asked.</summary>
		public void SetQuery (string query, bool submit)
		{
			Query = query ?? "";
			QueryTextChange?.Invoke (this, new QueryTextChangeEventArgs (true, Query));
			if (submit)
				QueryTextSubmit?.Invoke (this, new QueryTextSubmitEventArgs (true, Query));
		}

		public virtual void OnActionViewExpanded () { Iconified = false; searchClick?.OnClick (this); }
		/// <summary>
		/// Collapsing clears Query without raising QueryTextChange. AppCompat clears the text
		/// through SetQuery, which reports the change to the listener when the query was not
		/// already empty.
		/// </summary>
		public virtual void OnActionViewCollapsed () { Iconified = true; Query = ""; }

		public class QueryTextChangeEventArgs : EventArgs
		{
			public QueryTextChangeEventArgs (bool handled, string newText) { Handled = handled; NewText = newText; }
			public bool Handled { get; set; }
			public string NewText { get; }
		}

		public class QueryTextSubmitEventArgs : EventArgs
		{
			public QueryTextSubmitEventArgs (bool handled, string query) { Handled = handled; Query = query; }
			public bool Handled { get; set; }
			public string Query { get; }
		}
	}

	/// <summary>A popup menu; <see cref="Shown"/> lists those on show and PerformItemClick picks an item.</summary>
	public class PopupMenu : Java.Lang.Object
	{
		static readonly List<PopupMenu> shown = new List<PopupMenu> ();
		public static IReadOnlyList<PopupMenu> Shown { get { lock (shown) return shown.ToList (); } }

		public PopupMenu (Context context, Android.Views.View anchor) { Context = context; Anchor = anchor; Menu = new MenuBuilder (context); }

		public Context Context { get; }
		public Android.Views.View Anchor { get; }
		public IMenu Menu { get; }
		public MenuInflater MenuInflater => new MenuInflater (Context);
		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
		public event EventHandler<DismissEventArgs> DismissEvent;

		public void Show () { lock (shown) if (!shown.Contains (this)) shown.Add (this); }

		public void Dismiss ()
		{
			lock (shown)
				if (!shown.Remove (this))
					return;
			DismissEvent?.Invoke (this, new DismissEventArgs (this));
		}

		public bool PerformItemClick (IMenuItem item)
		{
			var e = new MenuItemClickEventArgs (true, item);
			MenuItemClick?.Invoke (this, e);
			Dismiss ();
			return e.Handled;
		}

		public class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs (bool handled, IMenuItem item) { Handled = handled; Item = item; }
			public bool Handled { get; set; }
			public IMenuItem Item { get; }
		}

		public class DismissEventArgs : EventArgs
		{
			public DismissEventArgs (PopupMenu menu) { Menu = menu; }
			public PopupMenu Menu { get; }
		}
	}
}
