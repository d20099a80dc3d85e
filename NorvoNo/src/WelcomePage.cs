/*
 * Shows a welcome screen that pages through slides in a carousel, with dot indicators, previous
 * and next arrows and a login bar, and keeps a saved flag that says whether the screen should be
 * shown. The constructor picks the slides for the current app and builds a three-row grid. It then
 * syncs the indicators once and listens for carousel position changes. The arrows move the
 * carousel through Selected, and each position change recolors the dots and hides whichever arrow
 * sits at an end. Tapping the login bar runs LoginCommand, which the host supplies; Cleanup
 * detaches the handler and drops that command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using CSharpForMarkup;
using NorvoNo.Reference;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace NorvoNo
{
    public class WelcomePage : ContentPage, ICleanable
    {
        /// <summary>
        /// Settings key whose stored integer holds the flag, 1 for show and 0 for don't show.
        /// </summary>
        private const string NeedsToShowWelcomeKey = "NeedsToShowWelcomeKey";

        private CarouselView carouselView;
        private List<Ellipse> dots;
        private View leftIndicator;
                private View rightIndicator;
        /// <summary>
        /// Resolved from the service container on every access rather than cached in a field.
        /// </summary>
        private static ISettingsRepository Settings => ServiceContainer.Resolve<ISettingsRepository>(true);

        /// <summary>
        /// True only in the CRM app and only when the stored value is nonzero, so other apps never
        /// show this screen.
        /// </summary>
        public static bool NeedsToShow
        {
            get => AlrivanServices.PlatformResolver.StandardApp == StandardApp.CRM && Settings.GetAsInteger(NeedsToShowWelcomeKey) != 0;
            // In any app other than CRM the setter does nothing, so the stored value stays
            // untouched.
            set
            {
                if (AlrivanServices.PlatformResolver.StandardApp == StandardApp.CRM)
                {
                    Settings.PutAndSave(NeedsToShowWelcomeKey, value ? 1 : 0);
                }
            }
        }

        public WelcomePage()
        {
            this.SetiOSModalPresentationStyle()
                .SetSafeAreas();

            BackgroundColor = Color.White;

            // Must exist before the grid is built, because CreatePageIndicatorView adds a dot to
            // this list for each slide.
            dots = new List<Ellipse>();
            var welcomeViewModels = new List<WelcomeViewModel>();

            // Each slide gets one view model holding its image, title and subtitle; any app other
            // than CRM or Threads throws here.
            switch (AlrivanServices.PlatformResolver.StandardApp)
            {
                case StandardApp.CRM:
                    welcomeViewModels.Add(new WelcomeViewModel(ImageSource.FromFile("welcome1.jpg"), ResourceName.welcome_screen__welcome_1.ToLocalized(), ResourceName.welcome_screen__welcome_1__description.ToLocalized()));
                    welcomeViewModels.Add(new WelcomeViewModel(ImageSource.FromFile("welcome2.jpg"), ResourceName.welcome_screen__welcome_2.ToLocalized(), ResourceName.welcome_screen__welcome_2__description.ToLocalized()));
                    welcomeViewModels.Add(new WelcomeViewModel(ImageSource.FromFile("welcome3.jpg"), ResourceName.welcome_screen__welcome_3.ToLocalized(), ResourceName.welcome_screen__welcome_3__description.ToLocalized()));
                    welcomeViewModels.Add(new WelcomeViewModel(ImageSource.FromFile("welcome4.jpg"), ResourceName.welcome_screen__welcome_4.ToLocalized(), ResourceName.welcome_screen__welcome_4__description.ToLocalized()));
                    break;
                case StandardApp.Threads:
                    welcomeViewModels.Add(new WelcomeViewModel(ImageSource.FromFile("welcome2.jpg"), ResourceName.welcome_screen__welcome_1.ToLocalized(), "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Nullam."));
                    break;
                default:
                    throw new NotImplementedException();
            }

            Content = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Star },
                    { 1, GridLength.Auto },
                    { 2, GridLength.Auto },
                }.ToRowDefinitions(),
                Children =
                {
                    new CarouselView
                    {
                        // The carousel spans rows 0 and 1, so the indicator row is drawn over the
                        // bottom of the slides, and only the login bar in row 2 sits below them.
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        PeekAreaInsets = 0,
                        Loop = false,
                        ItemTemplate = new DataTemplate(CreateWelcomeView),
                        ItemsSource = welcomeViewModels
                    }
                    .Assign(out carouselView)
                    .Row(0, 2),
                    CreatePageIndicatorView(welcomeViewModels.Count)
                    .Row(1, 1),
                    new ContentView
                        {
                            Padding = 10,
                            BackgroundColor = PresentationTheme.CustomAppTheme.AccentColor,
                            Content = new Label
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                FontSize = 22,
                                Text = ResourceName.login.ToLocalized(),
                                HorizontalTextAlignment = TextAlignment.Center,
                                VerticalTextAlignment = TextAlignment.Center,
                                TextColor = Color.White,
                                AutomationId = AutomationIds.WelcomeScreen_LoginButton
                        }
                        }
                        .Tap(new Command(ExecuteLogin))
                        .Row(2, 1)
                }
            };

            // Runs after the grid exists, since it reads the arrows assigned inside
            // CreatePageIndicatorView, and it sets the first colors before any position change
            // fires.
            UpdateIndicators();

            carouselView.PositionChanged += CarouselView_PositionChanged;
        }

        /// <summary>
        /// Set by the code that shows this page; the login bar does nothing while it is null.
        /// </summary>
        public ICommand LoginCommand { get; set; }

        /// <summary>
        /// Removes the handler added in the constructor, so carousel events stop calling into this
        /// page, and drops the reference to the host's command.
        /// </summary>
        public void Cleanup()
        {
            carouselView.PositionChanged -= CarouselView_PositionChanged;
            LoginCommand = null;
        }

        /// <summary>
        /// Item template for the carousel, called once for each slide view; its labels and
        /// background image bind by property name to the WelcomeViewModel of that slide.
        /// </summary>
        private View CreateWelcomeView()
        {
            var grid = new Grid
            {
                Padding = 0,
                Margin = 0,
                ColumnSpacing = 0,
                RowSpacing = 0,
                RowDefinitions = new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Auto },
                    { 2, GridLength.Star },
                }.ToRowDefinitions(),
                Children =
                {
                    new Image
                    {
                        // The background image and the wave image below share row 2, which takes
                        // the remaining height; the wave is pinned to the top of that row and
                        // overlays the upper edge of the image.
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Aspect = Aspect.AspectFill
                    }
                    .Bind(Image.SourceProperty, nameof(WelcomeViewModel.BackgroundImage))
                    .Row(2, 1),
                    new Image
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Start,
                        HeightRequest = 40,
                        Source = SvgImageSource.FromSvgFile("wave", new Size(40, 40)),
                        Aspect = Aspect.Fill
                    }
                    .Row(2, 1),
                    new Label
                    {
                        Margin = new Thickness(20, 20, 20, 5),
                        FontSize = 22,
                        FontAttributes = FontAttributes.Bold,
                        TextColor = Color.Black
                    }
                    .Bind(Label.TextProperty, nameof(WelcomeViewModel.Title))
                    .Row(0, 1),
                    new Label
                    {
                        Margin = new Thickness(20, 0),
                        FontSize = 22,
                        TextColor = Color.Black
                    }
                    .Bind(Label.TextProperty, nameof(WelcomeViewModel.Subtitle))
                    .Row(1, 1)
                }
            };

            return grid;
        }

        /// <summary>
        /// All three children sit in the same cell: the dot row is centered, with the left arrow at
        /// the start and the right arrow at the end of that cell.
        /// </summary>
        private Grid CreatePageIndicatorView(int count)
        {
            var grid = new Grid
            {
                Children =
                {
                    new StackLayout
                    {
                        // On Android the icon font is named by its asset path plus family, and on
                        // other platforms by its family name alone.
                        HorizontalOptions = LayoutOptions.Center,
                        Orientation = StackOrientation.Horizontal
                    }
                    .Assign(out var dotsStackLayout)
                    .RowCol(0, 0, 1, 1),
                    new Button
                    {
                        Margin = new Thickness(10, 0),
                        FontFamily = Device.RuntimePlatform == "Android" ? System.IO.Path.Combine("fonts","alrivan.ttf#alrivan") : "alrivan",
                        Text = "\uF104",
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center,
                        TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                        Command = new Command(DecrementPage)
                    }
                    .Assign(out leftIndicator)
                    .RowCol(0, 0, 1, 1)
                    .Tap(new Command(DecrementPage)),
                    new Button
                    {
                        Margin = new Thickness(10, 0),
                        FontFamily = Device.RuntimePlatform == "Android" ? System.IO.Path.Combine("fonts","alrivan.ttf#alrivan") : "alrivan",
                        Text = "\uF105",
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Center,
                        TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                        Command = new Command(IncrementPage)
                    }
                    .Assign(out rightIndicator)
                    .RowCol(0, 0, 1, 1)
                    .Tap(new Command(IncrementPage))
                }
            };

            // One dot per slide, so dots.Count matches the number of slides and a dot's index
            // equals the carousel position it stands for.
            for (var i = 0; i < count; i++)
            {
                var dot = new Ellipse
                {
                    WidthRequest = 10,
                    HeightRequest = 10,
                    StrokeThickness = 0,
                    Fill = new SolidColorBrush(NotSelectedDotColor),
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(2, 10)
                };
                dotsStackLayout.Children.Add(dot);
                dots.Add(dot);
            }

            return grid;
        }

        /// <summary>
        /// The only path that refreshes the indicators after the constructor; setting Selected
        /// relies on this event too.
        /// </summary>
        private void CarouselView_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            UpdateIndicators();
        }

        private void DecrementPage(object obj)
        {
            // Stops at the first slide; Selected itself does no range check.
            if (Selected > 0)
            {
                Selected--;
            }
        }

        private void IncrementPage(object obj)
        {
            // Stops at the last slide. With 4 slides the largest position is 3.
            if (Selected < dots.Count - 1)
            {
                Selected++;
            }
        }

        /// <summary>
        /// Fills the dot at the current position with the accent color and all other dots with
        /// white. Example with 4 slides at position 0: dot 0 is accent, the left arrow is hidden
        /// and the right arrow shows; at position 3 the right arrow is hidden instead. With the
        /// single Threads slide, position 0 hides both arrows.
        /// </summary>
        private void UpdateIndicators()
        {
            var currentSelected = carouselView.Position;
            for (int i = 0; i < dots.Count; i++)
            {
                var isSelected = currentSelected == i;
                dots[i].Fill = new SolidColorBrush(isSelected ? SelectedDotColor : NotSelectedDotColor);
            }

            leftIndicator.IsVisible = currentSelected != 0;
            rightIndicator.IsVisible = currentSelected != dots.Count - 1;
        }

        private Color NotSelectedDotColor => Color.White;

        private Color SelectedDotColor => PresentationTheme.CustomAppTheme.AccentColor;

        /// <summary>
        /// Reads and writes the carousel position directly; indicators update through
        /// PositionChanged, not here.
        /// </summary>
        public int Selected
        {
            get => carouselView.Position;
            set => carouselView.Position = value;
        }

        /// <summary>
        /// The null check lets the bar be tapped safely before the host assigns a command or after
        /// Cleanup.
        /// </summary>
        private void ExecuteLogin()
        {
            LoginCommand?.Execute(null);
        }
    }
}
