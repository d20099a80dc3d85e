/*
 * Builds a global search screen that shows either a recently viewed list or a search results list
 * in the same grid cell, below a horizontal bar of object-type filters. On first appearance and on
 * pull-to-refresh, the page downloads the searchable object names and reloads the visible list's
 * model on a background thread. It then rebuilds the filter bar and rebinds the visible list back
 * on the calling thread. The search bar overrides switch between the two lists: empty text shows
 * the recent list, and other text shows the search list and hands the query to a throttled reload.
 * Picking a filter sets SearchableObjectNames and reloads, and tapping a header row opens that
 * object's details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CSharpForMarkup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NorvoNo;
using NorvoNo.Reference;
using NorvoNo.ORM;

namespace NorvoNo
{
    public class GlobalSearchPage : SearchContentPage, ICleanable
    {
        /// <summary>
        /// One source created in the constructor whose token is passed to every background load and
        /// model reload on this page.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Outer grid kept so the busy overlay can be added to and removed from it.
        /// </summary>
        private Grid rootGrid;
        private StackLayout searchableObjectsBarStackLayout;
        /// <summary>
        /// Holds the recent and search list models, the available filter items and the selected
        /// filter names that the reloads read.
        /// </summary>
        private GlobalSearchListScreenViewModel globalSearchListScreenViewModel;

        private AlrivanListView searchListView;
        private AlrivanListView recentListView;
        /// <summary>
        /// Created once and reused, so showing and hiding the overlay only moves this single view
        /// in and out of rootGrid.
        /// </summary>
        private View fullScreenActivityIndicator;

        /// <summary>
        /// Set on the first OnAppearing so the initial download runs once for the page's lifetime.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// Rebuilt from AvailableSearchableMenuItems by each RenderObjectsBar call, and it holds
        /// the selection state that the filter taps change.
        /// </summary>
        private List<GlobalSearchBarItemViewModel> searchableItemViewModels;

        private ActionThrottler actionThrottler;

        public GlobalSearchPage()
        {
            this.SetSafeAreas();

            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            ToolbarItemTintColor = PresentationTheme.CustomAppTheme.ToolbarItemColor;
            globalSearchListScreenViewModel = new GlobalSearchListScreenViewModel();

            actionThrottler = new ActionThrottler();

            Title = ResourceName.Global_Search.ToLocalized();
            cancellationTokenSource = new CancellationTokenSource();

            Content = new Grid
            {
                Margin = 0d,
                Padding = 0d,
                ColumnSpacing = 0d,
                RowSpacing = 0d,
                Children =
                {
                    new Grid
                    {
                        // Row 0 sizes to the filter bar and row 1 takes the rest; both list views
                        // sit in row 1, so only IsVisible decides which one shows.
                        Padding = 0d,
                        Margin = 0d,
                        ColumnSpacing = 0d,
                        RowSpacing = 0d,
                        RowDefinitions = new Dictionary<int, GridLength>
                        {
                            { 0, GridLength.Auto },
                            { 1, GridLength.Star }
                        }.ToRowDefinitions(),
                        Children =
                        {
                            CreateSearchableObjectsToolbar().Row(0 , 1),
                            new AlrivanListView
                            {
                                IsVisible = true,
                                IsPullToRefreshEnabled = true,
                                RefreshCommand = new Command(OnPullToRefresh),
                                ListViewModel = globalSearchListScreenViewModel.RecentModel,
                                BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                                ItemTemplate = new GlobalSearchDataTemplate(),
                                RowHeight = FormThemes.TitleCardHeightTall
                            }.Row(1, 1).Assign(out recentListView),
                            new AlrivanListView
                            {
                                IsVisible = false,
                                IsPullToRefreshEnabled = true,
                                RefreshCommand = new Command(OnPullToRefresh),
                                ListViewModel = globalSearchListScreenViewModel.SearchListModel,
                                BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                                ItemTemplate = new GlobalSearchDataTemplate(),
                                RowHeight = FormThemes.TitleCardHeightTall
                            }.Row(1, 1).Assign(out searchListView)
                        }
                    }
                }
            }.Assign(out rootGrid);

            // Both lists share one selection handler and one refresh command, so taps and
            // pull-to-refresh act the same whichever list is shown.
            recentListView.ListItemSelected += ListView_ListItemSelected;
            searchListView.ListItemSelected += ListView_ListItemSelected;

            CreateFullScreenActivityIndicator();
        }

        public void Cleanup()
        {
            // Detaches the handlers attached in the constructor before cleaning up the list views,
            // so a cleaned-up page no longer reacts to selections.
            recentListView.ListItemSelected -= ListView_ListItemSelected;
            searchListView.ListItemSelected -= ListView_ListItemSelected;

            searchListView.Cleanup();
            recentListView.Cleanup();
        }

        private async void OnPullToRefresh()
        {
            // The finally clears IsRefreshing on both lists, so the pull-to-refresh spinner stops
            // even if the download or reload throws.
            try
            {
                // We want this to run on a background thread.
                await Task.Run(() =>
                {
                    // Now we want to re-initialize some of the data and reload...
                    //
                    globalSearchListScreenViewModel.DownloadAvailableSearchableObjectNames();

                    // LoadModel reads the lists' IsVisible flags, so only the list currently shown
                    // has its model reloaded.
                    LoadModel();
                }, cancellationTokenSource.Token);

                // Runs after the await returns, so the bar and lists are rebuilt on the context
                // that started the refresh rather than on the background thread.
                RenderObjectsBar();
                RenderListView();
            }
            finally
            {
                searchListView.IsRefreshing = false;
                recentListView.IsRefreshing = false;
            }
        }

        private void CreateFullScreenActivityIndicator()
        {
            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
        }

        private void ShowOverlayBusyIndicator()
        {
            // Dispatched to the main thread so it can be called from any thread; the indicator is
            // added without a row, so it covers the inner grid.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(
                () =>
                {
                    // The null check skips the add when rootGrid has not been assigned.
                    rootGrid?.Children.Add(fullScreenActivityIndicator);
                });
        }

        private void HideOverlayBusyIndicator()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(
                () =>
                {
                    // Removing a view that is not among the children leaves the grid unchanged, so
                    // a hide without a matching show does no harm.
                    rootGrid?.Children.Remove(fullScreenActivityIndicator);
                });
        }

        private View CreateSearchableObjectsToolbar()
        {
            // The bar scrolls horizontally so a long list of filter icons stays on one row; the
            // inner StackLayout is kept so RenderObjectsBar can refill it.
            return new ScrollView
            {
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                Orientation = Xamarin.Forms.ScrollOrientation.Horizontal,
                Content = new StackLayout
                {
                    Spacing = 0d,
                    Orientation = Xamarin.Forms.StackOrientation.Horizontal
                }.Assign(out searchableObjectsBarStackLayout)
            };
        } 

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // loaded is set before the await, so a second OnAppearing during the first load does
            // not start another download.
            if (!loaded)
            {
                ShowOverlayBusyIndicator();

                loaded = true;

                try
                {
                    // We want this to run on a background thread.
                    await Task.Run(() =>
                    {
                        globalSearchListScreenViewModel.DownloadAvailableSearchableObjectNames();

                        LoadModel();
                    }, cancellationTokenSource.Token);

                    // Needs the names from DownloadAvailableSearchableObjectNames, which is why it
                    // runs only after the background task finishes.
                    RenderObjectsBar();
                    RenderListView();
                }
                finally
                {
                    // The overlay is hidden in finally so it does not stay on screen when the load
                    // throws.
                    HideOverlayBusyIndicator();
                }
            }
        }

        private void RenderListView()
        {
            // Each visible list is rebound to its current model before ReloadData; a hidden list
            // is left as it is until it is shown.
            if (recentListView.IsVisible)
            {
                recentListView.ListViewModel = globalSearchListScreenViewModel.RecentModel;
                recentListView.ReloadData();
            }
            if (searchListView.IsVisible)
            {
                searchListView.ListViewModel = globalSearchListScreenViewModel.SearchModel;
                searchListView.ReloadData();
            }
        }

        /// <summary>
        /// Runs on background threads through Task.Run; each reload gets the page token, and a
        /// hidden list's model is not reloaded.
        /// </summary>
        private void LoadModel()
        {
            if (recentListView.IsVisible)
            {
                globalSearchListScreenViewModel.RecentModel.Reload(
                    cancellationTokenSource.Token);
            }

            if (searchListView.IsVisible)
            {
                globalSearchListScreenViewModel.SearchListModel.Reload(
                    cancellationTokenSource.Token);
            }
        }

        private void RenderObjectsBar()
        {
            // Clears the old buttons first, so repeated refreshes replace the bar rather than
            // appending to it.
            searchableObjectsBarStackLayout.Children.Clear();

            // Every filter starts unselected after a rebuild; a null AvailableSearchableMenuItems
            // gives a null list, which the next line treats like an empty one.
            searchableItemViewModels = globalSearchListScreenViewModel.AvailableSearchableMenuItems?.Select(
                x => new GlobalSearchBarItemViewModel
                {
                    NavigationMenuItem = x,
                    IsSelected = false
                }).ToList();

            // With no filters the bar stays empty, and neither the clear button nor any icons are
            // added.
            if (searchableItemViewModels == null || !searchableItemViewModels.Any()) return;

            // Add clear filter view
            searchableObjectsBarStackLayout.Children.Add(
                CreateBarItemView(
                        new Label
                        {
                            HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                            VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                            HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                            VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            Text = ResourceName.None_Filter.ToLocalized().ToUpper(),
                        }, null)
                    .Tap(new Command(OnAllBarItemSelected)));

            // Add first filter item
            foreach (var item in searchableItemViewModels)
            {
                // Each icon is wrapped with its view model as BindingContext, so the background
                // binding turns LightGray while IsSelected is true and takes the default Color
                // otherwise.
                searchableObjectsBarStackLayout.Children.Add(
                    CreateBarItemView(
                            new Image
                            {
                                WidthRequest = 30d,
                                HeightRequest = 30d,
                                Source = new FullObjectType(item.NavigationMenuItem.OBJECT_NAME).ToIconImageSource(
                                    PresentationTheme.CustomAppTheme.TextColorPrimary)
                            }, item)
                        .Bind(VisualElement.BackgroundColorProperty, nameof(GlobalSearchBarItemViewModel.IsSelected),
                            convert: (bool x) => x ? Color.LightGray : new Color())
                        .Tap(new Command(() =>
                        {
                            // The foreach variable is a fresh capture on each pass, so each tap
                            // command toggles its own item.
                            OnBarItemSelected(item);
                        })));
            }
        }

        /// <summary>
        /// Reached from the clear button, which exists only when searchableItemViewModels is
        /// non-empty.
        /// </summary>
        private async void OnAllBarItemSelected()
        {
            // Clearing every IsSelected also clears every highlight through the bindings, and the
            // empty names array removes the filter before the reload.
            searchableItemViewModels.ForEach(x => x.IsSelected = false);
            globalSearchListScreenViewModel.SearchableObjectNames = new string[] { };

            // Run on a background thread so we don't block the UI Thread.
            //
            await Task.Run(LoadModel, cancellationTokenSource.Token);
            RenderListView();
        }

        /// <summary>
        /// Reached only from an icon tap, so searchableItemViewModels holds the tapped item.
        /// </summary>
        private async void OnBarItemSelected(GlobalSearchBarItemViewModel searchableItemViewModel)
        {
            // Toggles the tapped item and clears all others, so at most one filter is selected.
            // For example, tapping A while B is selected gives [A], and tapping A again gives [].
            searchableItemViewModel.IsSelected = !searchableItemViewModel.IsSelected;
            searchableItemViewModels.ForEach(x =>
            {
                if (x != searchableItemViewModel) x.IsSelected = false;
            });
            // The array has zero or one object name, following the single-selection rule above.
            globalSearchListScreenViewModel.SearchableObjectNames = 
                searchableItemViewModels.Where(x => x.IsSelected).Select(x => x.NavigationMenuItem.OBJECT_NAME).ToArray();

            // Run on a background thread so we don't block the UI Thread.
            //
            await Task.Run(LoadModel, cancellationTokenSource.Token);
            RenderListView();
        }

        /// <summary>
        /// The wrapper carries the BindingContext, so bindings set on the returned view resolve
        /// against the item view model passed in.
        /// </summary>
        private View CreateBarItemView(View view, object bindingContext = null)
        {
            return new ContentView
            {
                BindingContext = bindingContext,
                Padding = 10d,
                Content = view
            };
        }

        private async void ListView_ListItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Runs before navigation, so the call is made for every selection, including the null
            // selection raised by the next line.
            RequestPreserveSearchQuery();

            // Clearing SelectedItem lets the same row be tapped again; the event this raises
            // carries a null item, which the type test below ignores.
            if (sender is ListView item) item.SelectedItem = null;

            // Only header rows navigate, using their OBJECT_NAME and ObjectID; other item types
            // are ignored.
            if (e.SelectedItem is GlobalSearchListHeader listHeader)
            {
                var selectedObjectType = new FullObjectType(listHeader.OBJECT_NAME);
                var selectedObjectID = listHeader.ObjectID;
                await Navigation.NavigateToDetails(selectedObjectType, selectedObjectID);
            }
        }

        public async Task ShowSearch()
        {
            // The recent list is chosen when the view model is in recently viewed mode or the
            // query is empty; otherwise the search list is reloaded and shown.
            if (globalSearchListScreenViewModel.UseRecentlyViewedListModel ||
                string.IsNullOrEmpty(globalSearchListScreenViewModel.SearchQuery))
            {
                // No token is given to Task.Run here; the reload inside still gets the page token,
                // and the null check skips a missing model.
                await Task.Run(() =>
                {
                    // The reload should be async so we won't need this to run on a background thread.
                    //
                    globalSearchListScreenViewModel.RecentlyViewedListModel?.Reload(
                        cancellationTokenSource.Token);
                });

                // Visibility is switched only after the reload completes, so the list appears with
                // its data already loaded.
                recentListView.IsVisible = true;
                searchListView.IsVisible = false;
            }
            else
            {
                await Task.Run(() =>
                {
                    // The Reload should be async so is shouldn't be necessary to put it in a background thread.
                    //
                    globalSearchListScreenViewModel.SearchListModel?.Reload(
                        cancellationTokenSource.Token);
                });

                // Shows the search list only after SearchListModel has been reloaded with its
                // current query.
                recentListView.IsVisible = false;
                searchListView.IsVisible = true;
            }
        }

        public void HideSearch()
        {
            searchListView.IsVisible = false;
            recentListView.IsVisible = true;

            // Clears the stored query, so the next search starts without the last text.
            globalSearchListScreenViewModel.SearchListModel.SearchQuery = null;
        }

        public void UpdateSearchQuery(string query)
        {
            // Empty or null text switches back to the recent list and redraws it from its current
            // model without reloading that model.
            if (string.IsNullOrEmpty(query))
            {
                globalSearchListScreenViewModel.UseRecentlyViewedListModel = true;
                recentListView.IsVisible = true;
                searchListView.IsVisible = false;

                recentListView.ReloadData();
            }
            else
            {
                // The list switch happens at once, while the query assignment and reload are
                // handed to the throttler with its default interval.
                globalSearchListScreenViewModel.UseRecentlyViewedListModel = false;
                recentListView.IsVisible = false;
                searchListView.IsVisible = true;

                //Opted to use throttling as I want to maintain control over the execution thread
                //in future if we want to use ReloadAsync() this wouldn't be necessary
                actionThrottler.Throttle(() =>
                {
                    // Setting the query inside the throttled action keeps it paired with the
                    // reload that uses it.
                    globalSearchListScreenViewModel.SearchListModel.SearchQuery = query;
                    globalSearchListScreenViewModel.SearchListModel.Reload(cancellationTokenSource.Token);
                }, ActionThrottler.DefaultThrottleInterval);
            }
        }

        /// <summary>
        /// async void because the base override returns void; ShowSearch picks the list from the
        /// current mode and query.
        /// </summary>
        public override async void OnSearchBegan()
        {
            base.OnSearchBegan();

            await ShowSearch();
        }

        /// <summary>
        /// Restores the recent list and clears the search query whenever the search bar is
        /// dismissed.
        /// </summary>
        public override void OnSearchEnded()
        {
            base.OnSearchEnded();

            //type doesn't matter, we just want to show the recent list
            HideSearch();
        }

        /// <summary>
        /// Forwards every text change, including empty text, which switches back to the recent
        /// list.
        /// </summary>
        public override void OnSearchBarTextChanged(string text)
        {
            base.OnSearchBarTextChanged(text);

            UpdateSearchQuery(text);
        }
    }
}
