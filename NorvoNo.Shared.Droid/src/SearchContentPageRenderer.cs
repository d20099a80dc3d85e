/*
 * Android page renderer that puts a collapsible SearchView into the activity toolbar and drives a
 * contextual action mode for a search page. The search view is built once, then attached to the
 * existing toolbar menu item whose content description matches the page's marker value. Its
 * expand, collapse and text events reach the page as search begin, end and text-change calls. The
 * search text and expanded state are kept in fields, so that when navigation pops back to this
 * page the search can be reopened with its earlier query. The page's ActionModeChanged event
 * starts or finishes an action mode whose menu mirrors the page's action-mode toolbar items.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.View.Menu;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Graphics;
using AndroidX.Fragment.App;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using SearchView = AndroidX.AppCompat.Widget.SearchView;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.SearchContentPage), typeof(NorvoNo.Shared.Droid.SearchContentPageRenderer))]

namespace NorvoNo.Shared.Droid
{
	public class SearchContentPageRenderer : AlrivanContentPageRenderer, ActionMode.ICallback, ViewTreeObserver.IOnGlobalLayoutListener
	{
		private SearchView searchView;
		/// <summary>
		/// Set only around a navigation push, so that finishing the action mode there does not tell
		/// the page to cancel its action toolbar.
		/// </summary>
		private bool skipInvokingDismissActionMode;
		/// <summary>
		/// True while a search is open or should be reopened when this page becomes current again.
		/// It is cleared only when the search view collapses outside action mode.
		/// </summary>
		private bool needsResumeSearch;
		/// <summary>
		/// Tracks whether the action mode callback is live. While it is true, collapsing the search
		/// does not end the search and typed text is not stored.
		/// </summary>
		private bool actionModeIsActive;
		private bool isSearchExpanded;
		/// <summary>
		/// The last query typed outside action mode. It becomes empty when the search expands, and
		/// null once a search ends or a pop has handled it.
		/// </summary>
		private string preserveSearchText;
		/// <summary>
		/// Set when the preserve-query message arrives, and non-null only if the search was
		/// expanded at that moment. A non-null value makes the next pop resume the search with this
		/// text.
		/// </summary>
		private string preserveSearchTextOnNavigation;
		private ActionMode actionMode;
		private IMenuItem searchItem;
		/// <summary>
		/// Maps the generated native menu ids to the page's action-mode toolbar items, so a click
		/// can run the matching item's command.
		/// </summary>
		private Dictionary<int, ToolbarItem> nativeMenuItemToFormsToolbarItem = new Dictionary<int, ToolbarItem>();

		public SearchContentPageRenderer(Context context) : base(context)
		{
			searchView = new SearchView(Context);

			// The keyboard shows a search action key, and the input uses the filter text
			// variation.
			searchView.ImeOptions = (int)Android.Views.InputMethods.ImeAction.Search;
			searchView.InputType = (int)Android.Text.InputTypes.TextVariationFilter;
			// Internal child views are found by their AppCompat ids. Each lookup is null-checked,
			// so a missing child only skips its styling.
			EditText searchField = searchView.FindViewById<EditText>(Resource.Id.search_src_text);
			if (searchField != null)
			{
				var searchTextSize = Context.Resources.GetDimension(Resource.Dimension.toolbar_text_size);
				searchField.SetTextSize(ComplexUnitType.Px, searchTextSize);
				searchField.SetTextColor(PresentationTheme.CustomAppTheme.ToolbarItemColor.ToAndroid());
				searchField.SetHintTextColor(PresentationTheme.CustomAppTheme.ToolbarItemColor.WithTransparency(128).ToAndroid());
				searchField.Hint = ResourceName.SearchTitle.ToLocalized();
				searchField.SetPadding(0, 0, 0, 0);
			}
			ViewGroup frame = searchView.FindViewById<ViewGroup>(Resource.Id.search_edit_frame);
			if (frame != null)
			{
				if (frame.LayoutParameters is LinearLayout.LayoutParams layoutParams)
				{
					layoutParams.LeftMargin = 0;
					// The params object is assigned back so the frame picks up the zero left
					// margin.
					frame.LayoutParameters = layoutParams;
				}
			}

			AppCompatImageView closeIcon = searchView.FindViewById<AppCompatImageView>(Resource.Id.search_close_btn);
			if (closeIcon != null)
			{
				closeIcon.SetColorFilter(PresentationTheme.CustomAppTheme.ToolbarItemColor.ToAndroid(), PorterDuff.Mode.SrcAtop);
			}

			searchView.QueryTextChange += SearchView_QueryTextChange;
			searchView.ActionViewExpanded += SearchView_ActionViewExpanded;
			searchView.ActionViewCollapsed += SearchView_ActionViewCollapsed;

			// On this message the current query is kept only if the search is expanded. Otherwise
			// the stored value is reset to null, so a later pop will not resume from it.
			MessagingCenter.Subscribe<object>(this, "Messaging_RequestPerserveSearchQuery", x =>
			{
				preserveSearchTextOnNavigation = isSearchExpanded ? searchView?.Query : null;
			});
		}

		/// <summary>
		/// A reset of the toolbar items drops the search item reference. An add re-runs the lookup,
		/// which does nothing while an item is still attached.
		/// </summary>
		protected override void OnObservableToolbarItemsCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnObservableToolbarItemsCollectionChanged(e);
			if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				RemoveSearchItem();
			}
			else if (e.Action == NotifyCollectionChangedAction.Add)
			{
				AddSearchToToolbar(Element.Title);
			}
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			if (Element is SearchContentPage contentPage)
			{
				// The handler is attached only while the view is in a window. It is removed on
				// detach and again on dispose.
				contentPage.ActionModeChanged += SearchContentPage_ActionModeChanged;
			}
		}

		protected override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
			if (Element is SearchContentPage contentPage)
			{
				contentPage.ActionModeChanged -= SearchContentPage_ActionModeChanged;
			}
		}

		protected override void OnNavigationPagePushed()
		{
			base.OnNavigationPagePushed();
			// If the newly pushed page is itself a search page, the search item and action mode
			// are left alone.
			if (elementNavigationPage?.CurrentPage is SearchContentPage)
			{
				return;
			}
			// The flag is set around finishing the action mode, so OnDestroyActionMode does not
			// invoke the page's cancel for a push.
			skipInvokingDismissActionMode = true;
			RemoveSearchItem();
			UpdateActionMode(false);
			skipInvokingDismissActionMode = false;
		}

		protected override void OnNavigationPagePopped()
		{
			base.OnNavigationPagePopped();
			if (elementNavigationPage?.CurrentPage is SearchContentPage contentPage)
			{
				// The search item is reattached to the toolbar under the current page's title.
				AddSearchToToolbar(elementNavigationPage.CurrentPage.Title);

				var needsToResumeDueToNavigationInvocation = preserveSearchTextOnNavigation != null;
				if (needsToResumeDueToNavigationInvocation)
				{
					needsResumeSearch = true;
				}

				// Resumes the search if one was open or a query was preserved by message.
				// Expanding fires SearchView_ActionViewExpanded, which skips OnSearchBegan because
				// needsResumeSearch is already true. OnSearchResume receives preserveSearchText
				// before that expansion resets it to empty. The message-preserved text takes
				// priority: with 'ab' preserved by message and 'a' typed, the query becomes 'ab'.
				if (needsResumeSearch)
				{
					contentPage.OnSearchResume(preserveSearchText);
					searchItem?.ExpandActionView();
					searchView?.SetQuery(needsToResumeDueToNavigationInvocation ? preserveSearchTextOnNavigation : preserveSearchText, false);
				}
				// Reset once any resume has used it.
				preserveSearchText = null;

				// If the page is still in action mode, focus leaves the search field and the
				// action mode is started again.
				if (contentPage.ActionModeActive)
				{
					searchView?.ClearFocus();
					UpdateActionMode(contentPage.ActionModeActive);
				}
			}
		}

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			base.OnSizeChanged(w, h, oldw, oldh);
			if (Element is SearchContentPage contentPage)
			{
				// A layout size change re-runs the search item attach while this page is its
				// navigation page's current page. The call returns early if an item is already
				// attached.
				if (contentPage.Parent is NavigationPage navPage && navPage.CurrentPage is SearchContentPage)
				{
					AddSearchToToolbar(contentPage.Title);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribes the message and unhooks every handler added elsewhere. It then
				// finishes any action mode and releases the map, the search item and the layout
				// listener.
				MessagingCenter.Unsubscribe<object>(this, "Messaging_RequestPerserveSearchQuery");
				if (searchView != null)
				{
					searchView.QueryTextChange -= SearchView_QueryTextChange;
					searchView.ActionViewExpanded -= SearchView_ActionViewExpanded;
					searchView.ActionViewCollapsed -= SearchView_ActionViewCollapsed;
				}

				if (Element is SearchContentPage contentPage)
				{
					contentPage.ActionModeChanged -= SearchContentPage_ActionModeChanged;
					if (contentPage.ActionModeToolbar != null)
					{
						contentPage.ActionModeToolbar.PropertyChanged -= ActionModeToolbar_PropertyChanged;
					}
					UpdateActionMode(false);
				}
				nativeMenuItemToFormsToolbarItem.Clear();
				RemoveSearchItem();
				CleanupActionModeLayoutListener();
			}
			base.Dispose(disposing);
		}

		private void SearchContentPage_ActionModeChanged(bool value)
		{
			UpdateActionMode(value);
		}

		private void UpdateActionMode(bool value)
		{
			// Starting is guarded, so repeated true values keep a single action mode. A false
			// value finishes any current mode and drops the reference.
			if (value)
			{
				if (actionMode == null)
				{
					actionMode = StartActionMode(this);
				}
			}
			else
			{
				actionMode?.Finish();
				actionMode = null;
			}
		}

		public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
		{
			// Returns true only for ids created in OnCreateActionMode. Any other id returns false.
			if (nativeMenuItemToFormsToolbarItem.TryGetValue(item.ItemId, out ToolbarItem toolbarItem))
			{
				toolbarItem.Command?.Execute(null);
				return true;
			}
			return false;
		}

		void UpdateActionModeIconsTint()
		{
			var toolbar = GetToolbar();
			// The back button gets the transparent toolbar colour. A global layout listener is
			// then registered so the contextual bar can be recoloured after it is laid out.
			ColorizeBackButton(toolbar, PresentationTheme.CustomAppTheme.TransparentToolbarItemColor);
			if (Context is Activity activity)
			{
				// resolve contextual action bar icons + close button issue
				activity.Window.DecorView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
			}
		}

		public bool OnCreateActionMode(ActionMode mode, IMenu menu)
		{
			// Set first, so that a collapse or text change caused while the mode opens does not
			// end the search or overwrite the stored text.
			actionModeIsActive = true;
			UpdateActionModeIconsTint();

			if (Element is SearchContentPage contentPage)
			{
				if (contentPage.ActionModeToolbar != null)
				{
					// The title is coloured now and again whenever the toolbar's Title property
					// changes.
					UpdateActionModeToolbarTitle(mode, contentPage.ActionModeToolbar);
					contentPage.ActionModeToolbar.PropertyChanged += ActionModeToolbar_PropertyChanged;
					foreach (var menuItem in contentPage.ActionModeToolbar.ToolbarItems)
					{
						// Each action-mode toolbar item becomes a native menu item with a freshly
						// generated id, and that id is recorded in the map.
						int id = Android.Views.View.GenerateViewId();
						IMenuItem nativeMenuItem = menu.Add(0, id, 0, menuItem.Text);
						nativeMenuItem.SetShowAsAction(GetShowAsAction(menuItem.Order));
						nativeMenuItem.SetIcon(menuItem.IconImageSource?.GetDrawableFromFile(Context));
						nativeMenuItemToFormsToolbarItem[id] = menuItem;
					}
				}
			}
			return true;
		}

		private void ActionModeToolbar_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (actionMode != null)
			{
				var source = sender as ActionModeToolbar;
				if (source != null && e.PropertyName == nameof(ActionModeToolbar.Title))
				{
					UpdateActionModeToolbarTitle(actionMode, source);
				}
			}
		}

		private void UpdateActionModeToolbarTitle(ActionMode actionMode, ActionModeToolbar actionModeToolbar)
		{
			// A null mode or title leaves the current title unchanged. Otherwise an accent colour
			// span covers the whole title, from 0 to its length.
			if (actionMode == null || actionModeToolbar?.Title == null)
			{
				return;
			}
			var title = new SpannableString(actionModeToolbar.Title);
			title.SetSpan(new ForegroundColorSpan(PresentationTheme.CustomAppTheme.AccentColor.ToAndroid()), 0, actionModeToolbar.Title.Length, SpanTypes.InclusiveInclusive);
			actionMode.TitleFormatted = title;
		}

		Android.Views.ShowAsAction GetShowAsAction(ToolbarItemOrder order)
		{
			// Default and Primary items are always shown on the bar, and Secondary items go to the
			// overflow menu. Any other value throws.
			if (order == ToolbarItemOrder.Default || order == ToolbarItemOrder.Primary)
			{
				return Android.Views.ShowAsAction.Always;
			}
			else if (order == ToolbarItemOrder.Secondary)
			{
				return Android.Views.ShowAsAction.Never;
			}
			else
			{
				throw new ArgumentOutOfRangeException(nameof(order));
			}
		}

		/// <summary>
		/// Runs whenever the action mode ends. The toolbar icons are recoloured, the title listener
		/// is removed, and the page's cancel is invoked unless the end came from a navigation push.
		/// </summary>
		public void OnDestroyActionMode(ActionMode mode)
		{
			actionModeIsActive = false;
			ColorizeToolbarIcons();
			if (Element is SearchContentPage contentPage)
			{
				if (contentPage.ActionModeToolbar != null)
				{
					contentPage.ActionModeToolbar.PropertyChanged -= ActionModeToolbar_PropertyChanged;
				}

				if (!skipInvokingDismissActionMode)
				{
					contentPage.InvokeCancelActionToolbar();
				}
			}
		}

		public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
		{
			return true;
		}

		/// <summary>
		/// Detaches the search view from the toolbar item and forgets the item, so the next
		/// AddSearchToToolbar looks it up again.
		/// </summary>
		private void RemoveSearchItem()
		{
			if (searchItem != null)
			{
				searchItem.SetActionView(null);
				searchItem = null;
			}
		}

		private Toolbar GetToolbar()
		{
			if (Context is FormsAppCompatActivity activity)
			{
				return activity.FindViewById<Toolbar>(Resource.Id.toolbar);
			}
			return null;
		}

		/// <summary>
		/// Does nothing if an item is already attached. Otherwise it sets the toolbar title and
		/// scans the menu for the item whose content description equals the page's
		/// AndroidSearchItemHack value. That item becomes an always-shown, collapsible action view
		/// holding the search view. If no item matches, only the title changes.
		/// </summary>
		private void AddSearchToToolbar(string pageTitle)
		{
			if (Element is SearchContentPage contentPage)
			{
				var toolbar = GetToolbar();
				if (toolbar != null && toolbar.Menu is MenuBuilder menu && searchItem == null)
				{
					toolbar.Title = pageTitle;
					var size = menu.Size();
					for (int i = 0; i < size; i++)
					{
						var item = menu.GetItem(i) as MenuItemImpl;
						if (item != null && item.ContentDescription == contentPage.AndroidSearchItemHack)
						{
							searchItem = item;
							break;
						}
					}
					if (searchItem == null)
					{
						return;
					}
					searchItem.SetTitle(ResourceName.SearchTitle.ToLocalized());

					searchItem.SetShowAsAction(ShowAsAction.Always | ShowAsAction.CollapseActionView);
					searchItem.SetActionView(searchView);
				}
			}
		}

		private void SearchView_ActionViewCollapsed(object sender, EventArgs e)
		{
			// Collapsing ends the search only outside action mode, where it also clears the resume
			// state. During action mode that state is kept.
			if (!actionModeIsActive)
			{
				if (Element is SearchContentPage contentPage)
				{
					contentPage.OnSearchEnded();
					needsResumeSearch = false;
					preserveSearchText = null;
				}
			}
			isSearchExpanded = false;
		}

		private void SearchView_ActionViewExpanded(object sender, EventArgs e)
		{
			isSearchExpanded = true;
			ColorizeToolbarIcons();
			if (Element is SearchContentPage contentPage)
			{
				// Expanding starts a new search only if no resume is pending. In either case the
				// search is then marked as needing resume, and the stored text starts out empty.
				if (!needsResumeSearch)
				{
					contentPage.OnSearchBegan();
				}
				needsResumeSearch = true;
				preserveSearchText = string.Empty;
			}
		}

		private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
		{
			// Every text change is forwarded to the page, but it is stored for resuming only
			// outside action mode.
			if (!actionModeIsActive)
			{
				preserveSearchText = e.NewText;
			}

			if (Element is SearchContentPage contentPage)
			{
				contentPage.OnSearchBarTextChanged(e.NewText);
			}
		}

		public void OnGlobalLayout()
		{
			// The contextual bar gets the content background colour and its image icons get the
			// accent tint. The listener then removes itself, so this runs once for each
			// registration.
			if (Context is Activity activity)
			{
				var contextualActionBar = activity.Window.DecorView.FindViewById<ViewGroup>(Resource.Id.action_mode_bar);
				contextualActionBar?.SetBackgroundColor(PresentationTheme.CustomAppTheme.ContentBackgroundColor.ToAndroid());
				var icons = contextualActionBar?.FindViewsByType<AppCompatImageView>();
				if (icons != null)
				{
					foreach (var icon in icons)
					{
						icon.SetColorFilter(AndroidX.Core.Graphics.BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(PresentationTheme.CustomAppTheme.AccentColor.ToAndroid(), BlendModeCompat.SrcAtop));
					}
				}
			}
			CleanupActionModeLayoutListener();
		}

		/// <summary>
		/// Called after the listener fires and on dispose, so the listener never stays registered
		/// on the decor view.
		/// </summary>
		void CleanupActionModeLayoutListener()
		{
			if (Context is Activity activity)
			{
				activity.Window.DecorView.ViewTreeObserver.RemoveOnGlobalLayoutListenerSafe(this);
			}
		}
	}
}
