/*
 * Shows the recycle-bin entries in two list views stacked in one grid cell: the filtered main list
 * and a search-result list. Only one of them is visible at a time, and ActiveListView returns that
 * one, so selection, restore and delete act on the list the user sees. Row taps or a
 * messaging-center message toggle bulk selection, which turns the restore and delete toolbar items
 * on or off. Confirmed actions call the Glider API with the current filter, then reload the main
 * list model on a worker thread and redraw. Filter choice, search callbacks from the base page and
 * pull-to-refresh each reload their model off the UI thread, and a full-screen busy overlay is
 * added to and removed from the root grid around loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Screens;
using Xamarin.Forms;

namespace NorvoNo
{
	public class RecycleBinPage : SearchContentPage, ICleanable
	{
		const int CellRowHeight = 60;
		/// <summary>
		/// One token source is shared by every Reload on this page, both main and search.
		/// </summary>
		CancellationTokenSource cancellationTokenSource;
		ListScreenViewModel<ListHeader> listScreenViewModel;

		Grid rootView;
		/// <summary>
		/// Set by Cleanup and checked before overlay changes, before opening the filter dialog and
		/// after the search reload, so a torn-down page is not changed further.
		/// </summary>
		bool isCleaningUp;
		View fullScreenActivityIndicator;
		AlrivanListView listView;
		AlrivanListView searchResultListView;
		Label selectedFilterLabel;
		Label noItemsView;
		Label emptyRecycleBinLabel;
		View emptyRecycleBinContentView;

		ToolbarItem restoreToolbarItem;
		ToolbarItem deleteToolbarItem;
		View filterBar;

		ActionThrottler actionThrottler;

		/// <summary>
		/// Starts true and is recomputed by UpdateEmptyViewVisibility; HideSearch reads it to
		/// decide whether the empty-bin banner should reappear.
		/// </summary>
		bool isDataSourceEmpty = true;

		public RecycleBinPage(ListScreenViewModel<ListHeader> listScreenViewModel)
		{
			this.listScreenViewModel = listScreenViewModel;
			Title = listScreenViewModel.Title;

			cancellationTokenSource = new CancellationTokenSource();
			actionThrottler = new ActionThrottler();

			ToolbarItems.Add(new ToolbarItem()
			{
				IconImageSource = SvgImageSource.FromSvgFile("delete-restore.svg", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.ToolbarItemColor),
				Command = new Command(OnRestoreTapped)
			}.Assign(out restoreToolbarItem));

			ToolbarItems.Add(new ToolbarItem()
			{
				IconImageSource = SvgImageSource.FromSvgFile("delete-forever-outline.svg", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.ToolbarItemColor),
				Command = new Command(OnDeleteTapped)
			}.Assign(out deleteToolbarItem));

			// The layout holds the filter bar, then the empty-bin banner (hidden at first), then a
			// grid where both list views and the no-records label overlap in the same cell, so
			// visibility decides which of them shows.
			Content = new Grid
			{
				Children = {
                    new StackLayout {
                        Spacing = 0,
                        Children = {
                              CreateFilterBarView().Assign(out filterBar).Tap(new Command(OnFilterBarTapped)),
                            new ContentView {
                                IsVisible = false, Content = new Label { Padding = new Thickness(10,5), HorizontalTextAlignment = TextAlignment.Center }.Assign(out emptyRecycleBinLabel)
                            }.Tap(new Command(OnEmptyRecyclingBinTapped)).Assign(out emptyRecycleBinContentView),
                            new Grid {
                                Children =
                                {
                                    new AlrivanListView
                                    {
                                        IsPullToRefreshEnabled = true,
                                        RefreshCommand = new Command(OnPullToRefresh),
                                        RowHeight = CellRowHeight,
                                        BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                                        ItemTemplate = new RecycleBinListItemDataTemplate()
                                    }.Assign(out listView),
                                    new AlrivanListView()
                                    {
                                        IsPullToRefreshEnabled = true,
                                        RefreshCommand = new Command(OnPullToRefreshSearchResults),
                                        RowHeight = CellRowHeight,
                                        IsVisible = false,
                                        ItemTemplate = new RecycleBinListItemDataTemplate(),
                                        ListViewModel = listScreenViewModel.SearchListModel
                                    }.Assign(out searchResultListView),
                                    FormThemes.CreateNoRecordsLabel().RowCol(0, 0).Assign(out noItemsView)
                                }
                                  }
                        }
                    }
                }
			}.Assign(out rootView);

			fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
			// The overlay goes up at construction and stays until OnAppearing's first load hides
			// it in its finally block.
			ShowOverlayBusyIndicator();

			UpdateToolBarItemsEnabled();
			UpdateFilterBar();

			listView.ListItemSelected += ListView_ListItemSelected;
			searchResultListView.ListItemSelected += ListView_ListItemSelected;

			// Message-driven toggles use the same path as row taps; the subscription is removed in
			// Cleanup.
			MessagingCenter.Subscribe<IBulkSelection>(this, "Messaging_ToggleListSelectionMode", OnToggleListSelectionMode, null);
		}

		/// <summary>
		/// Returns listView if it is visible, otherwise the search list if that is visible,
		/// otherwise null; callers use ?. or return early on null.
		/// </summary>
		AlrivanListView ActiveListView => new AlrivanListView[] { listView, searchResultListView }.FirstOrDefault(x => x.IsVisible);

		/// <summary>
		/// Empties the whole bin for the selected filter by sending ALL = true instead of an item
		/// list, after the user confirms.
		/// </summary>
		void OnEmptyRecyclingBinTapped()
		{
			AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.EmptyRecyclingBin.ToLocalized(), ResourceName.AskEmptyRecyclingBin.ToLocalized(), ResourceName.Delete.ToLocalized(), ResourceName.Cancel.ToLocalized(), async () =>
			{
				RequestResult result = null;
				// result stays null unless the API call inside completes; in that case no toast is
				// shown and no reload happens.
				await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
				{
					result = Glider.API.DeleteRecycleBinItems(AlrivanServices.UserSettings.ApiKey, new RestoreDelete
					{
						FILTER = listScreenViewModel.SelectedFilter.VIEW_ID,
						ALL = true
					});
				});
				if (result != null)
				{

					AlrivanServices.ToastProvider.ShowToast(result.MESSAGE, CustomToastDuration.Long);
					await OnRestoredOrDeleted();
				}
			});
		}

		void OnDeleteTapped()
		{
			// ToList copies the selection before the dialog opens, so the request uses the items
			// that were selected at tap time.
			var items = ActiveListView?.BulkSelections.Cast<ListHeader>().ToList();

			AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.EmptyRecyclingBin.ToLocalized(), GetDeleteDescription(items), ResourceName.Delete.ToLocalized(), ResourceName.Cancel.ToLocalized(), async () =>
			{
				RequestResult result = null;
				await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
				{
					result = Glider.API.DeleteRecycleBinItems(AlrivanServices.UserSettings.ApiKey, new RestoreDelete
					{
						FILTER = listScreenViewModel.SelectedFilter.VIEW_ID,
						ITEMS = items
					});
				});
				if (result != null)
				{
					AlrivanServices.ToastProvider.ShowToast(result.MESSAGE, CustomToastDuration.Long);
					await OnRestoredOrDeleted();
				}
			});
		}

		/// <summary>
		/// Picks the singular prompt for exactly one item; any other count, including zero, is
		/// formatted into the plural prompt, e.g. 3 selected gives the plural text with 3.
		/// </summary>
		static string GetDeleteDescription(List<ListHeader> items)
		{
			if (items.Count == 1)
				return ResourceName.AskPermaDeleteOne.ToLocalized();
			return string.Format(ResourceName.AskPermaDeleteMultiple.ToLocalized(), items.Count);
		}

		void OnRestoreTapped()
		{
			var items = ActiveListView?.BulkSelections.Cast<ListHeader>().ToList();

			AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.Restore.ToLocalized(), GetRestoreDescription(items), ResourceName.Restore.ToLocalized(), ResourceName.Cancel.ToLocalized(), async () =>
			{
				RequestResult result = null;
				await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
				{
					result = Glider.API.RestoreRecycleBinItems(AlrivanServices.UserSettings.ApiKey, new RestoreDelete
					{
						FILTER = listScreenViewModel.SelectedFilter.VIEW_ID,
						ITEMS = items
					});
				});
				if (result != null)
				{
					AlrivanServices.ToastProvider.ShowToast(result.MESSAGE, CustomToastDuration.Long);
					await OnRestoredOrDeleted();
				}
			});
		}

		static string GetRestoreDescription(List<ListHeader> items)
		{
			if (items.Count == 1)
				return ResourceName.AskRestoreOne.ToLocalized();
			return string.Format(ResourceName.AskRestoreMultiple.ToLocalized(), items.Count);
		}

		/// <summary>
		/// After a restore or delete, it clears the selections in both lists because the entries
		/// may be gone, and then reloads the main list model on a worker thread. The finally block
		/// redraws and clears the refreshing and busy state even if the reload throws. Only the
		/// main model is reloaded here.
		/// </summary>
		async Task OnRestoredOrDeleted()
		{
			listView.BulkSelections.Clear();
			searchResultListView.BulkSelections.Clear();
			ShowOverlayBusyIndicator();
			try
			{
				await Task.Run(() =>
				{
					listScreenViewModel.ListModel.Reload(cancellationTokenSource.Token);
				});
			}
			finally
			{
				UpdateListView();
				searchResultListView.IsRefreshing = false;
				listView.IsRefreshing = false;
				HideOverlayBusyIndicator();
			}
		}

		void UpdateToolBarItemsEnabled()
		{
			// True only when there is a visible list and it has at least one selection; a null
			// list or null selection set counts as false.
			var enabled = ActiveListView?.BulkSelections?.Any() == true;
			deleteToolbarItem.IsEnabled = enabled;
			restoreToolbarItem.IsEnabled = enabled;
		}

		void OnToggleListSelectionMode(IBulkSelection bulkSelection)
		{
			ToggleBulkSelectionById(bulkSelection);
		}

		void ListView_ListItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			if (e.SelectedItem is IBulkSelection bulkSelection)
				ToggleBulkSelectionById(bulkSelection);
		}

		/// <summary>
		/// Adds the item if absent and removes it if present, then redraws the list and recomputes
		/// whether the toolbar actions are enabled.
		/// </summary>
		void ToggleBulkSelectionById(IBulkSelection bulkSelection)
		{
			var currentListView = ActiveListView;
			if (currentListView == null)
				return;
			if (currentListView.BulkSelections.Contains(bulkSelection))
				currentListView.BulkSelections.Remove(bulkSelection);
			else
				currentListView.BulkSelections.Add(bulkSelection);

			currentListView.ReloadData();
			UpdateToolBarItemsEnabled();
		}

		async void OnFilterBarTapped()
		{
			if (isCleaningUp)
				return;

			// Resolves the current filter to the matching instance inside the filter groups by
			// VIEW_ID, so the selector's SelectedItem is an object from its own source. The result
			// is null when no filter is set or none matches.
			var selectedFilter = listScreenViewModel.SelectedFilter != null ? listScreenViewModel.FilterViewGroups.SelectMany(x => x.ITEMS)
							.FirstOrDefault(x => x.VIEW_ID == listScreenViewModel.SelectedFilter.VIEW_ID) : null;
			var filterGroups = listScreenViewModel.FilterViewGroups;
			await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<FilterView>(ResourceName.Filter.ToLocalized(),
				async (filterView) =>
				{
					// The selector dialog is dismissed before the filter is applied and the list
					// reloaded.
					await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
					await SetFilterView(filterView);
				})
			{
				IsGroupingEnabled = true,
				GroupHeaderTemplate = new DataTemplate(typeof(SelectorHeaderCell)),
				ItemsSource = new FilterViewDataSource(filterGroups),
				ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
				SelectedItem = selectedFilter
			});
		}

		/// <summary>
		/// Applies the filter and reloads on a worker thread with the shared token, then refreshes
		/// the filter bar text, the list and the overlay on return.
		/// </summary>
		async Task SetFilterView(FilterView filterView)
		{
			ShowOverlayBusyIndicator();
			await Task.Run(() =>
			{
				listScreenViewModel.SetFilterView(filterView);
				listScreenViewModel.ListModel.Reload(cancellationTokenSource.Token);
			}, cancellationTokenSource.Token);
			UpdateFilterBar();
			UpdateListView();
			HideOverlayBusyIndicator();
		}


		/// <summary>
		/// Rebinds the main list to the current ListModel, redraws it, and recomputes which
		/// empty-state view shows.
		/// </summary>
		void UpdateListView()
		{
			listView.ListViewModel = listScreenViewModel.ListModel;
			listView.ReloadData();
			UpdateEmptyViewVisibility();
		}

		/// <summary>
		/// The finally block clears the refreshing spinner on both lists and redraws even when the
		/// reload throws.
		/// </summary>
		async void OnPullToRefresh()
		{
			try
			{
				await Task.Run(() =>
				{
					listScreenViewModel.ListModel.Reload(cancellationTokenSource.Token);
				});
			}
			finally
			{
				UpdateListView();
				searchResultListView.IsRefreshing = false;
				listView.IsRefreshing = false;
			}
		}

		/// <summary>
		/// After reloading the search model, this redraws the search list and updates the empty
		/// view.
		/// </summary>
		async void OnPullToRefreshSearchResults()
		{
			try
			{
				await Task.Run(() =>
				{
					listScreenViewModel.SearchListModel.Reload(cancellationTokenSource.Token);
				});
			}
			finally
			{
				searchResultListView.ReloadData();
				UpdateEmptyViewVisibility();
				searchResultListView.IsRefreshing = false;
				listView.IsRefreshing = false;
			}
		}



		/// <summary>
		/// Sets the flag first so later async continuations and overlay calls bail out, then
		/// unsubscribes and detaches handlers before each list view's own Cleanup.
		/// </summary>
		public void Cleanup()
		{
			isCleaningUp = true;
			MessagingCenter.Unsubscribe<IBulkSelection>(this, "Messaging_ToggleListSelectionMode");
			listView.ListItemSelected -= ListView_ListItemSelected;
			listView.Cleanup();
			searchResultListView.ListItemSelected -= ListView_ListItemSelected;
			searchResultListView.Cleanup();
		}

		/// <summary>
		/// Runs each time the page appears. Filters are loaded only when the list model shows a
		/// filter bar, then the list reloads on a worker thread. The overlay is hidden in finally,
		/// so it is removed even when loading throws.
		/// </summary>
		protected override async void OnAppearing()
		{
			base.OnAppearing();
			try
			{
				await Task.Run(() =>
				{
					if (listScreenViewModel.ListModel.ShowFilterBar)
					{
						listScreenViewModel.LoadFilters();
					}
					listScreenViewModel.ListModel.Reload(cancellationTokenSource.Token);
				});
				UpdateFilterBar();
				UpdateListView();
			}
			finally
			{
				HideOverlayBusyIndicator();
				listView.IsRefreshing = false;
			}
		}

		public void DataLoaded()
		{
			// BeginInvokeOnMainThread queues the redraw on the UI thread, so calling this from a
			// worker thread is allowed.
			Device.BeginInvokeOnMainThread(listView.ReloadData);
		}

		void UpdateFilterBar()
		{
			selectedFilterLabel.Text = GetFilterBarText();
			emptyRecycleBinLabel.FormattedText = GetEmptyMessage();
		}

		string GetFilterBarText()
		{
			// With a filter named "Documents" this gives the localized recycle-bin title + " -
			// Documents"; with no filter name it gives an empty string.
			return listScreenViewModel.SelectedFilter?.NAME != null ?
				ResourceName.RecycleBin.ToLocalized() + " - " + listScreenViewModel.SelectedFilter?.NAME : string.Empty;
		}

		void UpdateEmptyViewVisibility()
		{
			// Only the visible list's data source counts. If neither list is visible, or a model
			// or data source is null, the result is false.
			isDataSourceEmpty = (listView.IsVisible && listScreenViewModel?.ListModel?.DataSource?.IsDataSourceEmpty() == true) ||
				(searchResultListView.IsVisible && listScreenViewModel?.SearchListModel?.DataSource?.IsDataSourceEmpty() == true);
			noItemsView.IsVisible = isDataSourceEmpty;
			// The no-records label and the empty-bin banner are kept mutually exclusive.
			emptyRecycleBinContentView.IsVisible = !isDataSourceEmpty;
		}

		void ShowOverlayBusyIndicator()
		{
			if (isCleaningUp)
				return;
			// Posting to the main thread lets this be called from the worker-thread paths; the add
			// pairs with the remove in HideOverlayBusyIndicator.
			Device.BeginInvokeOnMainThread(() =>
			{
				rootView?.Children.Add(fullScreenActivityIndicator);
			});
		}

		void HideOverlayBusyIndicator()
		{
			if (isCleaningUp)
				return;
			Device.BeginInvokeOnMainThread(() =>
			{
				rootView?.Children.Remove(fullScreenActivityIndicator);
			});
		}

		/// <summary>
		/// Returns null when no filter name is set, which leaves the banner without text. Otherwise
		/// it builds an accent-coloured line naming the filter bar text, a line break, and a
		/// secondary-coloured tap hint.
		/// </summary>
		FormattedString GetEmptyMessage()
		{
			if (listScreenViewModel.SelectedFilter?.NAME == null)
				return null;
			var formattedString = new FormattedString();
			formattedString.Spans.Add(new Span() { Text = string.Format(ResourceName.RecyclingBinIsEmptyFilter.ToLocalized(), GetFilterBarText()), TextColor = PresentationTheme.CustomAppTheme.AccentColor });
			formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
			formattedString.Spans.Add(new Span() { Text = ResourceName.TapHereToEmptyRecyclingBin.ToLocalized(), TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary });
			return formattedString;
		}

		StackLayout CreateFilterBarView()
		{
			return new StackLayout
			{
				Margin = 0,
				Padding = 0,
				Spacing = 0,
				BackgroundColor = PresentationTheme.CustomAppTheme.FilterBarBackgroundColor,
				Children =
				{
					new Label
					{
						Padding = 0,
						TextColor = PresentationTheme.CustomAppTheme.FilterBarTextColor,
						HorizontalTextAlignment = TextAlignment.Start,
						VerticalTextAlignment = TextAlignment.Center
					}.Assign(out selectedFilterLabel)
					 .Margin(FormThemes.FilterBarHorizontalPadding, 0)
					 .FillExpandV()
					 .FillExpandH()
				}
			}.FillExpandH()
			 .Height(FormThemes.FilterBarHeight);
		}

		/// <summary>
		/// async void because it overrides the base's void hook; ShowSearch is awaited inside.
		/// </summary>
		public override async void OnSearchBegan()
		{
			base.OnSearchBegan();
			await ShowSearch();
		}

		public override void OnSearchEnded()
		{
			base.OnSearchEnded();

			HideSearch();
		}

		public override void OnSearchBarTextChanged(string text)
		{
			base.OnSearchBarTextChanged(text);

			UpdateSearchQuery(text);
		}

		/// <summary>
		/// Switches to the search list before the reload so the view changes at once, and hides the
		/// empty-bin banner during search. After the reload it returns if the page is cleaning up;
		/// otherwise it sets the visibility again and redraws the search list.
		/// </summary>
		public async Task ShowSearch()
		{
			filterBar.IsVisible = false;

			listView.IsVisible = false;
			searchResultListView.IsVisible = true;

			UpdateEmptyViewVisibility();
			emptyRecycleBinContentView.IsVisible = false;
			await Task.Run(() =>
			{
				listScreenViewModel.SearchListModel?.Reload(cancellationTokenSource.Token);
			});
			if (isCleaningUp)
				return;
			listView.IsVisible = false;
			searchResultListView.IsVisible = true;
			searchResultListView.ReloadData();
		}

		public void HideSearch()
		{
			// The filter bar comes back only when the Filter feature flag is enabled.
			filterBar.IsVisible = listScreenViewModel.EnabledFeatures.HasFlag(ListScreenFeature.Filter);
			listView.IsVisible = true;
			emptyRecycleBinContentView.IsVisible = !isDataSourceEmpty;
			searchResultListView.IsVisible = false;
			// The search selection is dropped on exit, so the main list's selection is what drives
			// the toolbar afterwards.
			searchResultListView.BulkSelections.Clear();
			if (listScreenViewModel.SearchListModel != null)
			{
				// Clearing the query means the next search starts without the previous text.
				listScreenViewModel.SearchListModel.SearchQuery = null;
			}
			UpdateEmptyViewVisibility();
		}

		public void UpdateSearchQuery(string query)
		{
			// Each keystroke hands the work to ActionThrottler with 400. The query is set and the
			// reload runs inside the throttled action, while the redraw and the empty-view update
			// are posted to the main thread.
			actionThrottler.Throttle(() =>
			{
				listScreenViewModel.SearchListModel.SearchQuery = query;
				listScreenViewModel.SearchListModel.Reload(cancellationTokenSource.Token);

				Device.BeginInvokeOnMainThread(() =>
				{
					searchResultListView.ReloadData();
					UpdateEmptyViewVisibility();
				});
			}, 400);
		}
	}
}
