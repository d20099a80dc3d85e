/*
 * Builds the screen shown after an external sign-in attempt: a logo, a message, a button for the
 * same external provider, a button for standard login, and a cancel link. AuthPageControlFactory
 * supplies the styled labels and bordered buttons, which the account-exists dialogs also use.
 * ExternalAuthErrorPage stacks these controls one per grid row and attaches tap commands. Every
 * tap first pops the top modal page of the sign-in navigation page. Except for cancel, it then
 * invokes the matching caller-supplied callback, so the page expects to be the top modal when
 * tapped.
 */
using System;
using System.Collections.Generic;
using CSharpForMarkup;
using NorvoNo.Reference;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using Image = Xamarin.Forms.Image;

namespace NorvoNo
{
    /// <summary>
    /// Stateless builders for auth screen controls: each call returns a new view. Colors come from
    /// PresentationTheme.CustomAppTheme, except the white button text and the dark red error text.
    /// </summary>
    public static class AuthPageControlFactory
    {
        /// <summary>
        /// Read at each call, so the platform branch in CreateLoginOptionView is chosen separately
        /// for every view built.
        /// </summary>
        private static bool IsIOS => Device.RuntimePlatform == Device.iOS;

        /// <summary>
        /// Builds a bordered button with an icon and a bold title but attaches no gesture, so
        /// callers add .Tap. The border is drawn differently per platform, but both paths wrap the
        /// same contentGrid.
        /// </summary>
        public static View CreateLoginOptionView(Xamarin.Forms.ImageSource imageSource, string title, bool indentIcon = true)
        {
            // With no row or column definitions, the image and label share the grid's single cell.
            // The icon sits at the left edge and the title is centered over the full width.
            // indentIcon true gives 13 units of padding on every side, while false puts the icon
            // against the border.
            var contentGrid = new Grid
            {
                Padding = indentIcon ? 13 : 0,
                Margin = 0,              
                IsClippedToBounds = true,
                Children = {
                    new Xamarin.Forms.Image()
                    {
                        Source = imageSource,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center,
                    },
                    new Label
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center,
                        Text = title,
                        FontAttributes = FontAttributes.Bold,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        FontSize = 14,
                    },
                }
            };
            
            // On iOS the border is a Frame outline with 4-unit corners and no shadow. Elsewhere it
            // is a Rectangle stroke placed behind the content.
            if (IsIOS)
            {
                var frameWrapper = new Frame
                {
                    Padding = 0,
                    Margin = 0,
                    HasShadow = false,
                    CornerRadius = 4,
                    BorderColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                    Content = contentGrid,
                };
                
                return frameWrapper;
            }
            else
            {
                // Star then Auto columns: the outline rectangle spans both columns, while
                // contentGrid is placed only in column 0.
                var backgroundGrid = new Grid
                {
                    Padding = 0,
                    Margin = 0,
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    ColumnDefinitions = new Dictionary<int, GridLength>
                    {
                        [0] = GridLength.Star,
                        [1] = GridLength.Auto
                    }.ToColumnDefinitions<int>(),
                    Children = {
                        new Xamarin.Forms.Shapes.Rectangle()
                        {
                            // Filling both axes lets the stroke follow whatever size the grid
                            // takes. The 4-unit radii match the iOS Frame corners.
                            VerticalOptions = LayoutOptions.Fill,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Stroke = new SolidColorBrush(PresentationTheme.CustomAppTheme.TextColorSecondary),
                            RadiusY = 4,
                            RadiusX = 4,
                        }.Row(0).Col(0, 2),
                    }
                };

                // Added after the rectangle, so it is drawn above the outline.
                backgroundGrid.Children.Add(contentGrid.Row(0).Col(0, 1));

                return backgroundGrid;
            }
        }

        /// <summary>
        /// Text-only variant: a 50-unit-high accent-colored bar with bold white centered text.
        /// automationId, when given, is set on the label rather than on the bar.
        /// </summary>
        public static View CreateLoginOptionView(string title, string automationId = null) =>
            new ContentView { BackgroundColor = PresentationTheme.CustomAppTheme.AccentColor, HeightRequest = 50 }
                .WithContent(new Label
                {
                    Padding = 10,
                    TextColor = Color.White,
                    Text = title,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 16,
                    FontAttributes = FontAttributes.Bold,
                    AutomationId = automationId,
                });

        /// <summary>
        /// Returns a plain label with the localized Cancel text and no gesture of its own, so each
        /// screen attaches the tap that closes it.
        /// </summary>
        public static View CreateCancelOptionView() =>
            new Label
            {
                TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                FontSize = 14,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = ResourceName.Cancel.ToLocalized(),
                Padding = new Thickness(0, 10, 0, 5),
            };

        /// <summary>
        /// Text is left unset, so the label shows nothing until a caller assigns it. The return
        /// type is Label so that assignment needs no cast.
        /// </summary>
        public static Label CreateErrorLabel(string automationId = null) => 
            new Label
            {
                TextColor = Color.DarkRed,
                FontSize = 12,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                AutomationId = automationId,
            };
        
        /// <summary>
        /// Bold 18-point centered title with a 20-unit bottom margin that separates it from the
        /// rows below.
        /// </summary>
        public static View CreateTitleView(string title) =>
            new Label
            {
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                FontSize = 18,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                Text = title,
                Margin =  new Thickness(0, 0, 0, 20),
            };
        
        
        /// <summary>
        /// Same as CreateMessageViewLarge except for font size 12 versus 14. Returning Label lets
        /// callers keep a typed reference and change Text later, as the account-exists views do
        /// through Assign.
        /// </summary>
        public static Label CreateMessageViewSmall(string message) =>
            new Label
            {
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                FontSize = 12,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = message,
            };
        
        public static Label CreateMessageViewLarge(string message) =>
            new Label
            {
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                FontSize = 14,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = message,
            };
        
    }
    /// <summary>
    /// Modal page that holds no sign-in logic itself. It reports the user's choice only through the
    /// two callbacks given to its constructor.
    /// </summary>
    public class ExternalAuthErrorPage : ContentPage
    {
        /// <summary>
        /// Member values 0 to 4 are used as grid row indices through the (int) casts, so reordering
        /// members moves the controls on screen.
        /// </summary>
        private enum Row
        {
            Logo,
            Message,
            LoginExternal,
            LoginStandard,
            Cancel,
        }

        
        /// <summary>
        /// Either callback may be null. The handlers use ?.Invoke, so a missing callback leaves
        /// only the modal pop.
        /// </summary>
        private Action loginStandardClicked;
        private Action<AuthProvider> loginExternalClicked;
        
        
        /// <summary>
        /// authProvider must be Apple, GoogleApps or Office365; any other value makes
        /// CreateExternalAuthButton throw, so construction fails. message is shown unchanged in the
        /// large message style.
        /// </summary>
        public ExternalAuthErrorPage(AuthProvider authProvider, string message, Action<AuthProvider> loginExternalClicked, Action loginStandardClicked)
        {
            this.loginExternalClicked = loginExternalClicked;
            this.loginStandardClicked = loginStandardClicked;
            
            
            // Star, Auto, Star columns put two equal flexible margins around column 1, and every
            // child spans all three columns. The grid requests a width of 400 and is centered
            // horizontally.
            var mainGrid = new Grid()
            {
                Padding = 20,
                ColumnDefinitions = new Dictionary<int, GridLength>()
                {
                    [0] = GridLength.Star,
                    [1] = GridLength.Auto,
                    [2] = GridLength.Star,
                }.ToColumnDefinitions<int>(),
                RowDefinitions = new Dictionary<Row, GridLength>()
                {
                    [Row.Logo] = GridLength.Auto,
                    [Row.Message] = GridLength.Auto,
                    [Row.LoginExternal] = GridLength.Auto,
                    [Row.LoginStandard] = GridLength.Auto,
                    [Row.Cancel] = GridLength.Auto,
                }.ToRowDefinitions(),
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 400,
            };

            mainGrid.Children.Add(new Image
            {
                    Margin = new Thickness(0, 0, 0, 20),
                    Source = Xamarin.Forms.ImageSource.FromFile("alrivan_logo_orange.png"),
                }
                .Row((int) Row.Logo)
                .Col(0, 3));
            
            mainGrid.Children.Add(AuthPageControlFactory.CreateMessageViewLarge(message).Row((int) Row.Message).Col(0, 3));

            // The provider button already carries its own tap command from
            // CreateExternalAuthButton, so nothing is attached here.
            mainGrid.Children.Add(CreateExternalAuthButton(authProvider)
                .Row((int) Row.LoginExternal)
                .Col(0, 3));

            // The standard-login button is the text-only accent bar. Tapping it closes the page
            // and then calls loginStandardClicked.
            mainGrid.Children.Add(AuthPageControlFactory.CreateLoginOptionView(ResourceName.ExternalAuth_LoginStandard.ToLocalized())
                .Row((int) Row.LoginStandard)
                .Col(0, 3)
                .Tap(new Command(OnLoginStandard)));

            mainGrid.Children.Add(AuthPageControlFactory.CreateCancelOptionView()
                .Row((int) Row.Cancel)
                .Col(0, 3)
                .Tap(new Command(OnCancel)));

            Content = mainGrid;
        }
        
        /// <summary>
        /// Maps each supported provider to an icon, a localized label and a handler. The Apple icon
        /// is built from an SVG file at 44 by 44 with the primary text color passed in, while the
        /// other two load bitmap files.
        /// </summary>
        private View CreateExternalAuthButton(AuthProvider authProvider)
        {
            switch (authProvider)
            {
                case AuthProvider.Apple:
                    return AuthPageControlFactory.CreateLoginOptionView(
                            SvgImageSource.FromSvgFile("apple_icon.svg", new Xamarin.Forms.Size(44, 44), false, null, PresentationTheme.CustomAppTheme.TextColorPrimary),
                            ResourceName.ExternalAuth_OpenAppleLogin.ToLocalized(), true)
                        .Tap(new Command(OnLoginApple));
                case AuthProvider.GoogleApps:
                    return AuthPageControlFactory.CreateLoginOptionView(
                            Xamarin.Forms.ImageSource.FromFile("google_icon.png"),
                            ResourceName.ExternalAuth_OpenGSuiteLogin.ToLocalized(), true)
                        .Tap(new Command(OnLoginGoogle));
                case AuthProvider.Office365:
                    return AuthPageControlFactory.CreateLoginOptionView(
                            Xamarin.Forms.ImageSource.FromFile("microsoft_icon.png"),
                            ResourceName.ExternalAuth_OpenOffice365Login.ToLocalized(), true)
                        .Tap(new Command(OnLoginOffice365));
            }
            // Reached for any enum value the switch does not list. Because this runs during
            // construction, no page is created for such a provider.
            throw new ArgumentOutOfRangeException(nameof(authProvider));
        }

        /// <summary>
        /// Each provider handler uses the same order: start closing the page, then report the
        /// provider. The callback therefore runs right after the pop begins.
        /// </summary>
        private void OnLoginGoogle()
        {
            OnCancel();
            loginExternalClicked?.Invoke(AuthProvider.GoogleApps);
        }

        private void OnLoginOffice365()
        {
            OnCancel();
            loginExternalClicked?.Invoke(AuthProvider.Office365);
        }

        private void OnLoginApple()
        {
            OnCancel();
            loginExternalClicked?.Invoke(AuthProvider.Apple);
        }
        
        private void OnLoginStandard()
        {
            OnCancel();
            loginStandardClicked?.Invoke();
        }

        /// <summary>
        /// Pops whatever modal page is on top of the sign-in navigation page, which is expected to
        /// be this page. The returned task is not awaited, so callers continue immediately while
        /// the pop may still be in progress.
        /// </summary>
        private void OnCancel()
        {
            AlrivanApplication.Current.SigninNavigationPage.Navigation.PopModalAsync();
        }

        
    }
}
