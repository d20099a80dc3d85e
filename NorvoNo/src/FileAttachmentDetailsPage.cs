/*
 * Shows the details of one file attachment as a scrolling list of title/value rows plus a tappable
 * download link. The data comes from the view model, loaded the first time the page appears and
 * again on each pull-to-refresh. OnAppearing and OnPullToRefresh both call LoadAndRenderContents,
 * which runs viewModel.LoadObject on a background task. On success it rebuilds the rows and
 * toolbar items through RenderContents; on failure it swaps in an error view. Cleanup sets
 * isCleaningUp, which stops later show or hide calls for the busy overlay, and drops
 * ElementsLoaded subscribers.
 */
using CSharpForMarkup;
using NorvoNo.Reference;
using NorvoNo.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class FileAttachmentDetailsPage : ContentPage, ICleanable, IAnalyticsScreen
    {
        /// <summary>
        /// Raised after each successful load, once the rows are back in the scroll view; Cleanup
        /// sets it to null.
        /// </summary>
        public event Action ElementsLoaded;

        public string AnalyticsScreenName => "FileAttachmentDetails";

        private FileAttachmentViewModel viewModel;
        private Grid rootGrid;
        private RefreshView pullToRefresh;
        private ScrollView scrollView;
        private StackLayout stackLayout;
        /// <summary>
        /// The link row from the latest render; its Bounds are read when it is tapped.
        /// </summary>
        private View linkView;
        /// <summary>
        /// Set on the first OnAppearing and never cleared, so only that appearance loads;
        /// RenderContents does nothing while it is false.
        /// </summary>
        private bool loaded;
        /// <summary>
        /// Created once here and added to or removed from rootGrid around the first load.
        /// </summary>
        private View fullScreenActivityIndicator;

        public FileAttachmentDetailsPage(FileAttachmentViewModel viewModel)
        {
            this.SetSafeAreas();

            Title = ResourceName.FILE.ToLocalized();
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            this.viewModel = viewModel;

            // The Assign calls keep references so later code can fill the stack, swap the scroll
            // view's content, and overlay the root grid.
            Content = new Grid().Children(
                new RefreshView()
                    .Assign(out pullToRefresh)
                    .Command(new Command(OnPullToRefresh))
                    .Content(
                        new ScrollView()
                        .Assign(out scrollView)
                        .Content(
                            new StackLayout()
                                .Assign(out stackLayout)
                                .Spacing(0)
                        )
                    )
            ).Assign(out rootGrid);
            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
        }

        /// <summary>
        /// Appends rows in a fixed order: author, date, download link, size, category, description,
        /// linked-from. An optional row is skipped when its value is null or empty. The caller must
        /// clear stackLayout first, or rows pile up.
        /// </summary>
        private void RenderContents()
        {
            if (!loaded)
                return;

            if (!string.IsNullOrEmpty(viewModel.Author))
                stackLayout.Children.Add(new TitleValueView { Title = ResourceName.AUTHOR.ToLocalized(), Value = viewModel.Author, AutomationId = AutomationIds.FileDetails_Author });

            if (!string.IsNullOrEmpty(viewModel.Date))
                stackLayout.Children.Add(new TitleValueView { Title = ResourceName.DATE_CREATED.ToLocalized(), Value = viewModel.Date, AutomationId = AutomationIds.FileDetails_Date });

            // The link row is added every time; linkView is reassigned so OnLinkClick reads the
            // bounds of the row now on screen.
            stackLayout.Children.Add(CreateLinkView(viewModel).Assign(out linkView).Tap(new Command(OnLinkClick)));

            if (!string.IsNullOrEmpty(viewModel.FileSize))
                stackLayout.Children.Add(new TitleValueView { Title = ResourceName.SIZE.ToLocalized(), Value = viewModel.FileSize, AutomationId = AutomationIds.FileDetails_Size });

            if (!string.IsNullOrEmpty(viewModel.Category))
                stackLayout.Children.Add(new TitleValueView { Title = ResourceName.CATEGORY.ToLocalized(), Value = viewModel.Category, AutomationId = AutomationIds.FileDetails_Category });

            if (!string.IsNullOrEmpty(viewModel.Description))
                stackLayout.Children.Add(new TitleValueView { Title = ResourceName.DESCRIPTION.ToLocalized(), Value = viewModel.Description, AutomationId = AutomationIds.FileDetails_Description });

            if (!string.IsNullOrEmpty(viewModel.LinkedFrom))
                stackLayout.Children.Add(new TitleValueView { Title = ResourceName.LINKED_FROM.ToLocalized(), Value = viewModel.LinkedFrom, AutomationId = AutomationIds.FileDetails_LinkedFrom });

            // Toolbar items are cleared and added again on every successful load, so a refresh
            // of a deletable or shareable file keeps a single Delete and Share item.
            ToolbarItems.Clear();
            // Delete and Share appear only when the view model allows them, so a refresh that
            // changes those flags also changes the toolbar.
            if (viewModel.IsDeletable)
                ToolbarItems.Add(
                        new ToolbarItem()
                            .Command(new Command(OnDelete))
                            .Text(ResourceName.DELETE.ToLocalized())
                            .IconImageSource(SvgImageSource.FromSvgIcon("delete",
                                        renderSize: new Size(24, 24),
                                        tint: PresentationTheme.CustomAppTheme.ToolbarItemColor
                                    ))
                    );

            if (viewModel.IsShareable)
                ToolbarItems.Add(
                    new ToolbarItem()
                        .IconImageSource(GetShareImageSource())
                        .Command(new Command(OnShare))
                        .Text(ResourceName.SHARE.ToLocalized())
                    );
        }

        private ImageSource GetShareImageSource()
        {
            // Android gets the share-variant icon and other platforms the export-variant icon,
            // both at the same size and tint.
            if (Device.RuntimePlatform == Device.Android)
                return SvgImageSource.FromSvgIcon("share-variant",
                                    renderSize: new Size(24, 24),
                                    tint: PresentationTheme.CustomAppTheme.ToolbarItemColor
                               );

            return SvgImageSource.FromSvgIcon("export-variant",
                    renderSize: new Size(24, 24),
                    tint: PresentationTheme.CustomAppTheme.ToolbarItemColor
                );
        }

        private void OnDelete()
        {
            // Nothing is deleted until the user confirms. Delete then runs through
            // ExecuteWithRetry under a deleting message, and the page is popped and the
            // screen-changed message sent only when that returns true.
            AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.DELETE.ToLocalized(), ResourceName.SURE_DELETE.ToLocalized(), ResourceName.DELETE.ToLocalized(), ResourceName.CANCEL.ToLocalized(), async () =>
            {
                var deleted = await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.DELETING.ToLocalized(), () => viewModel.Delete());

                if (deleted)
                {
                    await Navigation.PopAsync();
                    MessagingCenter.Send(ReloadOptions.Any, "Messaging_ScreenChanged");
                }
            });
        }

        private async void OnShare()
        {
            // Sharing waits until the file has been cached. The handler is resolved at this point
            // and may be null, in which case nothing is shared.
            if (await FileAttachmentHelper.CacheFileWithProgressDialog(viewModel))
                FileAttachmentHandler?.ShareFileAttachment(viewModel);
        }

        /// <summary>
        /// Set by Cleanup and never reset, so the overlay is left as it is from then on.
        /// </summary>
        bool isCleaningUp;

        private void ShowOverlayBusyIndicator()
        {
            if (isCleaningUp)
                return;

            // Posted to the main thread. Adding the overlay after the refresh view places it on
            // top of it within the grid.
            Device.BeginInvokeOnMainThread(() => rootGrid?.Children.Add(fullScreenActivityIndicator));
        }

        private void HideOverlayBusyIndicator()
        {
            if (isCleaningUp)
                return;

            Device.BeginInvokeOnMainThread(() => rootGrid?.Children.Remove(fullScreenActivityIndicator));
        }

        /// <summary>
        /// Marks the page as cleaned up and releases every ElementsLoaded handler in one step.
        /// </summary>
        public void Cleanup()
        {
            isCleaningUp = true;
            ElementsLoaded = null;
        }

        async void OnLinkClick()
        {
            // The current bounds are stored in the view model before DisplayFileAttachment runs,
            // so that call sees the rectangle of the tapped row.
            viewModel.ElementRectangle = linkView.Bounds;

            await FileAttachmentHelper.DisplayFileAttachment(viewModel);
        }

        /// <summary>
        /// Resolved again on every access rather than cached.
        /// </summary>
        IFileAttachmentHandler FileAttachmentHandler => ServiceContainer.Resolve<IFileAttachmentHandler>(true);

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (!loaded)
            {
                // The flag is set before the await, so a second OnAppearing during the load does
                // not start another one.
                loaded = true;

                ShowOverlayBusyIndicator();
                try
                {
                    await LoadAndRenderContents();
                }
                finally
                {
                    // In finally, so the overlay is removed even when loading throws.
                    HideOverlayBusyIndicator();
                }
            }
        }

        async Task LoadAndRenderContents()
        {
            // LoadObject runs on a pool thread, and any exception it throws becomes false, so a
            // failure always leads to the error view.
            var success = await Task.Run(() =>
            {
                try
                {
                    return viewModel.LoadObject();
                }
                catch (Exception)
                {
                    return false;
                }
            });

            if (success)
            {
                // Clearing first keeps a refresh from stacking a second copy of every row.
                // RenderContents replaces its toolbar items itself.
                stackLayout.Children.Clear();

                RenderContents();

                // Restores the stack as the scroll content, because an earlier failed load may
                // have replaced it with the error view.
                scrollView.Content = stackLayout;

                ElementsLoaded?.Invoke();

                if (viewModel.AutomaticallyDownloadFile)
                {
                    // Cleared before the await, so a refresh during caching cannot start a second
                    // download and the automatic download happens at most once.
                    viewModel.AutomaticallyDownloadFile = false;

                    if (await FileAttachmentHelper.CacheFileWithProgressDialog(viewModel))
                        FileAttachmentHandler?.DownloadFileAttachment(viewModel);
                }
            }
            else
            {
                // Only the scroll content is replaced; stackLayout is kept, so a later successful
                // refresh can put it back.
                scrollView.Content = FormThemes.CreateOopsMessageView();
            }
        }

        private async void OnPullToRefresh()
        {
            // Set explicitly and reset in finally, so the refresh spinner stops even when loading
            // throws.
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

        /// <summary>
        /// Builds a two-column grid. The localized Download label spans both columns at row 1, and
        /// the file name sits at row 2, column 2 in the accent color. The whole view gets the
        /// detail padding.
        /// </summary>
        private static View CreateLinkView(FileAttachmentViewModel viewModel)
        {
            var view = new ContentView().Content(
                new Grid()
                    .ColumnSpacing(0)
                    .RowSpacing(0)
                    .ColumnDefinitions(Columns.Define(
                        (1, GridLength.Auto),
                        (2, GridLength.Auto)))
                    .RowDefinitions(Rows.Define(
                        (1, GridLength.Auto),
                        (2, GridLength.Auto)))
                    .Children(
                        new Label
                        {
                            Text = ResourceName.DOWNLOAD.ToLocalized(),
                            HorizontalOptions = LayoutOptions.Start,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        }
                        .Row(1).Col(1, 2)
                        .Font(size: 14),


                        new Label
                        {
                            Text = viewModel.FileName,
                            HorizontalOptions = LayoutOptions.Start,
                            TextColor = PresentationTheme.CustomAppTheme.AccentColor

                        }
                        .Row(2).Col(2)
                        .Font(size: 14)
                    )
                    .Assign(out Grid grid)
            )
            .PaddingsForDetailView();

            // A provider icon is placed at column 1, row 2, beside the file name, only for
            // providers other than Other, and is tinted in the same accent color as the name.
            if (viewModel.Provider != FileCloudProvider.Other)
            {
                grid.Children.Add(new Image
                {
                    Source = viewModel.Provider.ToImageSource(PresentationTheme.CustomAppTheme.AccentColor),
                    WidthRequest = 20,
                    HeightRequest = 20
                }, 1, 2);
            }

            return view;
        }
    }
}
