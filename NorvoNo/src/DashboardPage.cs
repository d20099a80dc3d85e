/*
 * Shows the user's dashboards in a web view, with a bar above it for picking which dashboard
 * ("home view") to show, plus an add-new action. The list of home views is fetched on a background
 * task, and the chosen view's URL is loaded into the web view. One of three pull-to-refresh panes
 * is shown depending on the result: the web view, a no-permissions message or a generic error
 * message. A TaskCompletionSource is created before each URL load and completed by the web view's
 * Navigated or InitFinished events, so callers can keep the busy overlay up until the page has
 * actually loaded. Web view handlers are attached in OnAppearing and detached in OnDisappearing;
 * the first appearance triggers the initial load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.SAL;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class DashboardPage : ContentPage, IAnalyticsScreen
    {
        /// <summary>
        /// Its token is passed to Task.Run when the home views are loaded.
        /// </summary>
        readonly CancellationTokenSource cancellationTokenSource;

        readonly FullScreenActivityIndicatorView fullScreenActivityIndicator;

        Grid rootView;
        AlrivanWebView webView;
        Label selectedHomeViewLabel;
        StackLayout homeViewSelector;

        RefreshView pullToRefreshWebView;
        RefreshView pullToRefreshOops;
        RefreshView pullToRefreshNoPermissions;

        /// <summary>
        /// Created just before a dashboard URL is assigned to the web view and awaited by
        /// CleanupRequestCompletionSource. It is completed with true by OnWebViewNavigated or
        /// OnInitFinished, or with false by OnDisappearing, and is null when no load is pending.
        /// </summary>
        TaskCompletionSource<bool> webViewRequestTaskCompletionSource;

        /// <summary>
        /// Guards the initial load so that it happens on the first OnAppearing only; later
        /// appearances just refresh the label and title.
        /// </summary>
        bool isLoaded;

        /// <summary>
        /// Groups returned by the API; each group's ITEMS holds the selectable views, and ITEMS may
        /// be null.
        /// </summary>
        List<FilterViewGroup> HomeViewOptions;
        FilterView SelectedHomeView;

        /// <summary>
        /// With nothing selected, the URL ends in "/default", e.g. base URL + "/default".
        /// </summary>
        string SelectedHomeViewId => SelectedHomeView?.VIEW_ID ?? "default";

        /// <summary>
        /// Falls back to the app metadata's HOME_DASHBOARD_ID and then to an empty string, so the
        /// label never gets null.
        /// </summary>
        string SelectedHomeViewName => SelectedHomeView?.NAME ?? AlrivanServices.UserSettings.ActiveAppMetadata.HOME_DASHBOARD_ID ?? string.Empty;

        public string AnalyticsScreenName => "Dashboard";

        public DashboardPage()
        {
            this.SetSafeAreas();

            Title = ResourceName.Dashboard.ToLocalized();

            cancellationTokenSource = new CancellationTokenSource();

            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();

            BackgroundColor = PresentationTheme.CustomAppTheme.DashboardsBackgroundColor;

            // The root Grid lets the floating button and the busy overlay be stacked over the
            // content. Inside it, the filter bar sits above three RefreshViews that share
            // OnPullToRefresh; only the web view pane starts out visible.
            Content = new Grid
            {
                Children =
                {
                    new StackLayout
                    {
                        Spacing = 0,
                        Children =
                        {
                            CreateFilterBarView().Assign(out homeViewSelector),
                            new RefreshView
                            {
                                Command = new Command(OnPullToRefresh),
                                Content = new AlrivanWebView
                                {
                                    Url = "about:blank",
                                    BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor
                                }.FillExpandH().FillExpandV().Assign(out webView)
                            }.Assign(out pullToRefreshWebView),
                            new RefreshView
                            {
                                IsVisible = false,
                                Command = new Command(OnPullToRefresh),
                                Content = new ScrollView
                                {
                                    Content = new Label
                                    {
                                        Text = ResourceName.OopsShouldBeAbleToAccessDashboard.ToLocalized(),
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary
                                    }.Margin(new Thickness(20))
                                }.FillExpandH().FillExpandV()
                            }.Assign(out pullToRefreshNoPermissions),
                            new RefreshView
                            {
                                Command = new Command(OnPullToRefresh),
                                Content = new ScrollView
                                {
                                    Content = FormThemes.CreateOopsMessageView()
                                }.FillExpandH().FillExpandV(),
                                IsVisible = false
                            }.Assign(out pullToRefreshOops)
                        }
                    }.FillExpandH().FillExpandV()
                }
            }.FillExpandH().FillExpandV().Assign(out rootView);

            // On iOS the add action is a toolbar item; elsewhere it is a floating button placed in
            // the root grid. Both run ShowAddNewOptions and use the same automation id.
            if (Device.RuntimePlatform == Device.iOS)
            {
                ToolbarItems.Add(FormThemes.AddNewToolbarItem(ResourceName.AddAction.ToLocalized(), new Command(async () => await ShowAddNewOptions()), false, Reference.AutomationIds.MainAddNewButton));
            }
            else
            {
                rootView.Children.Add(new FloatingActionButtonView()
                {
                    IconImageSource = SvgImageSource.FromSvgFile("add_black_24dp.svg", new Size(24, 24), false, null, new Color?(PresentationTheme.CustomAppTheme.ToolbarItemColor)),
                    Command = new Command(async () => await ShowAddNewOptions()),
                    AutomationId = Reference.AutomationIds.MainAddNewButton
                });
            }

            // Taps do nothing until the options have been loaded and contain at least one group.
            homeViewSelector.Tap(new Command(() =>
            {
                if (HomeViewOptions?.Any() == true)
                {
                    ShowHomeViewOptionsDialog();
                }
            }));

            webView.SetAlrivanHeaders();
        }

        /// <summary>
        /// The web view starts on "about:blank", so only navigations to a real page complete the
        /// pending request.
        /// </summary>
        void OnWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            if (e.Url != "about:blank")
            {
                webViewRequestTaskCompletionSource?.TrySetResult(true);
            }
        }

        void OnInitFinished()
        {
            webViewRequestTaskCompletionSource?.TrySetResult(true);
        }

        /// <summary>
        /// Returning true marks the link as handled by the app; false lets the web view follow it.
        /// For example, a path ending "viewcard/123" with query "dashId=5&amp;name=Sales" gives
        /// segments ending in "viewcard/" and "123". That opens a DashboardCardPage for "123" with
        /// dashboard id 5, titled "Sales". A last segment starting with "LOOKUPCARD" also opens a
        /// card, whatever comes before it.
        /// </summary>
        bool OnShowLinkRequest(Uri uri)
        {
            // Uri.Segments keeps the trailing slash on every segment except the last, which is why
            // "viewcard/" is compared with its slash.
            if (uri.Segments.Count() >= 2)
            {
                string lastSegment = uri.Segments[uri.Segments.Length - 1];
                string secondLastSegment = uri.Segments[uri.Segments.Length - 2];

                if ((string.Equals(secondLastSegment, "viewcard/", StringComparison.OrdinalIgnoreCase)
                    && long.TryParse(lastSegment, out var _))
                    || lastSegment.StartsWith("LOOKUPCARD", StringComparison.OrdinalIgnoreCase))
                {
                    var queryParams = System.Web.HttpUtility.ParseQueryString(uri.Query);

                    string dashIdStr = queryParams.GetValues("dashId")?.FirstOrDefault();
                    long? dashboardId = null;
                    // A missing or non-numeric dashId leaves the card without a dashboard id.
                    if (!string.IsNullOrEmpty(dashIdStr) && long.TryParse(dashIdStr, out var dashIdParsed))
                    {
                        dashboardId = dashIdParsed;
                    }

                    string panelName = queryParams.GetValues("name")?.FirstOrDefault();

                    // The page title becomes the view name while the card page is on top;
                    // UpdateHomeViewLabel in OnAppearing sets it back to "Dashboard" on return.
                    Title = SelectedHomeViewName;
                    var cardPage = new DashboardCardPage(
                        lastSegment,
                        dashboardId, null, null)
                    {
                        Title = panelName
                    };

                    Navigation.PushAsync(cardPage);
                    return true;
                }
                else if (string.Equals(secondLastSegment, "redirecttocontact/", StringComparison.OrdinalIgnoreCase)
                    || uri.PathAndQuery.Contains("/details/", StringComparison.OrdinalIgnoreCase))
                {
                    // We don't support redirecting to other contact details from dashboard Contact details page
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Preselects the entry whose VIEW_ID equals the current selection (ordinal, case-sensitive
        /// ==) so the picker opens on it.
        /// </summary>
        async void ShowHomeViewOptionsDialog()
        {
            var options = SelectedHomeView;
            var topItem = options != null ? HomeViewOptions
                .Where(x => x.ITEMS != null)
                .SelectMany(x => x.ITEMS)
                .FirstOrDefault(x => x.VIEW_ID == options.VIEW_ID) : null;

            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<FilterView>(ResourceName.DashboardsPanelTitle.ToLocalized(), async x =>
            {
                await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                SetHomeViewById(x.VIEW_ID);

                ShowOverlayBusyIndicator();

                // The completion source must exist before the URL changes, or a fast Navigated
                // event would find nothing to complete and the await below would have nothing to
                // wait on.
                webViewRequestTaskCompletionSource = new TaskCompletionSource<bool>();
                LoadHomeView();

                await CleanupRequestCompletionSource();

                HideOverlayBusyIndicator();
            })
            {
                IsGroupingEnabled = true,
                GroupHeaderTemplate = new DataTemplate(typeof(SelectorHeaderCell)),
                ItemsSource = new FilterViewDataSource(HomeViewOptions),
                ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
                SelectedItem = topItem
            });
        }

        /// <summary>
        /// Waits until the web view reports the page loaded, or until OnDisappearing releases the
        /// wait, then clears the field so the next load starts fresh.
        /// </summary>
        async Task CleanupRequestCompletionSource()
        {
			if (webViewRequestTaskCompletionSource != null)
			{
				await webViewRequestTaskCompletionSource.Task;

				webViewRequestTaskCompletionSource = null;
			}
		}

        StackLayout CreateFilterBarView()
        {
            // The label starts empty; UpdateHomeViewLabel fills it with the selected view's name.
            var stackLayout = new StackLayout
            {
                AutomationId = Reference.AutomationIds.Filter_Banner,
                Children =
                {
                    new Label
                    {
                        Padding = 0,
                        Text = string.Empty,
                        TextColor = PresentationTheme.CustomAppTheme.FilterBarTextColor,
                        HorizontalTextAlignment = TextAlignment.Start,
                        VerticalTextAlignment = TextAlignment.Center
                    }.Margin(FormThemes.FilterBarHorizontalPadding, 0).FillExpandH().FillExpandV()
                    .Assign(out selectedHomeViewLabel),
                },
                Margin = 0,
                Padding = 0,
                Spacing = 0,
                BackgroundColor = PresentationTheme.CustomAppTheme.FilterBarBackgroundColor
            }.Height(FormThemes.FilterBarHeight).FillExpandH();

            if (Device.RuntimePlatform == Device.iOS) //Not looking good on Android, so for now we just don't add it
            {
                stackLayout.Children.Add(new BoxView
                {
                    HeightRequest = 1.5,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Color = PresentationTheme.CustomAppTheme.SeparatorLineColor
                });
            }

            return stackLayout;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Handlers are attached on every appearance and removed on every disappearance, so
            // each stays attached only once.
            webView.Navigated += OnWebViewNavigated;
            webView.InitFinished += OnInitFinished;
            webView.ShowLinkRequest += OnShowLinkRequest;

            UpdateHomeViewLabel();

            if (!isLoaded)
            {
                isLoaded = true;
                // The finally block removes the busy overlay even if the load throws.
                ShowOverlayBusyIndicator();
                try
                {
                    await LoadAndRenderContents();
                }
                finally
                {
                    HideOverlayBusyIndicator();
                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Completing with false releases any CleanupRequestCompletionSource still awaiting, so
            // the code that follows it, such as hiding the overlay, can run after the page leaves
            // the screen.
            webViewRequestTaskCompletionSource?.TrySetResult(false);
            webViewRequestTaskCompletionSource = null;

            webView.Navigated -= OnWebViewNavigated;
            webView.ShowLinkRequest -= OnShowLinkRequest;
            webView.InitFinished -= OnInitFinished;
            webView.Cleanup();
        }

        async void OnPullToRefresh()
        {
            // All three panes get the refreshing state, so whichever one the user pulled shows its
            // spinner until the reload ends.
            PullToRefreshLayout(true);
            try
            {
                await LoadAndRenderContents();
            }
            finally
            {
                PullToRefreshLayout(false);
                HideOverlayBusyIndicator();
            }
        }

        async Task LoadAndRenderContents()
        {
            // The API call runs on a thread-pool thread; the UI changes below run after the await.
            var result = await Task.Run(() => LoadModel(), cancellationTokenSource.Token);
            // Exactly one of the three panes is made visible for each status.
            if (result == DashboardStatus.Success)
            {
                pullToRefreshOops.IsVisible = false;
                pullToRefreshWebView.IsVisible = true;
                pullToRefreshNoPermissions.IsVisible = false;
                RenderContents();
                // Keeps the caller's busy overlay (for example from OnAppearing) up until the web
                // view finishes loading the page.
                await CleanupRequestCompletionSource();
            }
            else if (result == DashboardStatus.NoPermissions)
            {
                pullToRefreshOops.IsVisible = false;
                pullToRefreshWebView.IsVisible = false;
                pullToRefreshNoPermissions.IsVisible = true;
            }
            else
            {
                pullToRefreshWebView.IsVisible = false;
                pullToRefreshOops.IsVisible = true;
                pullToRefreshNoPermissions.IsVisible = false;
            }
        }

        void PullToRefreshLayout(bool isRefreshing)
        {
            pullToRefreshOops.IsRefreshing = isRefreshing;
			pullToRefreshWebView.IsRefreshing = isRefreshing;
            pullToRefreshNoPermissions.IsRefreshing = isRefreshing;
        }

        DashboardStatus LoadModel()
        {
            // Fetching the home views is the only model step; its status picks the pane to show.
            return LoadHomeViewOptions();
        }

        void RenderContents()
        {
            UpdateHomeViewLabel();

            // Created before LoadHomeView for the same reason as in the picker callback.
            webViewRequestTaskCompletionSource = new TaskCompletionSource<bool>();
            LoadHomeView();
        }

        FilterView GetHomeViewById(string viewId)
        {
            // Searches the views in every group, ignoring case; returns null if the id is unknown
            // or the options are not loaded.
            return HomeViewOptions?
                .Where(x => x.ITEMS != null)
                .SelectMany(x => x.ITEMS)
                .FirstOrDefault(x => string.Equals(x.VIEW_ID, viewId, StringComparison.OrdinalIgnoreCase));
        }

        void SetHomeViewById(string viewId)
        {
            // An unknown id leaves the selection null. SaveDefaultHomeView then keeps the stored
            // view, and the label falls back to the metadata id.
            SelectedHomeView = GetHomeViewById(viewId);
            SaveDefaultHomeView();
            UpdateHomeViewLabel();
        }

        void UpdateHomeViewLabel()
        {
            selectedHomeViewLabel.Text = SelectedHomeViewName;
            Title = ResourceName.Dashboard.ToLocalized();
        }

        void LoadHomeView()
        {
            var url = Glider.API.GetBaseUrl("dashboards") + "/" + SelectedHomeViewId;
            webView.Url = url;
        }

        DashboardStatus LoadHomeViewOptions()
        {
            try
            {
                HomeViewOptions = Glider.API.GetDashboardHomeViews(AlrivanServices.UserSettings.ApiKey);

                // A view is chosen only when none is selected yet, so a refresh keeps the current
                // choice.
                if (SelectedHomeView == null)
                {
                    RestoreDefaultHomeView();

                    var allViews = HomeViewOptions
                        .Where(x => x.ITEMS != null)
                        .SelectMany(x => x.ITEMS);

                    // The restored view is used only if its id still exists in the list (ignoring
                    // case). Otherwise the first view marked IS_DEFAULT is chosen, else the first
                    // view of any group. For example, stored "A" with views "b" (default) and "c"
                    // selects "b" and saves it. With no views at all, the selection stays null and
                    // "default" is loaded.
                    if (SelectedHomeView == null || allViews.FirstOrDefault(x => string.Equals(x.VIEW_ID, SelectedHomeView.VIEW_ID, StringComparison.OrdinalIgnoreCase)) == null)
                    {
                        SelectedHomeView = allViews.FirstOrDefault(x => x.IS_DEFAULT)
                            ?? allViews.FirstOrDefault();

                        SaveDefaultHomeView();
                    }
                }

                return DashboardStatus.Success;
            }
            catch (AlrivanWebException iwex) when (iwex.StatusCode == HttpStatusCode.Forbidden)
            {
                return DashboardStatus.NoPermissions;
            }
            catch
            {
                return DashboardStatus.Fail;
            }
        }

        void RestoreDefaultHomeView()
        {
            SelectedHomeView = AlrivanServices.UserSettings.DefaultHomeView;
        }

        void SaveDefaultHomeView()
        {
            // The stored default is never overwritten with null.
            if (SelectedHomeView != null)
            {
                AlrivanServices.UserSettings.DefaultHomeView = SelectedHomeView;
            }
        }

        void ShowOverlayBusyIndicator()
        {
            // Posted to the main thread so the method can be called from any thread. Adding the
            // indicator to the root grid covers the whole page.
            Device.BeginInvokeOnMainThread(() =>
            {
                rootView?.Children.Add(fullScreenActivityIndicator);
            });
        }

        void HideOverlayBusyIndicator()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                rootView?.Children.Remove(fullScreenActivityIndicator);
            });
        }

        public async Task ShowAddNewOptions()
        {
            List<NavigationMenuItem> items = null;
            // If the fetch fails or is unsuccessful, items stays null and no dialog is shown.
            await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, async () =>
            {
                var res = await AlrivanServices.DataRing.GetAll<NavigationMenuItem>(true);
                if (res.Success)
                {
                    items = res.Data;
                }
            });

            if (items != null)
            {
                // Only types flagged CAN_ADD_FROM_MENU_ITEM are offered; the key keeps the object
                // name for navigation, and the value is the singular label shown to the user.
                var optionsList = items.Where(x => x.CAN_ADD_FROM_MENU_ITEM).Select(x => new KeyValuePair<string, string>(x.OBJECT_NAME, x.OBJECT_NAME.ToFullObjectType().ToSingularLabel())).ToList();
                await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<string, string>>(ResourceName.AddNew.ToLocalized(), async x =>
                {
                    // The picker is dismissed before navigating to the new-entity screen.
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                    var type = x.Key.ToFullObjectType();
                    await Navigation.AddNewEntity(type);
                })
                {
                    ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
                    ItemsSource = optionsList
                });
            }
        }

        /// <summary>
        /// Result of LoadHomeViewOptions; LoadAndRenderContents maps each value to one visible
        /// pane.
        /// </summary>
        enum DashboardStatus
        {
            Success,
            Fail,
            NoPermissions
        }
    }
}
