/*
 * Lists every item of one group through a LoadAllListViewModel, with pull-to-refresh, load-more
 * when a marker row scrolls into view, and reloads requested through IReloadable. Every load path
 * goes through ReloadAsync and ExecuteLoadingAsync. These run the model action on a background
 * task under a fresh CancellationTokenSource and cancel whatever load was still running; a
 * cancelled load reports false. The first OnAppearing loads and then binds ItemsSource, while
 * later appearances only re-hook ItemAppearing. The refresh spinner is switched on at the first
 * size allocation and hidden after a fixed delay when a load ends.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

using CSharpForMarkup;

using NorvoNo.BL;
using NorvoNo.Glider;

using Xamarin.Forms;

namespace NorvoNo
{
    public class LoadAllGroupedItemsPage : ContentPage, ICleanable, IAnalyticsScreen, IReloadable
    {
		ListView listView;

		/// <summary>
		/// Holds the source of the load now running. Each new load replaces it, and the lock guards
		/// reads and swaps at the start and end of each load.
		/// </summary>
		CancellationTokenSource defaultCancellation;
		readonly object defaultCancellationTokenLock;

		View fullScreenActivityIndicator;
		Grid rootGrid;

		IFlatListViewModel listModel;
		LoadAllOptions loadAllOptions;
		bool isCleaningUp;
		bool firstSizeAllocation;
		bool isLoadingMoreInline;
		DateTime? reloadStartTime;

		public string AnalyticsScreenName { get; private set; }

		public LoadAllGroupedItemsPage(LoadAllOptions loadAllOptions)
        {
			defaultCancellationTokenLock = new object();
			this.firstSizeAllocation = true;
		
            this.SetSafeAreas();

			this.loadAllOptions = loadAllOptions;
			listModel = new LoadAllListViewModel(loadAllOptions);
			// Falls back to an empty string when no analytics name is produced.
			this.AnalyticsScreenName = loadAllOptions.FullObjectType.ToAnalyticsName("LoadAll") ?? "";
			this.Title = loadAllOptions.GroupName;
			this.BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
			
			var rootGrid = new Grid()
				.Assign(out this.rootGrid)
				.Children(
					new ListView(ListViewCachingStrategy.RecycleElement) 
					{
						IsPullToRefreshEnabled = true,
						RefreshCommand = new Command(OnPullToRefresh),
						BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
						ItemTemplate = new LoadAllGroupedItemsDataTemplateSelector(loadAllOptions.FullObjectType),
						RowHeight = FormThemes.TitleCardHeightTall,
						SeparatorVisibility = SeparatorVisibility.None,
					}
					.Assign(out this.listView)
				);
			this.Content = rootGrid;

			listView.ItemSelected += ListView_ItemSelected;

			fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
		}

		private async void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			if (sender is ListView lv) {
				// Clearing the selection lets the same row be tapped again. It also raises
				// ItemSelected with a null item, which the type check below ignores.
				lv.SelectedItem = null;
			}

			// Only header rows navigate; other rows, such as a load-more marker, do nothing.
			if (e.SelectedItem is ListHeader listHeader) {
				await Navigation.NavigateToDetails(loadAllOptions.FullObjectType, listHeader.ID,
					default(Reference.DetailTabType), listHeader.ToPlaceholderDetailHeaderInfo(loadAllOptions.FullObjectType.ObjectName)
				);
			}
		}
		
		public async void ReloadContents()
		{
			try {
				await this.ReloadAsync(token => this.listModel.Reload(token, true, true));
			} finally {
				await this.HideRefreshIndicator();
			}
		}
		
		public void Cleanup()
		{
			isCleaningUp = true;

			this.listView.ItemSelected -= ListView_ItemSelected;
		}

		public bool NeedsReload { get; set; }

		public bool ShouldReload(ReloadOptions reloadOptions)
		{
			// Only reload requests for this page's object type apply.
			return reloadOptions.FullObjectType == loadAllOptions.FullObjectType;
		}

		public async Task Reload()
		{
            // A requested reload shows the full-screen overlay, unlike pull-to-refresh, which
            // relies on the list's own spinner.
            this.ShowOverlayBusyIndicator();
            try {
                await ReloadAsync(token => this.listModel.Reload(token, true, true));
            } finally {
                this.HideOverlayBusyIndicator();
            }
		}
		
		private async void OnPullToRefresh()
		{
            try {
                await this.ReloadAsync(token => this.listModel.Reload(token, true, true));
            } finally {
                await this.HideRefreshIndicator();
            }
		}
		
		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);

			if (this.firstSizeAllocation) {
				this.firstSizeAllocation = false;
				// Turns the spinner on as the page is first laid out, to cover the initial load;
				// HideRefreshIndicator turns it off.
				this.listView.IsRefreshing = true;
			}
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			
			listView.SelectedItem = null;
			// Subscribed on each appearance and removed in OnDisappearing, so load-more runs only
			// while the page is visible.
			listView.ItemAppearing += ListView_ItemAppearing;
			
			// ItemsSource is null only before the first bind, so later appearances do not reload.
			if (this.listView.ItemsSource == null) {
				try {
					// Uses the token-only Reload overload, while the other paths pass true, true.
					await this.ReloadAsync(this.listModel.Reload);
					this.listView.ItemsSource = listModel.EnumerableDataSource;
				} finally {
					await this.HideRefreshIndicator();
				}
			}
		}
		
		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			listView.ItemAppearing -= ListView_ItemAppearing;
		}
		
		async Task HideRefreshIndicator()
		{
			// The 750 ms pause keeps the spinner visible briefly even when a load finishes at
			// once.
			await Task.Delay(750);
			this.listView.IsRefreshing = false;
		}
		
		private async void ListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
		{
			// The flag stops several marker rows appearing together from starting overlapping
			// load-more calls; the finally clears it even when the load throws.
			if (!isLoadingMoreInline) {
				var model = e?.Item as IUsedWithLoadMoreStrategy;
				if (model != null && model.IsLoadMore) {
					isLoadingMoreInline = true;
					try {
						await this.ReloadAsync(this.LoadMore, 1000);
					} finally {
						isLoadingMoreInline = false;
					}
				}
			}
		}
		private void LoadMore(CancellationToken token)
		{
			this.listModel?.LoadMore(token);
		}
		
		async Task<bool> ReloadAsync(Action<CancellationToken> action, int minimumDelayBeforeReload = 0)
		{
			this.reloadStartTime = DateTime.UtcNow;
			
			try {
				return await this.ExecuteLoadingAsync(action);
			} catch (OperationCanceledException) {
				return false;
			}
		}
		protected async Task<bool> ExecuteLoadingAsync(Action<CancellationToken> loadingAction)
		{
			CancellationTokenSource currentTokenSource;
			// Cancels any running load, then installs a new source. For example, a pull-to-refresh
			// during the initial load cancels the initial load's token.
			lock(defaultCancellationTokenLock) {
				if (defaultCancellation !=  null && !defaultCancellation.IsCancellationRequested) {
					defaultCancellation.Cancel();
				}
				defaultCancellation = new CancellationTokenSource();
				currentTokenSource = defaultCancellation;
			}
			try {
				await this.ExecuteLoadingAsync(loadingAction, currentTokenSource.Token);
				// True only when no newer load cancelled this one while it ran.
				return !currentTokenSource.Token.IsCancellationRequested;
			} finally {
				currentTokenSource.Dispose();

				lock(defaultCancellationTokenLock) {
					// The field is cleared only if it still holds this source, so a newer load
					// stays cancellable.
					if (this.defaultCancellation == currentTokenSource) {
						this.defaultCancellation = null;
					}
				}
			}
		}
		protected async Task ExecuteLoadingAsync(Action<CancellationToken> loadingAction, CancellationToken token)
		{
			// The token is only handed to the action, so cancellation takes effect only where the
			// action checks it.
			await Task.Run(()=>loadingAction.Invoke(token));
		}
		
		private void ShowOverlayBusyIndicator()
		{
			if (!isCleaningUp) {
				// Changes are posted to the main thread, so a show followed by a hide is applied
				// in that order.
				Device.BeginInvokeOnMainThread(() =>
				{
					this.rootGrid?.Children.Add(this.fullScreenActivityIndicator);
				});
			}
		}

		private void HideOverlayBusyIndicator()
		{
			if (!isCleaningUp) {
				Device.BeginInvokeOnMainThread(() =>
				{
					this.rootGrid?.Children.Remove(this.fullScreenActivityIndicator);
				});
			}
		}
	}
}
