/*
 * Shows the details of one audit log entry: a title, a subtitle and one item view per field group
 * read from the view model. On first appearance it loads the view model on a background thread
 * behind a full-screen busy overlay. Pull-to-refresh repeats the same load, using the refresh
 * spinner instead of the overlay. Both paths go through LoadAndRenderContents, which rebuilds the
 * stack on success or swaps in an error view on failure. Cleanup sets a flag that stops any
 * further overlay changes.
 */
using CSharpForMarkup;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using TextAlignment = Xamarin.Forms.TextAlignment;

namespace NorvoNo
{
    public class SystemAuditLogDetailsPage : ContentPage, ICleanable, IAnalyticsScreen
    {
        SystemAuditLogDetailsPageViewModel viewModel;
        private Grid rootGrid;
        private RefreshView pullToRefresh;
        private ScrollView scrollView;
        private StackLayout stackLayout;
        /// <summary>
        /// Set before the first load starts, so later appearances do not reload; RenderContents
        /// draws nothing until this is set.
        /// </summary>
        private bool loaded;
        #region IAnalyticsScreen

        /// <summary>
        /// Fixed screen name reported for analytics.
        /// </summary>
        public string AnalyticsScreenName => "SystemAuditLogDetail";

        #endregion

        //busy indicator
        private View fullScreenActivityIndicator;
        /// <summary>
        /// Once Cleanup sets this, the busy overlay is no longer added or removed.
        /// </summary>
        private bool isCleaningUp;
        public SystemAuditLogDetailsPage(SystemAuditLogDetailsPageViewModel viewModel)
        {
            this.SetSafeAreas();
            //handle data
            this.viewModel = viewModel;
            //layout
            Title = ResourceName.PageTitle_VieDetail.ToLocalized();
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            var root = new Grid();
            // The stack sits inside a scroll view, which sits inside a refresh view, so pulling
            // down triggers OnPullToRefresh.
            root.Children.Add(new RefreshView { Command = new Command(OnPullToRefresh), Content = new ScrollView { Content = new StackLayout() { Spacing = 0 }.Assign(out stackLayout) }.Assign(out scrollView) }
                    .Assign(out pullToRefresh));
            Content = root.Assign(out rootGrid);

            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
        }

        #region override

        /// <summary>
        /// Loads only on the first appearance. The finally block removes the overlay even if
        /// rendering throws.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            if (!loaded)
            {
                loaded = true;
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

        #endregion override

        #region event hanlders

        /// <summary>
        /// Keeps the spinner on for the whole reload and turns it off whether or not the reload
        /// succeeds.
        /// </summary>
        private async void OnPullToRefresh()
        {
            pullToRefresh.IsRefreshing = true;
            try
            {
                await LoadAndRenderContents();
            }
            finally
            {
                pullToRefresh.IsRefreshing = false;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Runs viewModel.Load off the UI thread and turns any exception into false instead of
        /// letting it escape.
        /// </summary>
        private async Task LoadAndRenderContents()
        {

            var loadResult = await Task.Run(() =>
            {
                try
                {
                    viewModel.Load();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            });

            if (loadResult)
            {
                // Clearing first keeps a refresh from appending a second copy of every row.
                stackLayout.Children.Clear();
                RenderContents();
                // Reassigned because an earlier failed load may have replaced the stack with the
                // error view.
                scrollView.Content = stackLayout;
            }
            else
            {
                scrollView.Content = FormThemes.CreateOopsMessageView();
            }
        }

        /// <summary>
        /// Appends the title, the subtitle and one view per entry in viewModel.Fields; the fonts
        /// and margins differ between iOS and other platforms.
        /// </summary>
        private void RenderContents()
        {
            if (!loaded)
                return;
            //title
            stackLayout.Children.Add(new Label
            {
                Text = viewModel.Title,
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                FontAttributes = Device.RuntimePlatform == Device.iOS ? FontAttributes.Bold : FontAttributes.None,
                FontSize = 16,
                Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(10, 5) : new Thickness(20, 10, 20, 0),
                HorizontalTextAlignment = TextAlignment.Center,
            });
            //subtitle
            stackLayout.Children.Add(new Label
            {
                Text = viewModel.Subtitle,
                TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                FontAttributes = Device.RuntimePlatform == Device.iOS ? FontAttributes.Bold : FontAttributes.None,
                FontSize = 12,
                HorizontalTextAlignment = TextAlignment.Center,
            });
            //content
            foreach (var fieldData in viewModel.Fields)
            {
                stackLayout.Add(GetFieldView(fieldData));
            }
        }

        /// <summary>
        /// Each field group is a list of key/value pairs shown in a fixed-height item view.
        /// </summary>
        private AuditLogItemView GetFieldView(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string,string>> fieldData)
        {
            return new AuditLogItemView()
            {
                HeightRequest = FormThemes.DetailFieldHeightAuditLog,
                Data = fieldData
            };
        }

        /// <summary>
        /// Marshals the add to the main thread, and is skipped once cleanup has begun.
        /// </summary>
        private void ShowOverlayBusyIndicator()
        {
            if (isCleaningUp)
                return;

            Device.BeginInvokeOnMainThread(() =>
            {
                rootGrid?.Children.Add(fullScreenActivityIndicator);
            });
        }

        /// <summary>
        /// Removes the overlay on the main thread, and is likewise skipped after cleanup.
        /// </summary>
        private void HideOverlayBusyIndicator()
        {
            if (isCleaningUp)
                return;

            Device.BeginInvokeOnMainThread(() => { rootGrid?.Children.Remove(fullScreenActivityIndicator); });
        }

        #endregion private methods

        #region ICleanup

        /// <summary>
        /// Flags cleanup and drops the overlay reference, so later show or hide calls return early.
        /// </summary>
        public void Cleanup()
        {
            isCleaningUp = true;
            fullScreenActivityIndicator = null;
        }

        #endregion ICleanup
    }
}
