/*
 * Shows a dialog that lists the entities of one list view model, lets the user filter them through
 * a search bar, and reports the chosen entry through ListItemSelected. Typing swaps the full list
 * for a second list of search results in the same grid cell, and every other search change starts
 * a throttled reload of the search model. The busy overlay is added in the constructor and removed
 * only after the first data load in OnAppearing finishes. OnAppearing also creates the
 * cancellation source whose token every reload, including search and pull-to-refresh, reads. A
 * selection first dismisses the dialog and only then invokes the captured callback.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using static CSharpForMarkup.EnumsForGridRowsAndColumns;
using NorvoNo.BL;
using NorvoNo.Screens;
using Xamarin.Forms;

namespace NorvoNo
{
	public class LookupSelectorPage : DialogPage, ICleanable
	{
		/// <summary>
		/// Overlay placed over row 2, the cell both lists share, while the initial load runs.
		/// </summary>
		private View fullScreenActivityIndicator;
		/// <summary>
		/// Replaced with a new source on each appearance; all background reloads read its token.
		/// </summary>
		private CancellationTokenSource cancellationTokenSource;

		private Grid rootView;

		/// <summary>
		/// Both lists sit in grid row 2, and only one is visible at a time; an empty search shows
		/// listView and any other text shows searchResultListView.
		/// </summary>
		private AlrivanListView listView;
		private AlrivanListView searchResultListView;

		private IListScreenViewModel<ListHeader> listScreenViewModel;
		private SearchBar searchBar;
		private ActionThrottler actionThrottler;
		/// <summary>
		/// Once set by Cleanup, the show and hide overlay methods do nothing.
		/// </summary>
		private bool isCleaningUp;

		public LookupSelectorPage(IListScreenViewModel<ListHeader> listScreenViewModel, string searchPlaceholder = null, bool showNoneCell = true, DataTemplate itemTemplate = null)
		{
			this.listScreenViewModel = listScreenViewModel;
			this.actionThrottler = new ActionThrottler();
			// Both lists share this template, so the default is built from the model's
			// FullObjectType once.
			itemTemplate = itemTemplate ?? new EntityListItemDataTemplate(listScreenViewModel.FullObjectType);

			this.BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
			this.VerticalOptions = LayoutOptions.FillAndExpand;

			// Rows: 0 is the title, 1 the search bar, 2 the two overlapping lists (the only star
			// row, so it takes the remaining height), 3 the Cancel button.
			this.Content = new Grid {
				Padding = 0,
				Margin = 0,
				RowDefinitions = Rows.Define(
					(0, Auto),
					(1, Auto),
					(2, Star),
					(3, Auto)),
				ColumnDefinitions = Columns.Define((0, Star)),

				Children = {
					FormThemes.CreateDialogTitle(listScreenViewModel.UseFullObjectTypeForTitle ? listScreenViewModel.FullObjectType.ToSingularLabel() : listScreenViewModel.Title)
						.Row(0).Col(0),

					new SearchBar {
						Placeholder = searchPlaceholder ?? "Search".ToLocalized(),
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
					}.Col(0).Row(1).Assign(out searchBar),

					new AlrivanListView {
						IsPullToRefreshEnabled = true,
						RefreshCommand = new Command(OnPullToRefresh),
						ItemTemplate = itemTemplate,
						RowHeight = FormThemes.TitleCardHeightTall,
						BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
						IncludeWildcardOption = listScreenViewModel.IncludeWildcardOption,
						ShowNoneCell = showNoneCell
					}.Col(0).Row(2).Assign(out listView),

					new AlrivanListView {
						IsVisible = false,
						IsPullToRefreshEnabled = true,
						RefreshCommand = new Command(OnPullToRefreshSearchResults),
						ItemTemplate = itemTemplate,
						RowHeight = FormThemes.TitleCardHeightTall,
						BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
						ShowAddNewCell = listScreenViewModel.EnabledFeatures.HasFlag(ListScreenFeature.NewViaListCell),
						NewEntityCaption = "Add {0}".ToLocalized().XStringFormat(listScreenViewModel.FullObjectType.ToSingularLabel()),
						ListViewModel = listScreenViewModel.SearchListModel,
						IncludeWildcardOption = listScreenViewModel.IncludeWildcardOption,
					}.Col(0).Row(2).Assign(out searchResultListView),

					FormThemes.CreateDialogButton("Cancel".ToLocalized()).Col(0).Row(3)
						.Tap(new Command(OnCancel))
				}
			}.Assign(out rootView);

			this.fullScreenActivityIndicator = new FullScreenActivityIndicatorView();

			this.listView.ListItemSelected += this.ListView_ListItemSelected;
			this.searchResultListView.ListItemSelected += this.ListView_ListItemSelected;
			// Only the search list can offer an add-new cell, so only it raises AddNewSelected.
			this.searchResultListView.AddNewSelected += this.ListView_AddNewSelected;
			this.searchBar.TextChanged += this.OnSearchChanged;
			// Removed again by HideOverlayBusyIndicator in the finally block of OnAppearing.
			this.ShowOverlayBusyIndicator();
		}

		public event Action<ListHeader> ListItemSelected;

		public void Cleanup()
		{
			// Set first so overlay calls that are still queued become no-ops while the page is
			// torn down.
			this.isCleaningUp = true;
			// Drops every subscriber, so a page kept in memory no longer calls back.
			this.ListItemSelected = null;
			this.listView.Cleanup();
			this.searchResultListView.Cleanup();
			this.listView.ListItemSelected -= this.ListView_ListItemSelected;
			this.searchResultListView.ListItemSelected -= this.ListView_ListItemSelected;
			this.searchResultListView.AddNewSelected -= this.ListView_AddNewSelected;
			this.searchBar.TextChanged -= this.OnSearchChanged;
		}

		public bool WrapContentHeight => false;

		private void OnSearchChanged(object sender, TextChangedEventArgs e)
		{
			var query = e.NewTextValue;
			// Clearing the text returns to the full list and refreshes its rows; no search reload
			// is throttled in this case.
			if (string.IsNullOrEmpty(query))
			{
				this.listView.IsVisible = true;
				this.searchResultListView.IsVisible = false;
				this.listView.ReloadData();
				return;
			}

			this.listView.IsVisible = false;
			this.searchResultListView.IsVisible = true;
			this.searchResultListView.SearchQuery = query;
			// The visible rows are refreshed at once with the new query, while the model reload
			// below waits for the throttle interval. For example, typing "abc" quickly sets the
			// query three times, but only a throttled reload is meant to reach the search model.
			this.searchResultListView.ReloadData();
			this.actionThrottler.Throttle(() =>
			{
				this.listScreenViewModel.SearchListModel.SearchQuery = query;
				this.listScreenViewModel.SearchListModel.Reload(this.cancellationTokenSource.Token);
			}, ActionThrottler.DefaultThrottleInterval);
		}

		private void ShowOverlayBusyIndicator()
		{
			if (this.isCleaningUp)
				return;

			Device.BeginInvokeOnMainThread(() =>
			{
				// The Grid Add overload takes column then row, so this is column 0, row 2,
				// covering the lists but not the search bar or Cancel button.
				this.rootView?.Children.Add(this.fullScreenActivityIndicator, 0, 2);
			});
		}

		private void HideOverlayBusyIndicator()
		{
			if (this.isCleaningUp)
				return;

			Device.BeginInvokeOnMainThread(() =>
			{
				this.rootView?.Children.Remove(this.fullScreenActivityIndicator);
			});
		}

		private async void ListView_ListItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Captured before the await because Cleanup clears the event; if Cleanup runs while
			// the dialog is being dismissed, the captured delegate is still called.
			var callback = this.ListItemSelected;
			await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
			callback?.Invoke(e.SelectedItem as ListHeader);
		}

		private async void ListView_AddNewSelected()
		{
			var callback = this.ListItemSelected;
			await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
			// The new entry carries only the typed search text as its title, so the caller decides
			// how to create it.
			callback?.Invoke(new ListHeader {
				TITLE = new FieldValue {
					STRING_VALUE = this.searchBar.Text
				}
			});
		}

		private async void OnPullToRefreshSearchResults()
		{
			try
			{
				await Task.Run(() => {
					this.listScreenViewModel.SearchListModel.Reload(this.cancellationTokenSource.Token);
				});
			}
			finally
			{
				// Runs even when the reload throws, so the spinner always stops; both lists are
				// reset because the pull may have started on either one.
				this.searchResultListView.ReloadData();
				this.searchResultListView.IsRefreshing = false;
				this.listView.IsRefreshing = false;
			}	
		}

		private async void OnPullToRefresh()
		{
			try
			{
				await Task.Run(() => {
					this.listView.ListViewModel?.Reload(this.cancellationTokenSource.Token);
				}, this.cancellationTokenSource.Token);
			}
			finally
			{
				// ReloadData runs after the await, back on the UI thread, and also after a failed
				// or cancelled reload so the spinner stops.
				this.listView.ReloadData();
				this.listView.IsRefreshing = false;
			}
		}

		private async void OnCancel()
		{
			await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			
			// Created before the background work below; reload handlers that run later use this
			// token.
			this.cancellationTokenSource = new CancellationTokenSource();

			try
			{
                // Assigned before the background load so the list is bound to the same model that
                // is being reloaded.
                this.listView.ListViewModel = this.listScreenViewModel.ListModel;

				await Task.Run(() =>
                {
                    // Load all possible filter options
                    if (this.listScreenViewModel.ListModel.ShowFilterBar)
                        this.listScreenViewModel.LoadFilters();

                    // Reload using default filters
					this.listScreenViewModel.ListModel.Reload(this.cancellationTokenSource.Token);
				}, this.cancellationTokenSource.Token);
				// Skipped if the load throws; the finally block still stops refreshing and removes
				// the overlay.
				this.listView.ReloadData();
			}
			finally
			{
				this.listView.IsRefreshing = false;
				this.HideOverlayBusyIndicator();
			}
		}

		public bool CanSearch
		{
			// Hiding the bar prevents typing, so the search list never becomes visible.
			get => this.searchBar.IsVisible;
			set => this.searchBar.IsVisible = value;
		}
	}
}
