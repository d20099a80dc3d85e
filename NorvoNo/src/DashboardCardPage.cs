/*
 * Page that shows one dashboard card inside a web view. The card URL is built from the dashboards
 * base URL, the card ID and optional guid, drill-path filter and dashId query values. Loading
 * happens on first appearance and again on pull-to-refresh. While the page is visible it listens
 * to three web view events. One pushes a new card page from a JSON navigation request, one is
 * answered with whether a link matches a contact-redirect or details path, and one shows or hides
 * the busy overlay. OnDisappearing detaches those handlers and cleans up the web view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CSharpForMarkup;
using Newtonsoft.Json;
using Xamarin.Forms;
using ICommand = System.Windows.Input.ICommand;

namespace NorvoNo
{
    //====================================================================================================
    public class DashboardCardPage : LandscapeContentPage
    {
        CancellationTokenSource cancellationTokenSource;

        private AlrivanWebView webView;
        private RefreshView pullToRefresh;
        private RefreshView pullToRefreshOops;
        private Grid rootView;
        private FullScreenActivityIndicatorView fullScreenActivityIndicator;
        private bool isLoaded;

        private string id;
        /// <summary>
        /// Nullable because a card opened from a navigation request has no dashboard ID, and then
        /// no dashId parameter is sent.
        /// </summary>
        private long? dashId;
        private string guid;
        private string drillPathFilterGuid;

        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        public DashboardCardPage(string id, long? dashId, string guid, string drillPathFilterGuid)
        {
            this.SetSafeAreas();
            this.id = id;
            this.dashId = dashId;
            this.guid = guid;
            this.drillPathFilterGuid = drillPathFilterGuid;

            cancellationTokenSource = new CancellationTokenSource();
            // note we are using warm white for this.BackgroundColor to minimize transition color change sluggishness between web pages
            this.BackgroundColor = PresentationTheme.CustomAppTheme.DashboardsBackgroundColor;

            // The web view's refresh view and the hidden error refresh view are stacked in the
            // grid's single cell; visibility decides which one shows.
            this.Content =
                new Grid
                {
                    Children =
                    {
                        new RefreshView()
                        {
                            // Both refresh views share this handler, so pulling on either one
                            // reloads the card.
                            Command = new Command(OnPullToRefresh),
                            Content =
                                new AlrivanWebView
                                {
                                    Url = "about:blank"
                                }
                                .Assign(out webView),
                        }.Assign(out pullToRefresh),
                        new RefreshView
                        {
                            Command = new Command(OnPullToRefresh),
                            Content =
                                new ScrollView
                                {
                                    Content = FormThemes.CreateOopsMessageView()
                                }.FillExpandH().FillExpandV(),
                            IsVisible = false
                        }.Assign(out pullToRefreshOops)
                    }
                }.Assign(out rootView);

            // Built apart from the grid so the overlay can be added to and removed from rootView
            // on demand.
            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();

            // Headers are set on the web view before any card URL is assigned.
            webView.SetAlrivanHeaders();
        }

        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        void OnPullToRefresh()
        {
            // LoadAndRenderContents only assigns a URL, so the refreshing state lasts only until
            // that assignment returns, not until the page has loaded.
            pullToRefresh.IsRefreshing = true;
            pullToRefreshOops.IsRefreshing = true;

            try
            {
                LoadAndRenderContents();
            }
            finally
            {
                // Runs even if building the URL throws, so neither refresh view is left spinning
                // and the overlay is hidden.
                pullToRefresh.IsRefreshing = false;
                pullToRefreshOops.IsRefreshing = false;

                HideOverlayBusyIndicator();
            }
        }

        //----------------------------------------------------------------------------------------------------------------------
        private void ShowOverlayBusyIndicator()
        {
            // Queued to the main thread because it changes the visual tree; rootView? covers a
            // null grid.
            Device.BeginInvokeOnMainThread(() =>
            {
                fullScreenActivityIndicator.IsVisible = true;
                rootView?.Children.Add(fullScreenActivityIndicator);
            });
        }



        //----------------------------------------------------------------------------------------------------------------------
        private void HideOverlayBusyIndicator()
        {
            // Queued the same way as ShowOverlayBusyIndicator, so a hide requested after a show
            // runs after it.
            Device.BeginInvokeOnMainThread(() =>
            {
                fullScreenActivityIndicator.IsVisible = false;
                rootView?.Children.Remove(fullScreenActivityIndicator);
            });
        }

        //----------------------------------------------------------------------------------------------------------------------
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Handlers are attached on each appearance and detached in OnDisappearing, so they do
            // not pile up across navigations.
            webView.ShowLinkRequest += OnShowLinkRequest;
            webView.RequestNavigation += WebView_RequestNavigation;
            webView.RequestUpdateLoading += WebView_RequestUpdateLoading;

            // The card loads only the first time; later appearances keep the page already in the
            // web view.
            if (!isLoaded)
            {
                isLoaded = true;
                // Show and hide are both queued to the main thread, so this overlay lasts only
                // until the hide runs; longer busy states come from the web view's loading events.
                ShowOverlayBusyIndicator();
                try
                {
                    LoadAndRenderContents();
                }
                finally
                {
                    // We only want the refreshing control to be visible if the user does a
                    // pull-to-refresh.
                    HideOverlayBusyIndicator();
                }
            }
        }

        //----------------------------------------------------------------------------------------------------------------------
        private void WebView_RequestUpdateLoading(bool show)
        {
            // The web view sets the overlay from its own loading state: true shows it, false hides
            // it.
            if (show)
            {
                ShowOverlayBusyIndicator();
            }
            else
            {
                HideOverlayBusyIndicator();
            }
        }

        //----------------------------------------------------------------------------------------------------------------------
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Hidden here so an overlay shown by the web view does not stay after the page has
            // gone.
            HideOverlayBusyIndicator();

            webView.ShowLinkRequest -= OnShowLinkRequest;
            webView.RequestNavigation -= WebView_RequestNavigation;
            webView.RequestUpdateLoading -= WebView_RequestUpdateLoading;
            // Called after the handlers are detached; OnAppearing attaches them again if the page
            // comes back.
            webView.Cleanup();
        }

        //----------------------------------------------------------------------------------------------------------------------
        private void WebView_RequestNavigation(string json)
        {
            // The payload is read as a flat dictionary of strings; all four keys below must be
            // present, or the request is ignored without navigating.
            var data = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (!data.TryGetValue("cardId", out string nextCardId))
            {
                return;
            }
            if (!data.TryGetValue("guid", out string nextGuid))
            {
                return;
            }
            if (!data.TryGetValue("drillPathFilterGuid", out string nextDrillPathFilterGuid))
            {
                return;
            }
            if (!data.TryGetValue("name", out string nextName))
            {
                return;
            }

            // Example: cardId "42", guid "a", drillPathFilterGuid "b", name "Sales" push a card
            // page for ID 42 titled Sales with no dashId.
            Device.BeginInvokeOnMainThread(() =>
            {
                Navigation.PushAsync(new DashboardCardPage(nextCardId, null, nextGuid, nextDrillPathFilterGuid)
                {
                    Title = nextName
                });
            });
        }

        //----------------------------------------------------------------------------------------------------------------------
        private bool OnShowLinkRequest(Uri uri)
        {
            // Requires at least two segments so the second-to-last index is valid; segments keep
            // their trailing slash, hence "redirecttocontact/".
            if (uri.Segments.Count() >= 2)
            {
                // Example: for a path /app/redirecttocontact/5 the segments are "/", "app/",
                // "redirecttocontact/" and "5", so this match returns true; any path containing
                // /details/ also returns true.
                if (string.Equals(uri.Segments[uri.Segments.Length - 2], "redirecttocontact/", StringComparison.OrdinalIgnoreCase)
                    || uri.PathAndQuery.Contains("/details/", StringComparison.OrdinalIgnoreCase)
                )
                {
                    return true;
                }
            }

            return false;
        }


        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        private void LoadAndRenderContents()
        {
            // Each load makes the web view's refresh view visible again and hides the error view.
            pullToRefresh.IsVisible = true;
            pullToRefreshOops.IsVisible = false;
            RenderContents();
        }

        //----------------------------------------------------------------------------------------------------------------------
        private void RenderContents()
        {
            var query = new List<string>();
            // Example: ID "7", guid "g1" and dashId 3 give {base}/viewcard/7?guid=g1&dashId=3;
            // values are appended as given, without escaping.
            var url = $"{Glider.API.GetBaseUrl("dashboards")}/viewcard/{id}";
            if (!string.IsNullOrEmpty(guid))
            {
                query.Add("guid=" + guid);
            }

            if (!string.IsNullOrEmpty(drillPathFilterGuid))
            {
                query.Add("drillPathFilterGuid=" + drillPathFilterGuid);
            }

            if (dashId.HasValue)
            {
                query.Add(string.Format("dashId={0}", dashId.Value));
            }

            // The query part is added only when at least one parameter exists, so a bare card ID
            // gives a URL with no "?".
            if (query.Any())
            {
                url = url + "?" + string.Join("&", query);
            }

            // Setting the URL is all that starts loading the card in the web view.
            webView.Url = url;
        }

        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        public AlrivanWebView WebView
        {
            // Exposes the page's web view to outside code; it is the same instance whose handlers
            // this page attaches and cleans up.
            get
            {
                return webView;
            }
        }

    }
}
