/*
 * Shows the title-card list of a config's list model in a ListView. It loads on first appearance,
 * on pull-to-refresh and on external reload requests, and it loads further items when a load-more
 * row scrolls into view. Every load goes through ReloadAsync and ExecuteLoadingAsync. These run
 * the model call on a background task with a fresh cancellation token and cancel any load that is
 * still running, so the newest request wins. The pull-to-refresh spinner is started on the first
 * size allocation and hidden after each load ends, while Reload instead lays a full-screen
 * indicator over the root grid. ShouldReload matches incoming reload options against the list's
 * object types.
 */
using CSharpForMarkup;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Forms;
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.ViewModels;
using NorvoNo.Glider;

namespace NorvoNo
{
    /// <summary>
    /// Страница отображения / обновления списка элементов title-card
    /// </summary>
    public class MoreTitleCardItemsPage : ContentPage, ICleanable, IAnalyticsScreen
    {
        /// <summary>
        /// Supplies the page title, the list model that loads the data, and the model type that
        /// picks the row height and the template.
        /// </summary>
        private TitleCardLoadMoreConfig config;

        private ListView listView;
        /// <summary>
        /// Holds the token source of the load that is currently running; all reads and swaps happen
        /// under defaultCancellationTokenLock because loads finish on background tasks.
        /// </summary>
        private CancellationTokenSource defaultCancellation;
        private object defaultCancellationTokenLock = new object();
        private View fullScreenActivityIndicator;
        private Grid rootGrid;
        /// <summary>
        /// Set by Cleanup; after that, the overlay indicator is no longer added to or removed from
        /// the grid.
        /// </summary>
        private bool isCleaningUp;

        /// <summary>
        /// Флаг первого выделения размеров страницы.
        /// </summary>
        private bool firstSizeAllocation = true;

        /// <summary>
        /// Stops a second load-more from starting while one is running, for example when several
        /// load-more rows appear during one scroll.
        /// </summary>
        private bool isLoadingMoreInline;

        public string AnalyticsScreenName { get; private set; }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="config">Конфигурация списка</param>
        public MoreTitleCardItemsPage(TitleCardLoadMoreConfig config)
        {
            this.SetSafeAreas();

            // Falls back to an empty string when the object type gives no analytics name.
            AnalyticsScreenName = config.ListModel.FullObjectType.ToAnalyticsName("MoreItems") ?? "";
            this.config = config;

            Title = config.Title;
            // The processor is built once for this record and passed to the template selector,
            // which uses it for every card.
            TitleCardProcessor cardProcessor = new TitleCardProcessor(config.ListModel.FullObjectType, config.ListModel.RecordId, Navigation);

            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            Content = new Grid().Assign(out rootGrid).Invoke(grid =>
            {
                // RecycleElement reuses row cells, which works here because every row has the same
                // fixed height chosen by GetRowHeight.
                grid.Children.Add(new ListView(ListViewCachingStrategy.RecycleElement)
                {
                    IsPullToRefreshEnabled = true,
                    RefreshCommand = new Command(OnPullToRefresh),
                    ItemTemplate = new MoreTitleCardItemsDataTemplateSelector(cardProcessor, config.ListModel.RelatedListObjectType, config.ListModel.ModelType),
                    RowHeight = GetRowHeight(),
                    SeparatorVisibility = SeparatorVisibility.None,
                    SelectionMode = ListViewSelectionMode.None
                }.Assign(out listView));
            });

            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
        }

        /// <summary>
        /// Compares the exact model type against four special types in order; any other type,
        /// subclasses included, gets the standard card height.
        /// </summary>
        private int GetRowHeight()
        {
            if (config.ListModel.ModelType == typeof(NorvoNo.BL.RelatedQuotationLineItem))
                return FormThemes.TitleCardHeightTall;
            else
            if (config.ListModel.ModelType == typeof(NorvoNo.BL.RelatedStageDuration))
                return FormThemes.TitleCardHeightStageDuration;
            else
            if (config.ListModel.ModelType == typeof(NorvoNo.BL.RelatedStageHistory))
                return FormThemes.TitleCardHeightStageHistory;
            else
            if (config.ListModel.ModelType == typeof(NorvoNo.BL.RelatedSystemAuditLog))
                return FormThemes.TitleCardHeightAuditLog;
            else
                return FormThemes.TitleCardHeight;
        }

        /// <summary>
        /// Time when the last reload was logically started.
        /// </summary>
        private DateTime? reloadStartTime;

        /// <summary>
        /// Loads like Reload but without the overlay, and the finally block hides the pull spinner
        /// even if the load throws.
        /// </summary>
        public async void ReloadContents()
        {
            try
            {
                await ReloadAsync(token => config.ListModel.Reload(token, true, true));
            }
            finally
            {
                await HideRefreshIndicator();
            }
        }

        public void Cleanup()
        {
            isCleaningUp = true;
        }

        public bool NeedsReload { get; set; }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this is true when a non-null type equals the
        /// related list type, or when the type equals the list model's own object type.
        /// </summary>
        public bool ShouldReload(ReloadOptions reloadOptions)
        {
            return reloadOptions.FullObjectType != null && reloadOptions.FullObjectType == config.ListModel.RelatedListObjectType || reloadOptions.FullObjectType == config.ListModel.FullObjectType;
        }

        /// <summary>
        /// The overlay is posted to the main thread before loading and removed in the finally
        /// block, so it is taken away even after a failed load.
        /// </summary>
        public async Task Reload()
        {
            ShowOverlayBusyIndicator();

            try
            {
                await ReloadAsync(token => config.ListModel.Reload(token, true, true));
            }
            finally
            {
                HideOverlayBusyIndicator();
            }
        }

        private void ShowOverlayBusyIndicator()
        {
            if (!isCleaningUp)
            {
                // Grid changes are posted to the main thread, and the null-conditional skips the
                // change when rootGrid is null.
                Device.BeginInvokeOnMainThread(() =>
                {
                    rootGrid?.Children.Add(fullScreenActivityIndicator);
                });
            }
        }

        private void HideOverlayBusyIndicator()
        {
            if (!isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    rootGrid?.Children.Remove(fullScreenActivityIndicator);
                });
            }
        }

        /// <summary>
        /// Pull-to-refresh has already shown the spinner, so the finally block only needs to hide
        /// it after the load.
        /// </summary>
        private async void OnPullToRefresh()
        {
            try
            {
                await ReloadAsync(token =>
                {
                    config.ListModel.Reload(token, true, true);
                });
            }
            finally
            {
                await HideRefreshIndicator();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Only the first allocation turns the spinner on, so returning to this page later,
            // which can allocate size again, does not start it again.
            if (firstSizeAllocation)
            {
                // После appearing ставим флаг, чтобы при переходе назад не триггерить esRefreshing = true
                firstSizeAllocation = false;
                listView.IsRefreshing = true;
            }
        }


        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Известная проблема: использование SelectionMode = None в сочетании с SelectedItem = x
            // провоцирует баг, когда если тапнуть по элементу, то отображается мгновенная анимация
            // подтверждения выбранного элемента, при этом всё ломается для последующих долгих касаний
            // (не вызывается ItemSelected).
            // Для обхода, очищаем SelectedItem при переходе на страницу
            listView.SelectedItem = null;

            // The handler is added here and removed in OnDisappearing, so load-more runs only
            // while the page is visible and is never subscribed twice.
            listView.ItemAppearing += ListView_ItemAppearing;

            // ItemsSource is null only before the first load, so the list is filled once. It is
            // assigned whatever ReloadAsync returns, even when that load was cancelled.
            if (listView.ItemsSource == null)
            {
                try
                {
                    await ReloadAsync(config.ListModel.Reload);
                    listView.ItemsSource = config.ListModel.EnumerableDataSource;
                }
                finally
                {
                    await HideRefreshIndicator();
                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            listView.ItemAppearing -= ListView_ItemAppearing;
        }

        /// <summary>
        /// The spinner is turned off only after 750 ms, so each caller that awaits this finishes at
        /// least that much later.
        /// </summary>
        private async Task HideRefreshIndicator()
        {
            // Возникала проблема с не скрытием спиннера в случаях,
            // когда нет описания
            // Поэтому для стабилизации - добавляем небольшую задержку
            await Task.Delay(750);
            listView.IsRefreshing = false;
        }

        /// <summary>
        /// The flag is reset in finally, so a failed or cancelled load-more does not block later
        /// ones.
        /// </summary>
        private async void ListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            if (!isLoadingMoreInline && e?.Item is IUsedWithLoadMoreStrategy loadMoreStrategy && loadMoreStrategy.IsLoadMore)
            {
                isLoadingMoreInline = true;
                try
                {
                    await ReloadAsync(token => LoadMore(token), minimumDelayBeforeReload: 1000);
                }
                finally
                {
                    isLoadingMoreInline = false;
                }
            }
        }

        private void LoadMore(CancellationToken token)
        {
            // Does nothing when the config has no list model.
            config.ListModel?.LoadMore(token);
        }

        /// <summary>
        /// A load cancelled by a newer request ends as false instead of throwing to the callers,
        /// which are async void handlers or awaited reloads.
        /// </summary>
        private async Task<bool> ReloadAsync(Action<CancellationToken> action, int minimumDelayBeforeReload = 0)
        {
            reloadStartTime = DateTime.UtcNow;
            try
            {
                return await ExecuteLoadingAsync(action);
            }
            catch (OperationCanceledException)
            {
                // task is cancelled
                return false;
            }
        }


        /// <summary>
        /// Example: load A is running when load B starts. A's source is cancelled and B's is
        /// stored. When A ends, its token is cancelled, so it returns false, and its finally block
        /// sees B's source stored and leaves it alone. When B ends uncancelled, it returns true and
        /// clears the field.
        /// </summary>
        protected async Task<bool> ExecuteLoadingAsync(Action<CancellationToken> loadingAction)
        {
            CancellationTokenSource currentTokenSource;
            lock (defaultCancellationTokenLock)
            {
                if (defaultCancellation != null && !defaultCancellation.IsCancellationRequested)
                {
                    // cancel previous ongoing task as current one takes priority as it might target different dataset
                    defaultCancellation.Cancel();
                }

                defaultCancellation = new CancellationTokenSource();
                currentTokenSource = defaultCancellation;
            }

            try
            {
                await ExecuteLoadingAsync(loadingAction, currentTokenSource.Token);
                return !currentTokenSource.Token.IsCancellationRequested; // indicates that execution was successful and has not been cancelled by another
            }
            finally
            {
                // Each call disposes only the source it created itself, after its own work has
                // finished.
                currentTokenSource.Dispose();
                lock (defaultCancellationTokenLock)
                {
                    // clean only if execution ended here, otherwise it's a different cancellation
                    if (defaultCancellation == currentTokenSource)
                    {
                        defaultCancellation = null;
                    }
                }
            }
        }

        /// <summary>
        /// Task.Run moves the synchronous model call off the caller's thread. The token only has an
        /// effect if the loading action itself checks it.
        /// </summary>
        protected async Task ExecuteLoadingAsync(Action<CancellationToken> loadingAction, CancellationToken token)
        {
            await Task.Run(() =>
            {
                loadingAction(token);
            });
        }
    }
}
