/*
 * Builds the sign-in screen in code and runs each way of signing in from it. The form is a
 * centered, 400-wide grid inside a scroll view: email and password entries, an error label, a
 * login button, Google Apps and Office 365 buttons, an Apple button on iOS only, a forgot-password
 * link and the version. Password sign-in validates through the view model, runs SignIn inside
 * DialogPresenter.ExecuteWithRetry, and then either selects an instance or shows a dialog that
 * depends on the status. External sign-in checks eligibility and opens the system browser; the
 * result comes back through CompleteAuthWithResult. Both paths end in InstanceSelected, which
 * authorizes the account, saves and logs in, swaps the form for a spinner and raises
 * SigninSuccessful.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CSharpForMarkup;
using NorvoNo.Reference;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// Cleanup only sets isCleanedUp. ShowOverlayBusyIndicator and EnableMoreConnectionOptions read
    /// that flag; no views are removed and no running task is stopped.
    /// </summary>
    public class SigninPage : ContentPage, ICleanable
    {
        /// <summary>
        /// This is also the page's BindingContext. The entries bind two-way to Email, Password and
        /// ApiKey, and the error label binds one-way to ErrorMessage.
        /// </summary>
        readonly NorvoNo.ViewModels.SigninViewModel viewModel;
        /// <summary>
        /// Shows the generic, login-error, upgrade and Office 365 dialogs, so those paths share one
        /// presenter.
        /// </summary>
        readonly AuthDialogPresenter authDialogPresenter;

        /// <summary>
        /// One instance is reused: it is added to rootGrid while busy and removed afterwards.
        /// </summary>
        FullScreenActivityIndicatorView fullScreenActivityIndicator;

        /// <summary>
        /// The view fields are filled through Assign(out ...) while the grid is built, so they are
        /// usable only after CreateSignInView has run in the constructor.
        /// </summary>
        Grid rootGrid;
        /// <summary>
        /// Stays null until ShowMoreConnectionOptions runs; that method uses the null check as its
        /// run-once guard.
        /// </summary>
        Entry apiKeyInput;
        Grid signInGrid;
        ScrollView contentScrollView;
        /// <summary>
        /// Null until EnableMoreConnectionOptions creates it, which keeps the link from being added
        /// twice across repeated OnAppearing calls.
        /// </summary>
        View moreOptionsLink;
        ContentView environmentPickerView;
        Label errorView;
        View signinButton;
        View signinGoogleAppsButton;
        View signinOffice365Button;
        /// <summary>
        /// Assigned only on iOS, so it stays null on other platforms; the constructor therefore
        /// attaches its tap handler with ?.
        /// </summary>
        View signinAppleButton;
        View forgotPassword;

        /// <summary>
        /// Set by Cleanup and never cleared. Once it is true, the busy overlay and the more-options
        /// link are no longer added.
        /// </summary>
        bool isCleanedUp;

        /// <summary>
        /// Created together with the API key entry in ShowMoreConnectionOptions, so Reset must
        /// check it for null.
        /// </summary>
        NorvoNo.Presentation.EnvironmentPickerController environmentPicker;

        /// <summary>
        /// Raised at the end of InstanceSelected, after the login has been saved and applied.
        /// </summary>
        public event Action SigninSuccessful;

        bool IsIOS => Device.RuntimePlatform == Device.iOS;

        /// <summary>
        /// Builds the whole view tree before wiring the tap handlers, because those handlers are
        /// attached to fields that the build step assigns.
        /// </summary>
        public SigninPage(NorvoNo.ViewModels.SigninViewModel signinViewModel)
        {
            BindingContext = viewModel = signinViewModel;
            // The presenter receives the same iOS check that IsIOS evaluates, so its dialogs
            // follow the platform.
            authDialogPresenter = new AuthDialogPresenter(AlrivanServices.DialogPresenter, AlrivanServices.PlatformResolver.StandardApp, Device.RuntimePlatform == Device.iOS);

            this.SetSafeAreas();
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            NavigationPage.SetHasNavigationBar(this, false);

            var grid = new Grid();

            // The scroll view's Content is later swapped between signInGrid and a spinner by
            // HideLoginView and ShowLoginView, so both references are kept.
            grid.Children.Add(new ScrollView {Content = CreateSignInView().Assign(out signInGrid)}.Assign(out contentScrollView));
            grid.HorizontalOptions = LayoutOptions.Center;
            // A fixed width request of 400, centered, keeps the form narrow on wide screens
            // instead of stretching to fill them.
            grid.WidthRequest = 400;

            Content = grid.Assign(out rootGrid);

            // The Apple button goes into the Row.Apple slot, spanning all three columns. On other
            // platforms that Auto-height row has no child and takes no height apart from row
            // spacing.
            if (IsIOS)
            {
                signInGrid.Children.Add(AuthPageControlFactory.CreateLoginOptionView(
                                            SvgImageSource.FromSvgFile("apple_icon.svg", new Size(44,44), tint: PresentationTheme.CustomAppTheme.TextColorPrimary),
                                            ResourceName.Login_AppleLoginButtonTitle.ToLocalized())
                                        .Assign(out signinAppleButton)
                                        .Row(Row.Apple)
                                        .Col(0, 3));
            }

            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();

            // OnSigninGoogleApps is wrapped in a lambda because its optional email parameter does
            // not match the Action that Command expects; it is called here with a null email.
            signinButton.Tap(new Command(OnSignin));
            signinGoogleAppsButton.Tap(new Command(() => OnSigninGoogleApps()));
            signinOffice365Button.Tap(new Command(OnSigninOffice365));
            signinAppleButton?.Tap(new Command(OnSigninApple));
            forgotPassword.Tap(new Command(OnForgotPassword));
        }

        /// <summary>
        /// Marks the page as cleaned up; this is checked again only when the overlay or the
        /// more-options link is about to be added.
        /// </summary>
        public void Cleanup()
        {
            isCleanedUp = true;
        }

        /// <summary>
        /// Also handed to ExternalAuthErrorPage as its retry-with-password callback, so this flow
        /// can start from that page as well as from the button.
        /// </summary>
        async void OnSignin()
        {
            // Clears any earlier message so a new attempt does not show stale text.
            errorView.Text = null;

            // Validate returns null when the view model is valid; otherwise it returns a one-item
            // list carrying ErrorMessage.
            var validationErrors = Validate();

            if (validationErrors != null)
            {
                // Shows viewModel.ErrorMessage directly rather than reading it from the list; both
                // hold the same text.
                errorView.Text = viewModel.ErrorMessage;
                return;
            }

            // If there is no network, the method returns here without calling sign-in and without
            // tracking analytics.
            if (!Connectivity.NetworkAccess.CheckHasNetworkAccess())
            {
                return;
            }

            // ExecuteWithRetry reports only whether the action completed, so the sign-in result is
            // captured in this local through the closure.
            var signedIn = false;
            
            // success comes from the retry wrapper; signedIn holds what SignIn returned inside the
            // action.
            var success = await DialogPresenter.ExecuteWithRetry(null, () =>
            {
                signedIn = viewModel.SignIn();
            });

            if (success)
            {
                // When the call completed and SignIn returned true, the returned UserInfos decide
                // whether an instance picker appears or the only instance is used.
                if (signedIn)
                {
                    SelectInstance(viewModel.UserInfos);
                }
                else
                {
                    // Status strings are matched exactly. Any other value, including null, falls
                    // to default and shows ErrorMessage in the inline label.
                    switch (viewModel.Status)
                    {
                        case "google_apps_account_exists":
                            ShowGoogleAppsDialog(viewModel.Email);
                            break;
                        case "google_apps_and_standard_account_exists":
                            ShowGoogleAppsAndStandardDialog(viewModel.Email);
                            break;
                        case "app_upgrade_needed":
                            ShowAppUpgradeNeeded();
                            break;
                        default:
                            ShowLastErrorMessage();
                            break;
                    }
                }
            }
            else
            {
                // When the wrapped call did not complete, the generic error dialog is shown
                // instead of the inline label.
                ShowDefaultError();
            }

            // Tracked only when validation and the network check pass; both early returns skip it.
            AlrivanServices.AppAnalytics.TrackEvent("Login", UserAction.TapSignIn.ToString());
        }

        /// <summary>
        /// The optional email pre-fills the provider login. The dialogs and the reset pages pass
        /// this method as a callback along with an address.
        /// </summary>
        void OnSigninGoogleApps(string email = null)
        {
            LoginExternal(NorvoNo.Reference.AuthProvider.GoogleApps, email);
        }

        void OnSigninOffice365()
        {
            LoginExternal(NorvoNo.Reference.AuthProvider.Office365, null);
        }

        void OnSigninApple()
        {
            LoginExternal(NorvoNo.Reference.AuthProvider.Apple, null);
        }

        void OnForgotPassword()
        {
            ShowAuthDialog(AuthMode.ResetPassword, viewModel.Email);
        }

        /// <summary>
        /// Network is checked before anything is shown; when offline, nothing else happens.
        /// </summary>
        void LoginExternal(NorvoNo.Reference.AuthProvider authProvider, string email)
        {
            if (!Connectivity.NetworkAccess.CheckHasNetworkAccess())
            {
                return;
            }

            // The load is posted to the main thread, so callers such as dialog and error-page
            // callbacks can invoke it from any context.
            Device.BeginInvokeOnMainThread(async () => { await LoadLoginExternalView(authProvider, email); });
        }

        /// <summary>
        /// Shows the overlay, refuses when the app is not eligible, and otherwise opens the
        /// provider's login URL in the browser. The overlay is hidden on every exit.
        /// </summary>
        async Task LoadLoginExternalView(NorvoNo.Reference.AuthProvider authProvider, string email)
        {
            ShowOverlayBusyIndicator();

            var needsToUpgrade = false;

            try
            {
                // The eligibility query runs off the UI thread. Any exception is swallowed and
                // leaves needsToUpgrade false, so login continues when the check cannot be made.
                var eligibility = await Task.Run(() => viewModel.GetAuthEligibility());
                needsToUpgrade = !eligibility.IsEligible;
            }
            catch
            {
            }

            // Only an answer that explicitly says not eligible blocks login. This branch hides the
            // overlay itself because it returns before the try/finally below.
            if (needsToUpgrade)
            {
                HideOverlayBusyIndicator();
                ShowAppUpgradeNeeded();
                return;
            }

            // Office 365 and Apple pass a null email, so only the Google Apps path can carry an
            // address into the URL.
            var url = OperatingEnvironment.GetLoginExternalUrl(authProvider, email);

            try
            {
                await OpenBrowser(url);
                // Any provider other than Office365, Apple included, is tracked under the Google
                // Apps action.
                AlrivanServices.AppAnalytics.TrackEvent("Login", authProvider == NorvoNo.Reference.AuthProvider.Office365 ? UserAction.TapO365Login.ToString() : UserAction.TapGoogleAppsLogin.ToString());
            }
            catch (Exception e)
            {
                // On failure the error is reported as a warning, an event is recorded with
                // IsException set to true, and the pod-specific URL setting is cleared.
                AlrivanServices.CrashReporter.ReportWarning(e);
                AlrivanServices.AppCenter.TrackEvent(authProvider == NorvoNo.Reference.AuthProvider.Office365 ? AppCenterEvents.Office365NonLogin : AppCenterEvents.GSuiteNonLogin, "IsException", "true");
                AlrivanServices.UserSettings.ClearPodSpecificUrl();
            }
            finally
            {
                // Runs after both a successful browser launch and a failed one.
                HideOverlayBusyIndicator();
            }
        }

        /// <summary>
        /// SystemPreferred asks Xamarin.Essentials for the platform's in-app browser where one
        /// exists. The toolbar and controls use the theme's accent and primary text colors.
        /// </summary>
        async Task OpenBrowser(string url)
        {
            await Browser.OpenAsync(url, new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = PresentationTheme.CustomAppTheme.AccentColor,
                PreferredControlColor = PresentationTheme.CustomAppTheme.TextColorPrimary
            });
        }

        /// <summary>
        /// Three columns, star/auto/star, let the "or" label sit centered between two separator
        /// lines in columns 0 and 2. Every other child spans all three with Col(0, 3).
        /// </summary>
        Grid CreateSignInView()
        {
            // Rows are keyed by the Row enum and all use Auto height. ApiKey, Apple and
            // Environment have no child here and get filled later or never.
            Grid signInView = new Grid
            {
                Padding = 20,

                ColumnDefinitions = new Dictionary<int, GridLength>
                {
                    {0, GridLength.Star},
                    {1, GridLength.Auto},
                    {2, GridLength.Star}
                }.ToColumnDefinitions(),

                RowDefinitions = new Dictionary<Row, GridLength>
                {
                    {Row.Logo, GridLength.Auto},
                    {Row.Email, GridLength.Auto},
                    {Row.Password, GridLength.Auto},
                    {Row.ApiKey, GridLength.Auto},
                    {Row.Error, GridLength.Auto},
                    {Row.Login, GridLength.Auto},
                    {Row.Or, GridLength.Auto},
                    {Row.OrDescription, GridLength.Auto},
                    {Row.GSuite, GridLength.Auto},
                    {Row.Office365, GridLength.Auto},
                    {Row.Apple, GridLength.Auto},
                    {Row.Environment, GridLength.Auto},
                    {Row.ForgotPassword, GridLength.Auto},
                    {Row.Version, GridLength.Auto},
                }.ToRowDefinitions(),

                Children =
                {
                    new Image {
                            // Android loads a different logo file from the other platforms.
                            Margin = new Thickness(0, 0, 0, 20),
                            Source = ImageSource.FromFile(Device.RuntimePlatform == Device.Android ? "alrivan_logo.png" : "alrivan_logo_orange.png"),
                        }.Row(Row.Logo)
                         .Col(0, 3),
                    new Entry
                        {
                            Keyboard = Keyboard.Plain,
                            Placeholder = ResourceName.Startup_Email.ToLocalized(),
                            Margin = new Thickness(0, 5, 0, 0),
                            AutomationId = AutomationIds.Signin_Email
                        }.Row(Row.Email)
                         .Col(0, 3)
                         .Bind(Entry.TextProperty, nameof(NorvoNo.ViewModels.SigninViewModel.Email), BindingMode.TwoWay),
                    new StackLayout
                        {
                            Padding = 0,
                            Margin = 0,
                            Spacing = 0,
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                new Entry
                                {
                                    // FillAndExpand lets the entry take the width left beside the
                                    // 36-wide toggle button. That button's BindingContext is the
                                    // entry itself, so its image follows IsPassword: eye-off while
                                    // the text is hidden, eye while it is shown. Tapping the
                                    // button flips IsPassword.
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Keyboard = Keyboard.Plain,
                                    IsPassword = true,
                                    Placeholder = ResourceName.Startup_Password.ToLocalized(),
                                    Margin = new Thickness(0, 5, 0, 0),
                                    AutomationId = AutomationIds.Signin_Password
                                }.Assign(out Entry passwordEntry)
                                 .Bind(Entry.TextProperty, nameof(NorvoNo.ViewModels.SigninViewModel.Password), BindingMode.TwoWay),
                                 new ImageButton
                                 {
                                     BindingContext = passwordEntry,
                                     WidthRequest = 36,
                                     HeightRequest = 36,
                                     Padding = 6,
                                     HorizontalOptions = LayoutOptions.End,
                                     VerticalOptions = LayoutOptions.Center,
                                     Command = new Command(() => passwordEntry.IsPassword = !passwordEntry.IsPassword)
                                 }.Bind<ImageButton, bool, ImageSource>(ImageButton.SourceProperty, nameof(passwordEntry.IsPassword), x => x ? SvgImageSource.FromSvgIcon("eye-off", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.TextColorSecondary) : SvgImageSource.FromSvgIcon("eye", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.TextColorSecondary))
                            },
                        }.Row(Row.Password)
                         .Col(0, 3),
                    AuthPageControlFactory.CreateErrorLabel(AutomationIds.Signin_ErrorText)
                        .Bind(Label.TextProperty, nameof(NorvoNo.ViewModels.SigninViewModel.ErrorMessage), BindingMode.OneWay)
                        .Assign(out errorView)
                        .Row(Row.Error)
                        .Col(0, 3),
                    AuthPageControlFactory.CreateLoginOptionView(ResourceName.SyncSettings_LoginButtonTitle.ToLocalized(), AutomationIds.Signin_LoginButton)
                                          .Assign(out signinButton)
                                          .Row(Row.Login)
                                          .Col(0, 3),
                    new BoxView()
                        {
                            Margin = new Thickness(20,10,0,10), 
                            HeightRequest = FormThemes.SeparatorHeight,
                            VerticalOptions = LayoutOptions.Center,
                            Color = PresentationTheme.CustomAppTheme.TextColorSecondary
                        }.Row(Row.Or)
                         .Col(0),
                    new Label
                        {
                            Text = ResourceName.Login_Or.ToLocalized(),
                            TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                            Padding = 15,
                            FontSize = 14,
                        }.Row(Row.Or)
                         .Col(1),
                    new BoxView()
                        {
                            Margin = new Thickness(0,10,20,10), 
                            HeightRequest = FormThemes.SeparatorHeight,
                            VerticalOptions = LayoutOptions.Center,
                            Color = PresentationTheme.CustomAppTheme.TextColorSecondary

                        }.Row(Row.Or)
                         .Col(2),
                    new Label
                        {
                            Text = GetOrDescription().ToLocalized(),
                            HorizontalTextAlignment = TextAlignment.Center,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                            FontSize = 12,
                        }.Row(Row.OrDescription)
                         .Col(0, 3),
                    AuthPageControlFactory.CreateLoginOptionView(ImageSource.FromFile("google_icon.png"), ResourceName.Login_GoogleAppsLoginButtonTitle.ToLocalized(), true)
                                          .Assign(out signinGoogleAppsButton)
                                          .Row(Row.GSuite)
                                          .Col(0, 3),
                    AuthPageControlFactory.CreateLoginOptionView(ImageSource.FromFile("microsoft_icon.png"), ResourceName.Login_Office365LoginButtonTitle.ToLocalized(), true)
                                          .Assign(out signinOffice365Button)
                                          .Row(Row.Office365)
                                          .Col(0, 3),
                    new ContentView
                        {
                            Content = new Label
                            {
                                Text = ResourceName.SyncSettings_ForgotPasswordButtonTitle.ToLocalized(),
                                TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                                HorizontalOptions = LayoutOptions.Center,
                                FontSize = 14
                            }
                         }.Assign(out forgotPassword)
                          .Margin(10)
                          .Row(Row.ForgotPassword)
                          .Col(0, 3),
                    new Label
                        {
                            Text = AlrivanServices.PlatformResolver.VersionInfo.ToPrettyVersionFull(true),
                            FontSize = 12,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                            HorizontalOptions = LayoutOptions.Center
                        }.Margin(10)
                         .Row(Row.Version)
                         .Col(0, 3)
                }
            };

            // The returned grid is also kept as signInGrid by the caller, so the Apple button and
            // later additions go into this same grid.
            return signInView;
        }

        /// <summary>
        /// iOS uses a separate description resource; iOS is also the only platform that adds the
        /// Apple button.
        /// </summary>
        ResourceName GetOrDescription()
        {
            if (IsIOS)
            {
                return ResourceName.Login_OrDescriptionIos;
            }
            else
            {
                return ResourceName.Login_OrDescription;
            }
        }

        NorvoNo.ViewModels.UserSettingsViewModel UserSettingsViewModel => AlrivanServices.UserSettings;

        /// <summary>
        /// Clearing the view-model fields also empties the bound entries through their two-way
        /// bindings. The picker is reset only if the more-options panel was opened.
        /// </summary>
        public void Reset()
        {
            viewModel.Email = String.Empty;
            viewModel.Password = String.Empty;
            viewModel.ApiKey = String.Empty;

            if (environmentPicker != null)
            {
                environmentPicker.Reset();
            }
        }

        IDialogPresenter DialogPresenter => AlrivanServices.DialogPresenter;

        /// <summary>
        /// Adds the more-options link only for private installs, only before Cleanup, and only
        /// once. It is reached from DetectMoreConnectionOptions on the main thread.
        /// </summary>
        void EnableMoreConnectionOptions()
        {
            if (!AlrivanServices.PlatformResolver.WasInstalledPrivately)
            {
                return;
            }

            // moreOptionsLink being non-null means the link is already in the grid; repeated
            // OnAppearing probes stop here.
            if (isCleanedUp || moreOptionsLink != null)
            {
                return;
            }

            moreOptionsLink = new ContentView
            {
                AutomationId = AutomationIds.Signin_MoreOptions,
                Content = new Label
                {
                    Text = "More Options >>",
                    TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                    HorizontalOptions = LayoutOptions.Center,
                    Padding = 10
                }
            }.Tap(new Command(ShowMoreConnectionOptions));

            // The link sits in Row.Environment. When it is tapped, it is hidden and the
            // environment picker label takes the same row.
            signInGrid.Children.Add(moreOptionsLink
                                    .Row(Row.Environment)
                                    .Col(0, 3));
        }

        /// <summary>
        /// Shows the API key entry and the environment picker. The non-null apiKeyInput guard keeps
        /// a second tap from adding them again.
        /// </summary>
        void ShowMoreConnectionOptions()
        {
            if (apiKeyInput != null)
            {
                return;
            }

            // Hidden rather than removed, so moreOptionsLink stays non-null and
            // EnableMoreConnectionOptions does not add it again.
            moreOptionsLink.IsVisible = false;

            UserSettingsViewModel.SwitchEnvironment(StandardEnvironmentSettings.Production);

            signInGrid.Children.Add(
                    new Entry
                    {
                        AutomationId = AutomationIds.Signin_ApiKey,
                        Keyboard = Keyboard.Plain,
                        Placeholder = "API Key",
                        Margin = new Thickness(0, 5, 0, 0)
                    }.Bind(Entry.TextProperty, nameof(NorvoNo.ViewModels.SigninViewModel.ApiKey), BindingMode.TwoWay)
                     .Row(Row.ApiKey)
                     .Col(0, 3)
                     .Assign(out apiKeyInput));

            // Must exist before the picker view is built, because the view's tap command and
            // UpdateEnvironmentPickerText both read it.
            environmentPicker = new NorvoNo.Presentation.EnvironmentPickerController();

            environmentPickerView = new ContentView
                {
                    Content = new Label
                    {
                        TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                        HorizontalOptions = LayoutOptions.Center,
                        Padding = 10
                    }
                }.Row(Row.Environment)
                .Col(0, 3)
                .Tap(new Command(() => environmentPicker.PickEnvironment(UpdateEnvironmentPickerText)));

            // The label is filled once before it is shown. The same method is passed to
            // PickEnvironment so the text refreshes after a choice.
            UpdateEnvironmentPickerText();

            signInGrid.Children.Add(environmentPickerView);
        }

        /// <summary>
        /// The cast to Label holds because environmentPickerView is always built with a Label as
        /// its Content.
        /// </summary>
        void UpdateEnvironmentPickerText()
        {
            var text = new FormattedString();
            text.Spans.Add(new Span
            {
                Text = "Environment Picker: ",
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
            });
            text.Spans.Add(new Span
            {
                Text = environmentPicker.EnvironmentName,
                TextColor = PresentationTheme.CustomAppTheme.AccentColor
            });
            ((Label)environmentPickerView.Content).FormattedText = text;
        }

        /// <summary>
        /// Runs on every OnAppearing as a fire-and-forget probe. Only a 401 reply that carries a
        /// WWW-Authenticate header turns the more-options link on; any exception, such as having no
        /// network, is swallowed and leaves it off.
        /// </summary>
        async void DetectMoreConnectionOptions()
        {
            var httpClient = new HttpClient();
            // The probe sends a fixed Authorization header and reads only the response's status
            // and headers, never its body.
            httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Authorization", "Digest unauthorized");

            var url = "https://login.dev01.example/mobile/auth/eligibility";

            var showMoreConnectionOptions = false;

            if (!showMoreConnectionOptions)
            {
                try
                {
                    var response = await httpClient.GetAsync(url);

                    if (IsExpectedDigestUnauthorizedResponse(response))
                    {
                        showMoreConnectionOptions = true;
                    }
                }
                catch (Exception)
                {
                }
            }

            if (showMoreConnectionOptions)
            {
                // Adding views goes through the main thread, where EnableMoreConnectionOptions
                // then applies its own guards.
                Device.BeginInvokeOnMainThread(EnableMoreConnectionOptions);
            }
        }

        /// <summary>
        /// All three conditions must hold. For example, a 401 without WWW-Authenticate returns
        /// false, and so does a 200 reply.
        /// </summary>
        bool IsExpectedDigestUnauthorizedResponse(HttpResponseMessage response)
        {
            return response != null
                && response.StatusCode == System.Net.HttpStatusCode.Unauthorized
                && HasHeader(response, "WWW-Authenticate");
        }

        bool HasHeader(HttpResponseMessage response, string headerKey)
        {
            // Looks only in the response headers, not the content headers; WWW-Authenticate is a
            // response header in HttpClient.
            return response.Headers.TryGetValues(headerKey, out _);
        }

        public void ShowLastErrorMessage()
        {
            errorView.Text = viewModel.ErrorMessage;
        }

        /// <summary>
        /// Part of the page's public surface. null means valid; otherwise the single error carries
        /// the view model's ErrorMessage.
        /// </summary>
        public IList<NorvoNo.Validation.ValidationError> Validate()
        {
            if (viewModel.IsValid())
            {
                return null;
            }
            else
            {
                return new List<NorvoNo.Validation.ValidationError>() { new NorvoNo.Validation.ValidationError() { Message = viewModel.ErrorMessage } };
            }

        }

        /// <summary>
        /// Called when the external browser flow returns. On iOS the in-app browser is closed
        /// first. The login is saved from the query string only on success, and local data is then
        /// validated on a background thread in every case.
        /// </summary>
        public async Task CompleteAuthWithResult(bool success, string queryString)
        {
            if (IsIOS)
            {
                await ServiceContainer.Resolve<IPlatformBrowserService>(true).CloseBrowser();
            }

            var didLoginFromQueryString = false;
            
            if (success)
            {
                didLoginFromQueryString = AlrivanServices.UserSettings.TrySaveLoginFromQueryString(queryString);
            }

            var (validated, userInfo) = await Task.Run(() => AlrivanServices.UserSettings.ValidateLocalData());

            // Both must hold. For example, if success is true and saving works but validation
            // fails, the error page opens with an error parsed from a null query string.
            if (validated && didLoginFromQueryString)
            {
                InstanceSelected(userInfo);
            }
            else
            {
                // On a failed callback the query string is parsed for the error and the provider.
                // On success it passes null, so the message does not come from the callback.
                var errorMessage = AlrivanServices.UserSettings.ParseExternalAuthErrorFromQueryString(success ? null : queryString, out var authProvider);

                await ShowExternalAuthErrorView(authProvider, errorMessage);
            }
        }

        /// <summary>
        /// Opens the reset confirmation modally on the sign-in navigation page. It passes
        /// OnSigninGoogleApps and SelectInstance so that page can continue into the same sign-in
        /// paths.
        /// </summary>
        public async Task PasswordReset(Guid resetIdentifier)
        {
            await AlrivanApplication.Current.SigninNavigationPage.Navigation.PushModalAsync(new ResetPasswordConfirmPage(new NorvoNo.ViewModels.ResetPasswordConfirmViewModel { ResetIdentifier = resetIdentifier }, OnSigninGoogleApps, SelectInstance));
        }

        /// <summary>
        /// The probe is started without awaiting, so the page appears immediately and the link is
        /// added later if it qualifies.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            DetectMoreConnectionOptions();
        }

        async Task ShowExternalAuthErrorView(NorvoNo.Reference.AuthProvider authProvider, string errorMessage)
        {
            // The error page can retry an external provider with no email through LoginExternal,
            // or fall back to password sign-in through OnSignin.
            await AlrivanApplication.Current.SigninNavigationPage.Navigation.PushModalAsync(new ExternalAuthErrorPage(authProvider, errorMessage, provider => LoginExternal(provider, null), OnSignin));
        }

        /// <summary>
        /// This wrapper and those below forward to authDialogPresenter, keeping dialog wording out
        /// of this page.
        /// </summary>
        void ShowDefaultError()
        {
            authDialogPresenter.ShowDefaultError();
        }

        void ShowLoginError(string message)
        {
            authDialogPresenter.ShowLoginError(message);
        }

        void ShowOffice365LoginRequired()
        {
            authDialogPresenter.ShowOffice365LoginRequired();
        }

        protected void ShowAppUpgradeNeeded()
        {
            authDialogPresenter.ShowAppUpgradeNeeded();
        }

        protected void ShowGoogleAppsDialog(string email)
        {
            ShowAuthDialog(AuthMode.GoogleAppsAccount, email);
        }

        protected void ShowGoogleAppsAndStandardDialog(string email)
        {
            ShowAuthDialog(AuthMode.GoogleAppsAndStandardAccount, email);
        }

        /// <summary>
        /// Only the three listed modes show a dialog; any other AuthMode value does nothing. Each
        /// dialog gets OnSigninGoogleApps so it can start Google Apps login with an email.
        /// </summary>
        async void ShowAuthDialog(AuthMode authMode, string email)
        {
            switch (authMode)
            {
                case AuthMode.GoogleAppsAccount:
                    await DialogPresenter.ShowFormsPageDialogAsync(new GoogleAppsAccountExistsDialogPage(email, OnSigninGoogleApps));
                    break;
                case AuthMode.GoogleAppsAndStandardAccount:
                    await DialogPresenter.ShowFormsPageDialogAsync(new GoogleAppsAndStandardAccountExistsDialogPage(email, OnSigninGoogleApps));
                    break;
                case AuthMode.ResetPassword:
                    await DialogPresenter.ShowFormsPageDialogAsync(new ResetPasswordDialogPage(new NorvoNo.ViewModels.ResetPasswordViewModel {Email = email}, OnSigninGoogleApps, false));
                    break;
            }
        }

        /// <summary>
        /// More than one entry opens a picker; exactly one is used directly. First() throws on an
        /// empty list, so callers must pass at least one entry.
        /// </summary>
        void SelectInstance(List<NorvoNo.BL.AuthUserInfo> userInfos)
        {
            if (userInfos.Count > 1)
            {
                ShowInstancePicker(userInfos);
            }
            else
            {
                var userInfo = userInfos.First();
                InstanceSelected(userInfo);
            }
        }

        async void ShowInstancePicker(List<NorvoNo.BL.AuthUserInfo> userInfos)
        {
            await DialogPresenter.ShowFormsPageDialogAsync(
                new SelectorPage<NorvoNo.BL.AuthUserInfo>(
                    ResourceName.Login_SelectInstance.ToLocalized(),
                    async choice =>
                    {
                        // The dialog is dismissed before selection, so error dialogs raised by
                        // InstanceSelected are not stacked over the picker.
                        await DialogPresenter.DismissFormsPageDialogAsync();
                        InstanceSelected(choice);
                    })
                {
                    ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
                    ItemsSource = userInfos
                }
            );
        }

        /// <summary>
        /// Nothing changes when authorization fails, and the form stays visible. new Guid throws if
        /// ApiKey is not in a GUID format.
        /// </summary>
        async void InstanceSelected(NorvoNo.BL.AuthUserInfo userInfo)
        {
            if (await ShouldSelectInstance(userInfo))
            {
                // The form is swapped for a spinner before save and login, so the spinner shows
                // while they run.
                HideLoginView();

                // The same key, user and instance are first saved and then used to log in; Login
                // comes after SaveLogin.
                UserSettingsViewModel.SaveLogin(new Guid(userInfo.ApiKey), userInfo.UserId, userInfo.InstanceId);
                UserSettingsViewModel.Login(new Guid(userInfo.ApiKey), userInfo.UserId, userInfo.InstanceId);

                AlrivanServices.UserAnalytics.PostAction(UserAction.SignIn);
                SigninSuccessful?.Invoke();
            }
        }

        /// <summary>
        /// signInGrid is not discarded here, so ShowLoginView can put the same form, with its
        /// entered values, back.
        /// </summary>
        void HideLoginView()
        {
            contentScrollView.Content = new ContentView
            {
                BackgroundColor = Color.Transparent,
                Content = new ActivityIndicator
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Color = PresentationTheme.CustomAppTheme.AccentColor,
                    IsRunning = true,
                    Scale = FormThemes.ActivityIndicatorScale
                }
            };
        }

        public void ShowLoginView()
        {
            contentScrollView.Content = signInGrid;
        }

        /// <summary>
        /// An Office 365-only account is refused at once. Otherwise authorization runs inside
        /// ExecuteWithRetry, blocking on .Result within the action, where Item1 is the authorized
        /// flag and Item2 an error code. Each outcome is registered as a login success or failure.
        /// </summary>
        async Task<bool> ShouldSelectInstance(NorvoNo.BL.AuthUserInfo userInfo)
        {
            if (userInfo.Status == "require_office365_login")
            {
                ShowOffice365LoginRequired();
                await NorvoNo.ViewModels.SigninViewModel.RegisterLoginFailedAsync(userInfo);
                return false;
            }

            string accountErrorCode = null;
            var authorized = false;

            var success = await DialogPresenter.ExecuteWithRetry(null, () =>
            {
                var isUserAuthorizedResult = AuthorizationService.IsUserAuthorized(userInfo.UserId, new Guid(userInfo.ApiKey), false, false).Result;
                accountErrorCode = isUserAuthorizedResult.Item2;
                authorized = isUserAuthorizedResult.Item1;
            });

            if (success && authorized)
            {
                await NorvoNo.ViewModels.SigninViewModel.RegisterLoginSuccessfulAsync(userInfo);
                return true;
            }
            else
            {
                // A non-empty account error code is shown as a login error; when there is none, or
                // the call failed, the generic dialog is shown.
                if (!string.IsNullOrEmpty(accountErrorCode))
                {
                    ShowLoginError(accountErrorCode);
                }
                else
                {
                    ShowDefaultError();
                }

                await NorvoNo.ViewModels.SigninViewModel.RegisterLoginFailedAsync(userInfo);
                return false;
            }
        }

        /// <summary>
        /// Skipped after Cleanup. Adding and removing are both posted to the main thread, so a hide
        /// requested right after a show runs after it.
        /// </summary>
        void ShowOverlayBusyIndicator()
        {
            if (!isCleanedUp)
            {
                Device.BeginInvokeOnMainThread(() => rootGrid?.Children.Add(fullScreenActivityIndicator));
            }
        }

        void HideOverlayBusyIndicator()
        {
            // Posted even after Cleanup; removing a child that is not in the grid does nothing.
            Device.BeginInvokeOnMainThread(() => rootGrid?.Children.Remove(fullScreenActivityIndicator));
        }

        /// <summary>
        /// Row names the grid rows. Its members are listed in the same order as the row dictionary
        /// in CreateSignInView, and the Row(...) extension places each child with them.
        /// </summary>
        enum Row
        {
            Logo,
            Email,
            Password,
            ApiKey,
            Error,
            Login,
            Or,
            OrDescription,
            GSuite,
            Office365,
            Apple,
            Environment,
            ForgotPassword,
            Version
        }
    }
}
