/*
 * Shows a detail page as a header, a tab strip and the selected tab's content, all inside a
 * pull-to-refresh scroll view. As the user scrolls, the tab strip stays pinned under the toolbar
 * and the header content fades out while the navigation title fades in. The first appearance,
 * Reload and pull-to-refresh all call LoadAndRenderContents. It runs LoadModel on a worker thread,
 * then calls the derived rendering hooks in a fixed order: header, tabs, then the selected tab's
 * content. If loading fails, an error view is shown instead. The device-event page reads one
 * calendar event from a calendar provider and renders it as a single Details tab with a detail
 * section and a description section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Reference;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    using static CSharpForMarkup.XamarinFormsMarkupExtensions;
    /// <summary>
    /// Derived pages supply the six abstract hooks. Cleanup detaches the handlers wired in the
    /// constructor and stops any later overlay changes.
    /// </summary>
    public abstract class DetailsPageBase : TransparentToolbarContentPage, ICleanable, IAnalyticsScreen, IReloadable
    {
        // On iOS, setting a title view seems to set the NavigationPage title as well.

        protected SegmentsView<DetailTabType?> SegmentsView;
        private ScrollView scrollView;
        protected DetailsHeaderView detailsHeaderView;
        private ContentView segmentContent;
        /// <summary>
        /// Distance from the page top to the toolbar's bottom edge, used by UpdateContents to
        /// decide when the tab strip starts pinning. It is written only through ToolbarBottom,
        /// which re-runs the layout.
        /// </summary>
        private double toolbarBottom;
        private RefreshView pullToRefresh;
        /// <summary>
        /// Set before the first await in OnAppearing, so a later appearance, including one while
        /// loading is still running, does not start a second load.
        /// </summary>
        private bool loaded;
        /// <summary>
        /// When true, OnAppearing does not show the overlay itself, because RenderPlaceholders
        /// already showed it.
        /// </summary>
        private bool hasPlaceholderHeader;
        private Grid rootGrid;
        private View fullScreenActivityIndicator;
        /// <summary>
        /// Once Cleanup sets this, ShowOverlayBusyIndicator and HideOverlayBusyIndicator return
        /// without touching the grid.
        /// </summary>
        private bool isCleaningUp = false;
        /// <summary>
        /// Acts as the navigation title view. Its opacity is the inverse of the header content's
        /// opacity, and its text follows Title through OnPropertyChanged.
        /// </summary>
        private Label titleLabel;

        public abstract string AnalyticsScreenName { get; protected set; }

        // this is an abstract method on purpose.
        // It forces each derived detail pages to implement this method event if its empty because not
        // all pages track events.
        protected abstract void TrackTabNavigation(DetailTabType? detailTabType);
        protected abstract void RenderSegmentContents(DetailTabType? detailTabType, ContentView contentView);
        /// <summary>
        /// Runs on a worker thread through Task.Run, so it should only load data and not touch
        /// views. Returning false makes LoadAndRenderContents show the error view.
        /// </summary>
        protected abstract bool LoadModel(DetailTabType? detailTabType);
        protected abstract void RenderDetailHeader(DetailsHeaderView detailHeaderView);
        protected abstract void RenderSegmentsView(SegmentsView<DetailTabType?> segmentsView);
        protected abstract void OnAvatarTapped(DetailsHeaderView detailHeaderView);

        /// <summary>
        /// The header and the tab strip share the first grid row, and the strip is top-aligned
        /// within it. UpdateContents later translates the strip down to the header's bottom edge.
        /// </summary>
        protected DetailsPageBase(FullObjectType fullObjectType, long objectId)
        {
            this.SetSafeAreas();

            NavigationPage.SetTitleView(this, FormThemes.CreateTitleLabel().Assign(out titleLabel));
            this.FullObjectType = fullObjectType;

            // Semi-transparent background to make it more clear where the content region is.
            this.BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            rootGrid = new Grid();

            // Children are added as content, then header, then tab strip. Later children draw on
            // top, so the strip covers the header and the header covers the content.
            rootGrid.Children.Add(pullToRefresh = new RefreshView
            {
                Command = new Command(OnPullToRefresh),
                Content = scrollView = new ScrollView
                {
                    AutomationId = AutomationIds.ScrollView,
                    Content = new Grid
                    {
                        RowSpacing = 0, // This delicate matter
                        RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<Row, GridLength> {
                              {Row.HeaderAndTabs, GridLength.Auto},
                              {Row.MainContent, GridLength.Auto}
                          }),
                        Children =
                             {
                                  (segmentContent = new ContentView{ }
                                    .Top()
                                    .Row(Row.MainContent)),
                                  (detailsHeaderView = new DetailsHeaderView(fullObjectType, objectId)
                                      .Row(Row.HeaderAndTabs)),
                                  (this.SegmentsView = (new SegmentsView<DetailTabType?>(3){AutomationId = AutomationIds.Details_Tab})
                                      .Top()
                                      .FillExpandH()
                                      .Row(Row.HeaderAndTabs))
                             }
                    }
                }
            });
            this.Content = rootGrid;
            // The indicator is only created here. It joins the grid when ShowOverlayBusyIndicator
            // runs.
            this.CreateFullScreenActivityIndicator();

            // A top margin equal to the tab strip's requested height keeps the tab content from
            // starting underneath the translated strip.
            segmentContent.Margin = new Thickness(0, SegmentsView.Measure(-1, -1, MeasureFlags.IncludeMargins).Request.Height, 0, 0);

            // Scrolling, the tab strip resizing and the header title resizing all feed
            // UpdateContents, so the pinned position stays correct when sizes change.
            scrollView.Scrolled += ScrollView_Scrolled;
            this.SegmentsView.SizeChanged += SegmentsView_SizeChanged;

            detailsHeaderView.TitleLabel.SizeChanged += TitleLabel_SizeChanged;

            detailsHeaderView.StagesView.ItemSelected += StagesView_ItemSelected;
        }

        private void TitleLabel_SizeChanged(object sender, EventArgs e)
        {
            UpdateContents(scrollView.ScrollY);
        }

        /// <summary>
        /// Does nothing by default. Derived pages override it to react to a stage being picked in
        /// the header.
        /// </summary>
        protected virtual void StagesView_ItemSelected(object item)
        {
        }

        public FullObjectType FullObjectType { get; }

        /// <summary>
        /// Clears the tabs, renders the placeholder header when one is given, and always shows the
        /// overlay. A null argument leaves the header untouched.
        /// </summary>
        public void RenderPlaceholders(DetailHeaderInfo placeholderDetailHeaderInfo)
        {
            SegmentsView.ClearContents();

            if (placeholderDetailHeaderInfo != null)
            {
                hasPlaceholderHeader = true;
                detailsHeaderView.RenderDetailHeaderInfo(placeholderDetailHeaderInfo);
            }

            ShowOverlayBusyIndicator();
        }

        /// <summary>
        /// Sets the placeholder count to the tab count before adding segments. Shadows are appended
        /// for that same count, and RenderSelected runs last so it sees every segment.
        /// </summary>
        protected void RenderTabs(List<DetailTabType> detailTabs)
        {
            SegmentsView.ClearContents();
            SegmentsView.PlaceholdersCount = detailTabs.Count;

            foreach (var detailTabType in detailTabs)
                SegmentsView.AddSegment(detailTabType, detailTabType.ToLocalized(), GetTabAutomationId(detailTabType));

            SegmentsView.AppendShadow(detailTabs.Count);
            SegmentsView.RenderSelected();
        }


        /// <summary>
        /// Tab types not listed here get a null automation id.
        /// </summary>
        private string GetTabAutomationId(DetailTabType detailTabType)
        {
            switch (detailTabType)
            {
                case DetailTabType.Details:
                    return AutomationIds.Details_Tab_Details;
                case DetailTabType.Related:
                    return AutomationIds.Details_Tab_Related;
                case DetailTabType.Activities:
                    return AutomationIds.Details_Tab_Activities;
                case DetailTabType.Milestone:
                    return AutomationIds.Details_Tab_Milestone;
                default:
                    return null;
            }
        }

        protected virtual List<DetailTabType> GetDetailTabOptions()
        {
            return FullObjectType.ToDetailTabList();
        }

        private void CreateFullScreenActivityIndicator()
        {
            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
        }

        /// <summary>
        /// Marshalled to the main thread because it can be reached from async continuations.
        /// rootGrid is null-checked inside the delegate.
        /// </summary>
        private void ShowOverlayBusyIndicator()
        {
            if (isCleaningUp)
                return;

            Device.BeginInvokeOnMainThread(() =>
            {
                fullScreenActivityIndicator.IsVisible = true;
                // Adding the indicator as the grid's last child places it above the refresh view.
                rootGrid?.Children.Add(fullScreenActivityIndicator);
            });
        }

        private void HideOverlayBusyIndicator()
        {
            if (isCleaningUp)
                return;

            // Hiding is also queued on the main thread, so it runs after any pending show from the
            // same caller.
            Device.BeginInvokeOnMainThread(() =>
            {
                fullScreenActivityIndicator.IsVisible = false;
                rootGrid?.Children.Remove(fullScreenActivityIndicator);
            });
        }

        protected View CreateOopsMessageView()
        {
            return FormThemes.CreateOopsMessageView();
        }

        /// <summary>
        /// Used as tab content while a tab's data is still loading. The spinner is centred with 20
        /// units of padding.
        /// </summary>
        protected View CreateTabDownloadingIndicator()
        {
            return new ContentView
            {
                Content = new ActivityIndicator
                {
                    AutomationId = AutomationIds.BusyIndicatorElement,
                    IsRunning = true,
                    Color = PresentationTheme.CustomAppTheme.AccentColor,
                    Scale = FormThemes.ActivityIndicatorScale
                }.Center()
            }.Padding(20);
        }

        /// <summary>
        /// Sets isCleaningUp first, so overlay requests made during or after teardown are ignored.
        /// Then it removes every handler the constructor attached.
        /// </summary>
        public virtual void Cleanup()
        {
            isCleaningUp = true;
            detailsHeaderView.TitleLabel.SizeChanged -= TitleLabel_SizeChanged;
            detailsHeaderView.StagesView.ItemSelected -= StagesView_ItemSelected;
            scrollView.Scrolled -= ScrollView_Scrolled;
            SegmentsView.SizeChanged -= SegmentsView_SizeChanged;
        }


        private void SegmentsView_SizeChanged(object sender, System.EventArgs e)
        {
            UpdateContents(scrollView.ScrollY);
        }

        private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            UpdateContents(e.ScrollY);
        }

        /// <summary>
        /// Pins the tab strip once the header scrolls past the toolbar. For example, with the
        /// header at Y 0, height 300, toolbar bottom 100 and top margin 0, the threshold is 200. At
        /// scrollY 250 the strip translates to 350 (100 on screen) and the header to 50. At scrollY
        /// 150 the header stays at 0 and the strip at 300.
        /// </summary>
        private void UpdateContents(double scrollY)
        {
            var fullHeaderSize = this.detailsHeaderView.Y + this.detailsHeaderView.Height;
            if (scrollY > fullHeaderSize - ToolbarBottom + this.AdditionalContentMargin.Top)
            {
                SegmentsView.TranslationY = scrollY + ToolbarBottom - this.AdditionalContentMargin.Top;
                this.detailsHeaderView.TranslationY = SegmentsView.TranslationY - detailsHeaderView.Height;
            }
            else
            {
                this.detailsHeaderView.TranslationY = 0;
                SegmentsView.TranslationY = fullHeaderSize;
            }

            // scrollY is clamped to between 0 and this end value. For example, with header X 0 and
            // height 300, scrollY 150 gives the header content 0.5 opacity and the title 0.5. A
            // scrollY of 300 or more hides the header content and shows the title fully.
            var endY = detailsHeaderView.X + detailsHeaderView.Height;
            if (scrollY < 0)
                scrollY = 0;
            else if (scrollY > endY)
                scrollY = endY;

            var opacity = 1 - scrollY / endY;
            this.titleLabel.Opacity = 1 - opacity;
            this.detailsHeaderView.Content.Opacity = opacity;
        }

        /// <summary>
        /// Mirrors Title into the custom title label, since the page uses its own title view.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(this.Title))
                this.titleLabel.Text = this.Title;
        }

        /// <summary>
        /// Setting this re-runs UpdateContents at the current scroll offset, so the pinned strip
        /// moves immediately.
        /// </summary>
        public double ToolbarBottom
        {
            get => this.toolbarBottom;
            set
            {
                this.toolbarBottom = value;
                this.UpdateContents(scrollView.ScrollY);
            }
        }

        /// <summary>
        /// Stored as the margin of the page's Content (the root grid). UpdateContents subtracts its
        /// top value from both the pin threshold and the strip offset.
        /// </summary>
        public Thickness AdditionalContentMargin
        {
            get => this.Content.Margin;
            set
            {
                this.Content.Margin = value;
                this.UpdateContents(scrollView.ScrollY);
            }
        }

        /// <summary>
        /// async void, so exceptions from loading are not returned to any caller. The overlay is
        /// still hidden in the finally block.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // This handler is removed in OnDisappearing, so each appearance holds exactly one
            // subscription.
            SegmentsView.SelectionChanged += OnSegmentSelectedChanged;

            if (!loaded)
            {
                loaded = true;

                // If There's no header, which is scheduled to come from the caller that references this page
                if (!hasPlaceholderHeader)
                {
                    ShowOverlayBusyIndicator();
                }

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

        /// <summary>
        /// Runs when the user picks a tab: tracks the navigation, then re-renders only the tab
        /// content.
        /// </summary>
        private void OnSegmentSelectedChanged(DetailTabType? detailTabType)
        {
            TrackTabNavigation(detailTabType);
            RenderSegmentContents(detailTabType, segmentContent);
        }

        /// <summary>
        /// Passes the selected tab, which is null when none is selected, to LoadModel on the thread
        /// pool. Rendering happens after the await. A false result replaces only the tab content
        /// with the error view.
        /// </summary>
        public async Task LoadAndRenderContents()
        {
            if (await Task.Run(() => LoadModel(SegmentsView?.SelectedSegment)))
                RenderContents();
            else
            {
                segmentContent.Content = CreateOopsMessageView();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            SegmentsView.SelectionChanged -= OnSegmentSelectedChanged;
        }

        /// <inheritdoc />
        public virtual bool ShouldReload(ReloadOptions reloadOptions)
        {
            // The base page reloads for any options.
            return true;
        }

        /// <inheritdoc />
        public virtual async Task Reload()
        {
            // The finally block hides the overlay even if loading throws.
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

        private async void OnPullToRefresh()
        {
            // The spinner is reset in the finally block, so a failed load does not leave it
            // running.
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
        /// The order matters. RenderSegmentsView may choose the selected tab, and the content
        /// render then reads that selection.
        /// </summary>
        public void RenderContents()
        {
            RenderDetailHeader(detailsHeaderView);
            RenderSegmentsView(SegmentsView);
            RenderSegmentContents(SegmentsView.SelectedSegment, segmentContent);
        }

        /// <summary>
        /// Treats the avatar as horizontally centred on the page. For example, with page width 400
        /// and avatar width 80, taps with X strictly between 160 and 240 count. They only count
        /// while the scroll offset is above the avatar's bottom edge.
        /// </summary>
        public void ForwardToolbarClick(Point point)
        {
            var avatarFrame = detailsHeaderView.AvatarView?.Bounds;

            if (avatarFrame.HasValue)
            {
                var avatarHalfWidth = avatarFrame.Value.Width / 2;
                var pageHalfWidth = this.Bounds.Width / 2;
                var minAvatarX = pageHalfWidth - avatarHalfWidth;
                var maxAvatarX = pageHalfWidth + avatarHalfWidth;

                // if avatar clicked, call related methods
                if (point.X > minAvatarX && point.X < maxAvatarX)
                {
                    if (scrollView.ScrollY < avatarFrame.Value.Bottom)
                        OnAvatarTapped(detailsHeaderView);
                }
            }
        }

        /// <summary>
        /// Renders the given tab into the shared content view without changing the tab strip's
        /// selection.
        /// </summary>
        public ContentView ForceRenderSegment(DetailTabType detailTabType)
        {
            RenderSegmentContents(detailTabType, segmentContent);
            return segmentContent;
        }

        public bool NeedsReload { get; set; }

        /// <summary>
        /// Values map to grid row indexes through DictRowHelpers.
        /// </summary>
        private enum Row
        {
            HeaderAndTabs,
            MainContent
        }
    }

    /// <summary>
    /// Passes object id 0 to the base and passes no placeholder header, so the overlay comes from
    /// RenderPlaceholders(null) and from OnAppearing.
    /// </summary>
    public class DeviceEventDetailsPage : DetailsPageBase, ICleanable
    {
        private Calendar.ICalendarProvider calendarProvider;
        private TitleValueImageView calendarNameView;
        private string deviceEventId;
        private Calendar.DeviceEvent deviceEvent;
        private FullObjectType fullObjectType;

        /// <summary>
        /// Raised with the event id when the calendar icon is tapped. Cleanup clears all
        /// subscribers.
        /// </summary>
        public event Action<string> NavigateToDeviceEventClicked;

        public override string AnalyticsScreenName { get; protected set; } = "DeviceEvent";

        public DeviceEventDetailsPage(string deviceEventId) : base(new FullObjectType(ObjectType.DeviceEvent), 0)
        {
            // The event shares the content background of the main theme
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            this.deviceEventId = deviceEventId;
            this.fullObjectType = FullObjectType;

            this.calendarProvider = ServiceContainer.Resolve<Calendar.ICalendarProvider>(true);

            // Clears the tabs and shows the overlay without rendering a header.
            RenderPlaceholders(null);
        }

        /// <summary>
        /// Unlike the base, this reload shows no overlay. It only reloads and re-renders.
        /// </summary>
        public override async Task Reload()
        {
            await LoadAndRenderContents();
        }

        /// <summary>
        /// Queries the provider again, so the result reflects the current calendar rather than the
        /// cached event.
        /// </summary>
        public bool EventExists()
        {
            // Check if the event still exist before going to render the view.
            // If the event was removed, then go back to the calendar
            return calendarProvider.GetEventDetails(deviceEventId) != null;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            NavigateToDeviceEventClicked = null;
        }

        private StackLayout CreateContentView()
        {
            return new StackLayout
            {
                Children =
                {
                    // Details
                    CreateDetailSection(),

                    // Description
                    CreateDescriptionSection()
                }
            };
        }

        private ToggleStateView CreateDetailSection()
        {
            var detailSection = new ToggleStateView
            {
                Header = ResourceName.DeviceEvent_Details_Header.ToLocalized().ToUpperInvariant(),
                Padding = 0,
                Content = new StackLayout().Assign(out var detailContent)
            };

            detailContent.Children.Add(new TitleValueView
            {
                Title = ResourceName.Title.ToLocalized(),
                Value = deviceEvent?.Title
            });

            // The location row is added only when the event has a non-empty location.
            if (!string.IsNullOrEmpty(deviceEvent?.Location))
            {
                detailContent.Children.Add(new TitleAddressView
                {
                    Title = ResourceName.Location.ToLocalized(),
                    Value = deviceEvent.Location,
                    ImageSource = TintedImageSource.FromFile(Device.RuntimePlatform == Device.Android ? "ic_location_blue" : "location.png", PresentationTheme.CustomAppTheme.TextColorSecondary),
                    UserActionProvider = fullObjectType.ToUserActionProvider()
                });
            }

            // If deviceEvent is null, the whole null-conditional chain yields null and the row's
            // value is empty.
            detailContent.Children.Add(new TitleValueView
            {
                Title = ResourceName.DeviceEvent_Starts.ToLocalized(),
                Value = deviceEvent?.StartDateLocal.ToDetailDateTimeString()
            });

            detailContent.Children.Add(new TitleValueView
            {
                Title = ResourceName.DeviceEvent_Ends.ToLocalized(),
                Value = deviceEvent?.EndDateLocal.ToDetailDateTimeString()
            });

            detailContent.Children.Add(new TitleBooleanView
            {
                Title = ResourceName.AllDay.ToLocalized(),
                IsChecked = deviceEvent?.IsAllDay ?? false
            });

            detailContent.Children.Add(new TitleValueImageView
            {
                Title = ResourceName.Calendar.ToLocalized(),
                Value = deviceEvent?.DeviceEventAccountName,
                ImageSource = TintedImageSource.FromFile(Device.RuntimePlatform == Device.Android ? "ic_calendar" : "event_link.png", PresentationTheme.CustomAppTheme.TextColorSecondary)
            }.Assign(out calendarNameView));

            // Adds a tap recognizer only when the icon has none. The command reads
            // NavigateToDeviceEventClicked at tap time, so subscribers added later still receive
            // the event id.
            if (!calendarNameView.ImageView.GestureRecognizers.Any())
            {
                calendarNameView.ImageView.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Command(() => NavigateToDeviceEventClicked?.Invoke(deviceEventId))
                });
            }

            return detailSection;
        }

        private ToggleStateView CreateDescriptionSection()
        {
            var descriptionSection = new ToggleStateView
            {
                Header = ResourceName.DeviceEvent_Description_Header.ToLocalized().ToUpperInvariant(),
                Padding = 0,
                Content = new StackLayout().Assign(out var descriptionContent)
            };

            descriptionContent.Children.Add(new TitleValueView
            {
                Title = ResourceName.Description.ToLocalized(),
                Value = deviceEvent?.Details
            });

            return descriptionSection;
        }

        protected override void TrackTabNavigation(DetailTabType? detailTabType)
        {
        }


        /// <summary>
        /// If no event is loaded, shows a spinner, fetches the event on a worker thread, and calls
        /// RenderContents again. That second call finds deviceEvent set and builds the sections. An
        /// exception or a null result shows the error view instead.
        /// </summary>
        protected override async void RenderSegmentContents(DetailTabType? detailTabType, ContentView contentView)
        {
            if (deviceEvent == null)
            {
                contentView.Content = CreateTabDownloadingIndicator();

                if (await Task.Run(() =>
                 {
                     // this super quick, no need to check if model was loaded
                     // just go to the next step an re-render
                     try
                     {
                         deviceEvent = calendarProvider.GetEventDetails(deviceEventId);
                         return deviceEvent != null;
                     }
                     catch (Exception)
                     {
                         return false;
                     }
                 }))
                    RenderContents();
                else
                    contentView.Content = CreateOopsMessageView();
            }
            else
                contentView.Content = CreateContentView();
        }

        /// <summary>
        /// Unlike the fetch in RenderSegmentContents, this has no try/catch, so a provider
        /// exception propagates out of LoadAndRenderContents.
        /// </summary>
        protected override bool LoadModel(DetailTabType? detailTabType)
        {
            deviceEvent = calendarProvider.GetEventDetails(deviceEventId);

            return deviceEvent != null;
        }

        protected override void RenderDetailHeader(DetailsHeaderView detailHeaderView)
        {
            // Setting the page Title also updates the navigation title label through
            // OnPropertyChanged.
            detailHeaderView.Title = this.Title = deviceEvent.Title;
            detailHeaderView.ObjectName = fullObjectType.ToSingularLabel();
            detailHeaderView.CanFollow = false;
            detailHeaderView.ShowContents();
        }

        /// <summary>
        /// RenderTabs works on the base SegmentsView field, which is the same object as the
        /// parameter. Details is selected only when no tab is selected yet.
        /// </summary>
        protected override void RenderSegmentsView(SegmentsView<DetailTabType?> segmentsView)
        {
            RenderTabs(GetDetailTabOptions());

            if (!segmentsView.SelectedSegment.HasValue)
                segmentsView.SelectedSegment = DetailTabType.Details;
        }

        protected override void OnAvatarTapped(DetailsHeaderView detailHeaderView)
        {
            // obviously (for now) we don't have anything in here.
        }

        /// <summary>
        /// Device events show only the Details tab, whatever the object type's default tab list is.
        /// </summary>
        protected override List<DetailTabType> GetDetailTabOptions()
        {
            return new List<DetailTabType>
            {
                DetailTabType.Details
            };
        }
    }
}
