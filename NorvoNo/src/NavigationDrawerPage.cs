using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class NavigationDrawerPage : ContentPage,
        ICleanable
    {
        private UserSettingsViewModel userViewModel;

        /* Tracked views */
        private Grid rootGrid;

        private View crmIconView;
        private Image customAppIconView;

        private BoxView searchBarBackgroundView;

        private Label searchBarLabel;
        private Image searchBarIcon;

        private Label activeAppLabel;
        private Label activeAppToggleArrowView;

        private FullScreenActivityIndicatorView navigationMenuItemsFullScreenActivityIndicator;
        private ListView navigationMenuItemsListView;

        private FullScreenActivityIndicatorView customAppsFullScreenActivityIndicator;
        private ListView customAppsListView;
        private ContentView customAppsListViewContainer;

        private Label userLabel;

        private View appPickerView;

        private List<BoxView> separators = new List<BoxView>();
        /* End Tracked Views */

        private List<NavigationDrawerItemViewModel> navgationMenuItemViewModels;
        private List<NavigationMenuItem> navigationMenuItems;
        private List<AppMetadata> customAppMetadataList;
        private NavigationDrawerDashboardItemViewModel homeItemViewModel;

        private Image settingsImageView;
        private Image feedbackImageView;

        private CancellationTokenSource cancellationTokenSource;
        private bool loaded = false;

        public Command<MainMenuEntry> NavigateToCommand
        {
            get;
            set;
        }

        private bool isCleaningUp = false;

        enum Row
        {
            ActiveApp,
            ActiveAppSeparator,
            SearchBar,
            NavigationContentTopSeparator,
            NavigationContent,
            NavigationContentBottomSeparator,
            CurrentUser
        }

        public NavigationDrawerPage()
        {
            this.SetSafeAreas();
            NavigationPage.SetHasNavigationBar(this, false);
            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS, 24 units of top padding push the header below the status area.
                Padding = new Thickness(0, 24, 0, 0);
                this.IconImageSource = SvgImageSource.FromSvgFile(
                    "menu_black_24dp.svg",
                    new Size(24, 24),
                    false,
                    null,
                    PresentationTheme.CustomAppTheme.DrawerItemColor);
            }

            this.Title = ResourceName.Navigation_MenuTitle.ToLocalized();

            userViewModel = AlrivanServices.UserSettings;

            Content = new Grid
            {
                RowDefinitions = new Dictionary<Row, GridLength>
                {
                    { Row.ActiveApp, GridLength.Auto },
                    { Row.ActiveAppSeparator, GridLength.Auto },
                    { Row.SearchBar, GridLength.Auto },
                    { Row.NavigationContentTopSeparator, GridLength.Auto },
                    { Row.NavigationContent, GridLength.Star },
                    { Row.NavigationContentBottomSeparator, GridLength.Auto },                
                    { Row.CurrentUser, GridLength.Auto }
                }.ToRowDefinitions(),
                ColumnSpacing = 0,
                RowSpacing = 0,
            }.Children
            (
                new StackLayout
                {
                    AutomationId = AutomationIds.NavigationDrawer_AppPicker,
                    Spacing = 0
                }.Assign(out appPickerView)
                .Children
                (
                    new FlexLayout
                    {
                        Direction = FlexDirection.Row
                    }.Children
                    (
                        new Frame
                        {
                            Padding = 0,
                            Margin = 0,
                            HasShadow = false,
                            WidthRequest = 35,
                            HeightRequest = 35,
                            CornerRadius = 5,
                            Content = new Image
                            {
                                WidthRequest = 24,
                                HeightRequest = 24,
                                Source = "in.png"
                            }
                            .Center()
                            .Margin(5)
                        }
                        .CenterV()
                        .Margin(5)
                        .Assign(out crmIconView),
                        new Image
                        {
                            WidthRequest = 35,
                            HeightRequest = 35,
                            IsVisible = false
                        }
                        .CenterV()
                        .Margin(5)
                        .Assign(out customAppIconView),
                        this.CreateSeparator()
                            .Left()
                            .Height(40)
                            .Width(1)
                            .Margin(5),
                        new Label
                        {
                            VerticalTextAlignment = TextAlignment.Center,
                            FontSize = 16,
                            FontAttributes = FontAttributes.Bold
                        }
                        .CenterV()
                        .Margins(left: 10)
                        .Assign(out activeAppLabel),
                        new Label
                        {
                            Text = "▼",
                            VerticalTextAlignment = TextAlignment.Center,
                            FontSize = 10
                        }
                        .CenterV()
                        .Margin(5)
                        .Assign(out activeAppToggleArrowView)
                    )
                )
                .Row(Row.ActiveApp)
                .Padding(5),
                this.CreateSeparator()
                    .Row(Row.ActiveAppSeparator),
                this.CreateGlobalSearchBar()
                    .Row(Row.SearchBar)
                    .Tap(new Command(() => {
                        NavigateToCommand?.Execute(new MainMenuEntry(MainMenuCommand.GlobalSearch));
                    })),
                this.CreateSeparator()
                    .Row(Row.NavigationContentTopSeparator),
                new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0
                }
                .Children
                (
                    new ListView(this.GetListViewCachingStrategy())
                    {
                        BackgroundColor = Color.Transparent,
                        SeparatorVisibility = SeparatorVisibility.None,
                        ItemTemplate = new NavigationDrawerItemDataTemplate(),
                        IsPullToRefreshEnabled = true,
                        RefreshCommand = new Command(this.OnPullToRefreshNavigationMenuItems),
                        RowHeight = 50,
                        AutomationId = AutomationIds.NavigationDrawer_List
                    }
                    .Assign(out navigationMenuItemsListView)
                )
                .Row(Row.NavigationContent),
                this.CreateSeparator()
                    .Row(Row.NavigationContentBottomSeparator),
                new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Horizontal
                }
                .Children
                (
                    new ContentView
                    {
                        AutomationId = AutomationIds.NavigationDrawer_User,
                        Content =
                            new Label
                            {
                                VerticalTextAlignment = TextAlignment.Center,
                                MaxLines = 1,
                                LineBreakMode = LineBreakMode.TailTruncation
                            }
                            .Font(bold: true)
                            .LeftExpand()
                            .FillExpandV()
                            .Margins(left: 10)
                            .Assign(out userLabel)
                    }
                    .FillExpandH()
                    .Tap(new Command(() =>
                    {
                        NavigateToCommand?.Execute(new MainMenuEntry(MainMenuCommand.User));
                    })),
                    new ContentView
                    {
                        AutomationId = AutomationIds.NavigationDrawer_Settings,
                        Content = new Image().Assign(out settingsImageView).Width(24).Height(24).Margin(10)
                    }
                    .Tap(new Command(() =>
                    {
                        NavigateToCommand?.Execute(new MainMenuEntry(MainMenuCommand.Settings));
                    })),
                    new ContentView
                    {
                        AutomationId = AutomationIds.NavigationDrawer_Feedback,
                        Content = new Image().Assign(out feedbackImageView).Width(24).Height(24).Margin(10),
                    }
                    .Paddings(right: 5)
                    .Tap(new Command(() =>
                    {
                        NavigateToCommand?.Execute(new MainMenuEntry(MainMenuCommand.Feedback));
                    }))
                )
                .Row(Row.CurrentUser),
                new ContentView
                {
                    IsVisible = false,
                    Content = new ListView(ListViewCachingStrategy.RecycleElementAndDataTemplate)
                    {
                        BackgroundColor = Color.Transparent,
                        SeparatorVisibility = SeparatorVisibility.None,
                        ItemTemplate = new NavigationDrawerItemDataTemplate(),
                        IsPullToRefreshEnabled = true,
                        RefreshCommand = new Command(this.OnPullToRefreshCustomAppPicker),
                        RowHeight = 50,
                        AutomationId = AutomationIds.NavigationDrawer_AppPicker_List
                    }
                    .Assign(out customAppsListView)
                }
                .Assign(out customAppsListViewContainer)
                .Row(Row.SearchBar, 4)
            )
            .Assign(out rootGrid);

            navigationMenuItemsFullScreenActivityIndicator = new FullScreenActivityIndicatorView()
                .Row(Row.NavigationContent);

            // This uses the same four-row span as the app picker container, so the busy overlay
            // covers exactly the picker area.
            customAppsFullScreenActivityIndicator = new FullScreenActivityIndicatorView()
                .Row(Row.SearchBar, 4);

            UpdateAppToggle();
            RenderContents();
        }

        public void UpdateAppToggle()
        {
            // The tap and the arrow are kept in step with whether the user may switch apps, and
            // this runs again when account info changes.
            if (AlrivanServices.UserSettings.CanSelectApp)
            {
                appPickerView
                    .Tap(new Command(OnToggleAppPicker));

                activeAppToggleArrowView.IsVisible = true;
            }
            else
            {
                appPickerView
                    .RemoveTap();

                activeAppToggleArrowView.IsVisible = false;
            }
        }

        /// <summary>
        /// Android recycles row cells and templates, while other platforms retain one cell per
        /// item.
        /// </summary>
        private ListViewCachingStrategy GetListViewCachingStrategy()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                return ListViewCachingStrategy.RecycleElementAndDataTemplate;
            }
            else
            {
                return ListViewCachingStrategy.RetainElement;
            }
        }

        /// <summary>
        /// Clearing SelectedItem raises ItemSelected again with a null item. The null check below
        /// absorbs that second call.
        /// </summary>
        private void OnNavigationMenuItemsListViewItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Disable selection.
            navigationMenuItemsListView.SelectedItem = null;

            NavigationDrawerItemViewModel viewModel = e.SelectedItem as NavigationDrawerItemViewModel;
            if (viewModel != null)
            {
                if (viewModel is NavigationDrawerDashboardItemViewModel)
                {
                    this.NavigateToCommand?.Execute(new MainMenuEntry(MainMenuCommand.Dashboards));
                }
                else if (viewModel is NavigationDrawerErrorItemViewModel)
                {
                    // Disable selection
                }
                else if (viewModel is NavigationDrawerHackPanelItemViewModel)
                {
                    this.NavigateToCommand?.Execute(new MainMenuEntry(MainMenuCommand.HackPanel));
                }
                else
                {
                    // ObjectName is null when the row has no NavigationMenuItem, and the command
                    // receives it as-is.
                    this.NavigateToCommand?.Execute(new MainMenuEntry() { ObjectName = viewModel.NavigationMenuItem?.OBJECT_NAME });
                }
            }
        }

        private async void OnCustomAppsListViewItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Disable selection.
            customAppsListView.SelectedItem = null;

            // Clearing the selection re-enters with null, and error rows carry no AppMetadata, so
            // neither activates an app.
            NavigationDrawerItemViewModel viewModel = e.SelectedItem as NavigationDrawerItemViewModel;
            if (viewModel != null)
            {
                // activate an app
                if (viewModel.AppMetadata != null)
                {
                    await RenderActiveApp(viewModel.AppMetadata);
                }
            }
        }

        private async Task RenderActiveApp(AppMetadata appMetadata)
        {
            // This is set before rendering because RenderContents reads the active app's label,
            // icon and custom id from UserSettings.
            AlrivanServices.UserSettings.ActiveAppMetadata = appMetadata;
            try
            {
                // The old app's record types are dropped so RenderContents does not show them
                // under the new app's header.
                navigationMenuItems = null;

                AlrivanServices.DataRing.InvalidateCache();
                RenderContents();

                customAppsListViewContainer.IsVisible = false;
                this.ShowNavigationMenuItemsOverlayBusyIndicator();
                await activeAppToggleArrowView.RotateTo(0, 250);

                this.NavigateToCommand?.Execute(new MainMenuEntry(MainMenuCommand.Dashboards));

                // Sending the theme message makes this page reload and re-render the menu items
                // while it is subscribed. Here navigationMenuItems was cleared and RenderContents
                // showed only the home row, and that reload is what fills the rows back in for the
                // new app.
                MessagingCenter.Send<object>(new object(), "Messaging_ThemeChanged");
            }
            finally
            {
                HideNavigationMenuItemsOverlayBusyIndicator();
            }
        }

        private View CreateGlobalSearchBar()
        {
            Grid rootView = new Grid
            {
                HeightRequest = 44,
                AutomationId = AutomationIds.NavigationDrawer_Search,
                ColumnSpacing = 0,
                RowSpacing = 0,
            }
            .Children
            (
                new BoxView
                {
                    CornerRadius = 10
                }
                .Margin(5)
                .Fill()
                .Assign(out searchBarBackgroundView),
                new RelativeLayout()
                    .Center()
                    .AddChild(
                        new Label
                        {
                            Text = ResourceName.Search_Collapsed_Title.ToLocalized(),
                            HorizontalTextAlignment = TextAlignment.Center
                        }
                        .Center()
                        .Assign(out searchBarLabel),
                        constraintX: Constraint.RelativeToParent((p) => (p.Width - searchBarLabel.Measure(p.Width, p.Height).Request.Width) / 2),
                        constraintY: Constraint.RelativeToParent((p) => (p.Height - searchBarLabel.Measure(p.Width, p.Height).Request.Height) / 2))
                    .AddChild(
                        new ContentView
                        {
                            WidthRequest = 24,
                            HeightRequest = 24,
                            Content = new Image().Assign(out searchBarIcon)
                        }
                        .CenterV(),
                        constraintX: Constraint.RelativeToView(searchBarLabel, (p, v) => v.X - 24 - 2),
                        constraintY: Constraint.RelativeToParent((p) => (p.Height - 24) / 2))
            );

            return rootView.Paddings(left: 15, right: 15);
        }

        private void ShowNavigationMenuItemsOverlayBusyIndicator()
        {
            // After Cleanup, show and hide requests are dropped, so no overlay is added to a page
            // being torn down.
            if (!this.isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Show and hide are both posted to the main thread in call order, so a hide
                    // queued in a finally block runs after its matching show.
                    this.rootGrid?.Children.Add(this.navigationMenuItemsFullScreenActivityIndicator);
                });
            }
        }

        private void HideNavigationMenuItemsOverlayBusyIndicator()
        {
            if (!this.isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.rootGrid?.Children.Remove(this.navigationMenuItemsFullScreenActivityIndicator);
                });
            }
        }

        private void ShowCustomAppsOverlayBusyIndicator()
        {
            if (!this.isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.rootGrid?.Children.Add(this.customAppsFullScreenActivityIndicator);
                });
            }
        }

        private void HideCustomAppsOverlayBusyIndicator()
        {
            if (!this.isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.rootGrid?.Children.Remove(this.customAppsFullScreenActivityIndicator);
                });
            }
        }

        public void Cleanup()
        {
            // The flag only gates the overlays. The command is nulled so taps and selections
            // become no-ops through the null-conditional calls.
            this.isCleaningUp = true;
            this.NavigateToCommand = null;
            this.homeItemViewModel?.Cleanup();
        }

        private async void OnToggleAppPicker()
        {
            // The visibility flips first. The branch then reads the new state, so the arrow turns
            // up when opening and back when closing.
            customAppsListViewContainer.IsVisible = !customAppsListViewContainer.IsVisible;
            if (customAppsListViewContainer.IsVisible)
            {
                await activeAppToggleArrowView.RotateTo(180, 250);
                try
                {
                    this.ShowCustomAppsOverlayBusyIndicator();
                    // The app list is fetched again on every open, with no reuse of the last
                    // result.
                    await this.LoadAndRenderAppPickerContents();
                }
                finally
                {
                    HideCustomAppsOverlayBusyIndicator();
                }
            }
            else
            {
                await activeAppToggleArrowView.RotateTo(0, 250);
            }
        }

        private async void OnPullToRefreshNavigationMenuItems()
        {
            try
            {
                this.navigationMenuItemsListView.IsRefreshing = true;

                // The cache is cleared before reloading so pull-to-refresh fetches fresh menu
                // items and does not reuse cached ones.
                AlrivanServices.DataRing.InvalidateCache();
                await this.LoadAndRenderContents();
            }
            finally
            {
                this.navigationMenuItemsListView.IsRefreshing = false;
            }
        }

        private async void OnPullToRefreshCustomAppPicker()
        {
            try
            {
                this.customAppsListView.IsRefreshing = true;

                await this.LoadAndRenderAppPickerContents();
            }
            finally
            {
                this.customAppsListView.IsRefreshing = false;
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            this.cancellationTokenSource = new CancellationTokenSource();

            // Handlers and messages are attached here and detached in OnDisappearing. Each pair
            // must stay matched so appearing again does not double-subscribe.
            this.navigationMenuItemsListView.ItemSelected += this.OnNavigationMenuItemsListViewItemSelected;
            this.customAppsListView.ItemSelected += this.OnCustomAppsListViewItemSelected;

            MessagingCenter.Subscribe<object>(
                this,
                "Messaging_ThemeChanged",
                this.OnThemeChanged);

            MessagingCenter.Subscribe<Tuple<AccountInfo, AccountInfo>>(
                this,
                "Messaging_AccountInfoChanged",
                this.OnAccountInfoUpdated);

            UpdateColors();

            // The menu loads only on the first appearance. Later appearances just re-apply theme
            // colours, and reloads come from pull-to-refresh, the theme message or an app switch.
            if (!loaded)
            {
                loaded = true;
                try
                {
                    this.ShowNavigationMenuItemsOverlayBusyIndicator();
                    await this.LoadAndRenderContents();
                }
                finally
                {
                    this.HideNavigationMenuItemsOverlayBusyIndicator();
                }
            }
        }

        private void OnAccountInfoUpdated(Tuple<AccountInfo, AccountInfo> updatedTuple)
        {
            // Both the old and the new account must carry a default app. Otherwise nothing
            // happens, and even the toggle is not refreshed.
            if (updatedTuple.Item1?.SETTINGS?.DEFAULT_APP_METADATA == null ||
                updatedTuple.Item2?.SETTINGS?.DEFAULT_APP_METADATA == null)
            {
                return;
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                // update the app toggle
                this.UpdateAppToggle();

                // if we didn't change apps, nothing else to do
                if (updatedTuple.Item1.SETTINGS.DEFAULT_APP_METADATA.Equals(updatedTuple.Item2.SETTINGS.DEFAULT_APP_METADATA))
                {
                    return;
                }

                // This switches to the new default app, not to the one picked in the picker.
                await RenderActiveApp(AlrivanServices.UserSettings.DefaultAppMetadata);
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Detaching here means selections and messages are ignored while the page is
            // off-screen.
            this.navigationMenuItemsListView.ItemSelected -= this.OnNavigationMenuItemsListViewItemSelected;
            this.customAppsListView.ItemSelected -= this.OnCustomAppsListViewItemSelected;

            MessagingCenter.Unsubscribe<object>(this, "Messaging_ThemeChanged");
            MessagingCenter.Unsubscribe<Tuple<AccountInfo, AccountInfo>>(this, "Messaging_AccountInfoChanged");
        }

        private void OnThemeChanged(object obj)
        {
            // A theme change reloads the menu, and through RenderContents or the error path it
            // also recolours the views.
            Device.BeginInvokeOnMainThread(async () => await this.LoadAndRenderContents());
        }

        public async Task LoadAndRenderContents()
        {
            // This token source is only created in OnAppearing, so calling this before the page
            // has appeared throws. Task.Run with an async delegate unwraps to the inner
            // Task<bool>, so a download failure comes back as false and not as an exception.
            bool downloadSucceeded = await Task.Run(this.DownloadNavigationMenuItems, this.cancellationTokenSource.Token);
            if (downloadSucceeded)
            {
                this.RenderContents();
            }
            else
            {
                // A failed download shows a single error row. Selecting it does nothing, and
                // pull-to-refresh retries.
                this.navigationMenuItemsListView.ItemsSource = CreateErrorItemsSource();
                this.UpdateColors();
                return;
            }
        }

        private static List<NavigationDrawerItemViewModel> CreateErrorItemsSource()
        {
            return new List<NavigationDrawerItemViewModel> { new NavigationDrawerErrorItemViewModel() };
        }

        public async Task LoadAndRenderAppPickerContents()
        {
            // The metadata fetch runs synchronously inside Task.Run, so it stays off the UI
            // thread.
            bool downloadSucceeded = await Task.Run(this.DownloadCustomAppMetadataList, this.cancellationTokenSource.Token);
            if (downloadSucceeded)
            {
                this.customAppsListView.ItemsSource = this.customAppMetadataList
                    .Select(x => new NavigationDrawerListItemViewModel()
                    {
                        AutomationId = AutomationIds.NavigationDrawer_AppPicker_ListItem,
                        LabelText = x.LABEL,
                        Icon = x.ICON,
                        AppMetadata = x,
                    })
                    .ToList();
            }
            else
            {
                this.customAppsListView.ItemsSource = CreateErrorItemsSource();
            }

            this.UpdateColors();
        }

        private void RenderContents()
        {
            // The source is detached before the old home view model is cleaned up, so the list
            // never binds to a disposed row.
            this.navigationMenuItemsListView.ItemsSource = null;
            this.homeItemViewModel?.Cleanup();
            this.homeItemViewModel = new NavigationDrawerDashboardItemViewModel()
            {
                ShowRightActionButton = true,
                RightActionCommand = new Xamarin.Forms.Command(() =>
                {
                    this.NavigateToCommand?.Execute(new MainMenuEntry(MainMenuCommand.Notifications));
                }),
                AutomationId = AutomationIds.MainMenu_Dashboard
            };
            navgationMenuItemViewModels = new List<NavigationDrawerItemViewModel>() { homeItemViewModel };

            navgationMenuItemViewModels.AddRange(
                this.navigationMenuItems?.Select(x => new NavigationDrawerListItemViewModel
                {
                    ObjectName = x.OBJECT_NAME,
                    ShowRightActionButton = x.CAN_ADD_FROM_MENU_ITEM,
                    LabelText = x.LABEL ?? x.OBJECT_NAME.ToFullObjectType().ToPluralLabel(),
                    AutomationId = AutomationIds.MainMenu(x.OBJECT_NAME.ToFullObjectType().ToPluralLabel()),
                    NavigationMenuItem = x,
                    RightActionCommand = new Xamarin.Forms.Command(() =>
                    {
                        this.NavigateToCommand?.Execute(new MainMenuEntry() { ObjectName = x.OBJECT_NAME, AddNew = true });
                    }),
                })
                ?? Enumerable.Empty<NavigationDrawerItemViewModel>());
#if CoreCLR || DEBUG || DEMO
            navgationMenuItemViewModels.Add(new NavigationDrawerHackPanelItemViewModel());
#endif

            this.navigationMenuItemsListView.ItemsSource = navgationMenuItemViewModels;

            // ActiveAppMetadata must never be null. The constructor calls RenderContents, so this
            // is read before any download.
            activeAppLabel.Text = userViewModel.ActiveAppMetadata.LABEL;
            customAppIconView.Source = this.CreateImageSourceFromIconName(userViewModel.ActiveAppMetadata.ICON);
            // The built-in icon and the custom app icon are mutually exclusive, and a custom app
            // id is what picks the custom icon.
            crmIconView.IsVisible = !userViewModel.ActiveAppMetadata.CUSTOM_APP_ID.HasValue;
            customAppIconView.IsVisible = userViewModel.ActiveAppMetadata.CUSTOM_APP_ID.HasValue;
            userLabel.Text = userViewModel.UserEmail;
            UpdateColors();
        }

        private void UpdateColors()
        {
            this.crmIconView.BackgroundColor = PresentationTheme.CustomAppTheme.AccentColor;

            this.BackgroundColor = PresentationTheme.CustomAppTheme.MenuBackgroundColor;

            this.customAppsListViewContainer.BackgroundColor = PresentationTheme.CustomAppTheme.MenuBackgroundColor;

            this.activeAppLabel.TextColor = PresentationTheme.CustomAppTheme.DrawerItemColor;
            // Only separators made through CreateSeparator are recoloured, so every separator must
            // come from that method.
            this.separators.ForEach(x => x.Color = PresentationTheme.CustomAppTheme.DrawerSeparatorLineColor);
            this.userLabel.TextColor = PresentationTheme.CustomAppTheme.DrawerItemColor;
            this.activeAppToggleArrowView.TextColor = PresentationTheme.CustomAppTheme.DrawerItemColor;

            this.navigationMenuItemsFullScreenActivityIndicator.ActivityIndicatorColor = PresentationTheme.CustomAppTheme.DrawerItemColor;
            this.navigationMenuItemsFullScreenActivityIndicator.OverlayColor = PresentationTheme.CustomAppTheme.MenuBackgroundColor;

            this.customAppsFullScreenActivityIndicator.ActivityIndicatorColor = PresentationTheme.CustomAppTheme.DrawerItemColor;
            this.customAppsFullScreenActivityIndicator.OverlayColor = PresentationTheme.CustomAppTheme.MenuBackgroundColor;

            this.searchBarBackgroundView.BackgroundColor = PresentationTheme.CustomAppTheme.SearchAreaBackgroundColor;
            this.searchBarLabel.TextColor = PresentationTheme.CustomAppTheme.SearchAreaTextColor;
            // The icon is rebuilt with the current tint, because a tinted source keeps the colour
            // it was created with.
            this.searchBarIcon.Source = TintedImageSource.FromFile("search_menu.png", PresentationTheme.CustomAppTheme.SearchAreaIconsColor);

            this.settingsImageView.Source = SvgImageSource.FromSvgIcon("settings", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.DrawerItemColor);
            this.feedbackImageView.Source = SvgImageSource.FromSvgIcon("help-circle", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.DrawerItemColor);

            // ItemsSource may be null or the error list. The type test skips null and recolours
            // any row view models.
            if (this.customAppsListView.ItemsSource is IEnumerable<NavigationDrawerItemViewModel> rowsAppPicker)
            {
                foreach (var x in rowsAppPicker)
                {
                    x.IconColor = PresentationTheme.CustomAppTheme.DrawerItemColor;
                    x.TextColor = PresentationTheme.CustomAppTheme.DrawerItemColor;
                }
            }

            if (this.navigationMenuItemsListView.ItemsSource is IEnumerable<NavigationDrawerItemViewModel> rowsMenuItems)
            {
                foreach (var x in rowsMenuItems)
                {
                    x.IconColor = PresentationTheme.CustomAppTheme.DrawerItemColor;
                    x.TextColor = PresentationTheme.CustomAppTheme.DrawerItemColor;
                }
            }
        }

        private async Task<bool> DownloadNavigationMenuItems()
        {
            try
            {
                await AlrivanServices.UserSettings.RunAuthorizationAndSync(false);

                DataRingResult<List<NavigationMenuItem>> dataRingQueryResult = await AlrivanServices.DataRing.GetAll<NavigationMenuItem>(true);
                // This is assigned off the UI thread. RenderContents reads it after the await,
                // back on the caller's context, so the order is download first and then render. A
                // null Data result renders only the home item.
                this.navigationMenuItems = dataRingQueryResult?.Data;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool DownloadCustomAppMetadataList()
        {
            try
            {
                // The list is replaced before the call, so a failure leaves it empty rather than
                // holding the previous apps.
                this.customAppMetadataList = new List<AppMetadata>();

                var appMetadataList = Glider.API.GetAppMetadataList(AlrivanServices.UserSettings.ApiKey);

                // A null or empty result still counts as success and shows an empty picker.
                if (appMetadataList != null && appMetadataList.Any())
                {
                    this.customAppMetadataList.AddRange(appMetadataList);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private ImageSource CreateImageSourceFromIconName(string iconName)
        {
            // An empty or null icon name yields no image, so the custom app icon shows blank.
            if (!String.IsNullOrEmpty(iconName))
            {
                return SvgImageSource.FromSvgIcon(iconName, new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.DrawerItemColor);
            }
            else
            {
                return null;
            }
        }

        private View CreateSeparator()
        {
            var boxView = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = 0
            };
            // The separator is recorded here so UpdateColors can repaint it on theme changes.
            this.separators.Add(boxView);

            return boxView;
        }
    }
}
