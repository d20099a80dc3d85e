/*
 * Drives the screen reached from a password-reset link: it collects the new password, submits it
 * through the view model and then shows the outcome. The constructor builds three views up front
 * (the password form, a success view and an invalid-account view) and shows the form first. On its
 * first appearance the page calls ResetPassword in check mode, which only tests whether the link
 * is still usable. The status string left on the view model then picks the next step: swap to
 * another view with a fade, close the modal, or show a dialog through the AuthDialogPresenter.
 */
using CSharpForMarkup;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class ResetPasswordConfirmPage : ContentPage
    {
        /// <summary>
        /// Each value's position is the grid row index once cast to int, so reordering the values
        /// reorders the rows on screen.
        /// </summary>
        private enum RowConfirm
        {
            Logo,
            Title,
            Password,
            PasswordConfirm,
            Error,
            Reset,
            Cancel
        }

        /// <summary>
        /// Row indices for the success view, used the same way as RowConfirm.
        /// </summary>
        private enum RowConfirmSent
        {
            Logo,
            Title,
            Continue
        }

        /// <summary>
        /// Row indices for the invalid-account view, used the same way as RowConfirm.
        /// </summary>
        private enum RowInvalidAccount
        {
            Logo,
            Title,
            Message,
            Ok
        }
        
        private readonly ViewModels.ResetPasswordConfirmViewModel resetPasswordConfirmViewModel;
        private Action<string> loginGoogleApps;
        private Action<List<BL.AuthUserInfo>> selectInstance;
        private AuthDialogPresenter authDialogPresenter;
        /// <summary>
        /// OnAppearing can run more than once for the same page, so this flag keeps the link check
        /// to the first appearance only.
        /// </summary>
        private bool isInitialLoad = true;
        /// <summary>
        /// Set through Assign while the form view is built in the constructor; ResetPassword writes
        /// to it directly and so depends on that having happened.
        /// </summary>
        private Label errorLabel;

        /// <summary>
        /// Holds the view currently set as Content, so AnimateTransitionToView knows which view to
        /// fade out.
        /// </summary>
        private View currentContentView;
        private View resetPasswordConfirmView;
        private View resetPasswordConfirmSentView;
        private View resetPasswordInvalidAccountView;

        public ResetPasswordConfirmPage(ViewModels.ResetPasswordConfirmViewModel resetPasswordConfirmViewModel, Action<string> loginGoogleApps, Action<List<BL.AuthUserInfo>> selectInstance)
        {
            // With the view model as BindingContext, the Bind calls that name its properties
            // (Password, PasswordConfirm, ErrorMessage) resolve against it.
            BindingContext = this.resetPasswordConfirmViewModel = resetPasswordConfirmViewModel;
            this.loginGoogleApps = loginGoogleApps;
            this.selectInstance = selectInstance;
            authDialogPresenter = new AuthDialogPresenter(AlrivanServices.DialogPresenter, AlrivanServices.PlatformResolver.StandardApp, Device.RuntimePlatform == Device.iOS);

            this.SetSafeAreas();

            // All three views are built once here, so later transitions only swap Content and
            // never rebuild a view.
            Content = currentContentView = resetPasswordConfirmView = CreateResetPasswordConfirmView();
            resetPasswordConfirmSentView = CreateResetPasswordConfirmSentView();
            resetPasswordInvalidAccountView = CreateResetPasswordInvalidAccountView();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (isInitialLoad)
            {
                isInitialLoad = false;

                // The check runs with checkExpired true, so a usable link leaves the form in place
                // with no message and no analytics event.
                await CheckLinkExpired();
            }
        }

        public async Task ResetPassword(bool checkExpired)
        {
            // Clears any message from an earlier attempt before this one starts.
            errorLabel.Text = null;

            // Without network access the method returns before the view model is called, so
            // nothing is submitted and no analytics event is recorded.
            if (!Connectivity.NetworkAccess.CheckHasNetworkAccess())
            {
                return;
            }

            try
            {
                // Avoid showing success of failure when showing retry message, so track state separately and then handle success/failure
                var success = false;

                // The flow moves to success only when ExecuteWithRetry returns true and the last
                // run of the lambda set success to true. For example, if the wrapper completes but
                // the view model returns false, control falls through to the status checks below.
                if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
                {
                    success = resetPasswordConfirmViewModel.ResetPassword(checkExpired);
                }) && success)
                {
                    // In check mode a usable link needs no feedback, so the user stays on the
                    // form.
                    if (checkExpired)
                    {
                        // When called to check reset link, don't show success.
                        return;
                    }

                    ShowSuccessMessage();
                    return;
                }

                // A status that matches none of the known values below falls through to the inline
                // error label and does not open a dialog.
                var status = resetPasswordConfirmViewModel.Status;
                if (status == "invalid_credentials")
                {
                    ShowInvalidAccount();
                    return;
                }
                if (status == "reset_link_expired")
                {
                    // Data is passed on as the email address for the link-expired dialog.
                    ShowLinkExpired(resetPasswordConfirmViewModel.Data);
                    return;
                }
                if (status == "app_upgrade_needed")
                {
                    ShowAppUpgradeNeeded();
                    return;
                }

                // This shows the view model's message directly under the password fields.
                errorLabel.Text = resetPasswordConfirmViewModel.ErrorMessage;
            }
            catch
            {
                // Any exception, including one raised by the view model inside the retry wrapper,
                // ends in the generic error dialog.
                ShowDefaultError();
            }
            finally
            {
                // Only submissions the user started are recorded. The check made on first
                // appearance is skipped.
                if (!checkExpired)
                {
                    AlrivanServices.AppAnalytics.TrackEvent("Login", UserAction.ResetSubmitSuccess.ToString());
                }
            }
        }

        private void ShowSuccessMessage()
        {
            AnimateTransitionToView(resetPasswordConfirmSentView);
        }

        private void ShowDefaultError()
        {
            authDialogPresenter.ShowDefaultError();
        }

        private void ShowAppUpgradeNeeded()
        {
            authDialogPresenter.ShowAppUpgradeNeeded();
        }

        /// <summary>
        /// The modal is popped first, so the expired-link dialog appears over the page underneath
        /// it, together with the Google login callback it may use.
        /// </summary>
        private async void ShowLinkExpired(string email)
        {
            OnCancel();

            await authDialogPresenter.ShowResetPasswordLinkExpired(email, loginGoogleApps);
        }

        private void ShowInvalidAccount()
        {
            AnimateTransitionToView(resetPasswordInvalidAccountView);
        }

        private async void OnReset()
        {
            await ResetPassword(false);
        }

        private void OnCancel()
        {
            // Closes this page by popping the top modal of the sign-in navigation page. The
            // returned task is not awaited, so code after a call to this runs straight away.
            AlrivanApplication.Current.SigninNavigationPage.Navigation.PopModalAsync();
        }

        /// <summary>
        /// The page is closed first. The user infos the view model holds are then passed on so an
        /// instance can be chosen, and the invoke is skipped if no callback was given.
        /// </summary>
        private void OnContinueToAlrivan()
        {
            OnCancel();
            selectInstance?.Invoke(resetPasswordConfirmViewModel.UserInfos);
        }

        private async Task CheckLinkExpired()
        {
            await ResetPassword(true);
        }

        private View CreateResetPasswordConfirmView()
        {
            // The three columns are Star, Auto, Star, and each child starts at column 0 with
            // Col(0, 3). HorizontalOptions Center together with WidthRequest 400 keeps the form
            // narrow and centred on wide screens.
            return new Grid()
            {
                // Just enough padding so that Android can show the cancel and reset buttons.
                Padding = 20,
                ColumnDefinitions = new Dictionary<int, GridLength>()
                {
                    {0, GridLength.Star},
                    {1, GridLength.Auto},
                    {2, GridLength.Star},
                }.ToColumnDefinitions(),
                RowDefinitions = new Dictionary<RowConfirm, GridLength>()
                {
                    {RowConfirm.Logo, GridLength.Auto},
                    {RowConfirm.Title, GridLength.Auto},
                    {RowConfirm.Password, GridLength.Auto},
                    {RowConfirm.PasswordConfirm, GridLength.Auto},
                    {RowConfirm.Error, GridLength.Auto },
                    {RowConfirm.Reset, GridLength.Auto },
                }.ToRowDefinitions(),
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 400,
                Children =
                {
                    new Image()
                    {
                        Margin = new Thickness(0, 0, 0, 20),
                        Source = ImageSource.FromFile("alrivan_logo_orange.png")
                    }
                    .Row((int)RowConfirm.Logo)
                    .Col(0, 3),
                    AuthPageControlFactory.CreateTitleView(ResourceName.UI_AccountMgr_ResetPassword_PasssordAndConfirm_Label.ToLocalized())
                        .Row((int)RowConfirm.Title)
                        .Col(0, 3),
                    new Entry()
                    {
                        Keyboard = Keyboard.Plain,
                        IsPassword = true,
                        Placeholder = ResourceName.UI_Common_Password_Text.ToLocalized(),
                        Margin = new Thickness(0, 5, 0, 0)
                    }
                    .Bind(Entry.TextProperty, nameof(resetPasswordConfirmViewModel.Password), BindingMode.TwoWay)
                    .Row((int)RowConfirm.Password).Col(0, 3),
                    new Entry()
                    {
                        Keyboard = Keyboard.Plain,
                        IsPassword = true,
                        Placeholder = ResourceName.UI_Login_Confirm_Label.ToLocalized(),
                        Margin = new Thickness(0, 5, 0, 0)
                    }
                    .Bind(Entry.TextProperty, nameof(resetPasswordConfirmViewModel.PasswordConfirm), BindingMode.TwoWay)
                    .Row((int)RowConfirm.PasswordConfirm).Col(0, 3),
                    AuthPageControlFactory.CreateErrorLabel()
                        .Bind(Label.TextProperty, nameof(resetPasswordConfirmViewModel.ErrorMessage), BindingMode.OneWay)
                        .Assign(out errorLabel)
                        .Row((int)RowConfirm.Error).Col(0, 3),
                    AuthPageControlFactory.CreateLoginOptionView(ResourceName.UI_Login_Reset_Button.ToLocalized(), null)
                        .Row((int)RowConfirm.Reset)
                        .Col(0, 3)
                        .Tap(new Command(OnReset)),
                    AuthPageControlFactory.CreateCancelOptionView()
                        .Row((int)RowConfirm.Cancel)
                        .Col(0, 3)
                        .Tap(new Command(OnCancel)),
                }
            };
        }

        private View CreateResetPasswordConfirmSentView()
        {
            return new Grid()
            {
                // Just enough padding so that Android can show the continue buttons.
                Padding = 20,
                ColumnDefinitions = new Dictionary<int, GridLength>()
                {
                    {0, GridLength.Star},
                    {1, GridLength.Auto},
                    {2, GridLength.Star},
                }.ToColumnDefinitions(),
                RowDefinitions = new Dictionary<RowConfirmSent, GridLength>()
                {
                    {RowConfirmSent.Logo, GridLength.Auto},
                    {RowConfirmSent.Title, GridLength.Auto},
                    {RowConfirmSent.Continue, GridLength.Auto},
                }.ToRowDefinitions(),
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 400,
                Children =
                {
                    new Image()
                    {
                        Margin = new Thickness(0, 0, 0, 20),
                        Source = ImageSource.FromFile("alrivan_logo_orange.png")
                    }
                    .Row((int)RowConfirmSent.Logo)
                    .Col(0, 3),
                    AuthPageControlFactory.CreateTitleView(ResourceName.UI_Login_ResetPasswordSuccess_Message.ToLocalized())
                        .Row((int)RowConfirmSent.Title)
                        .Col(0, 3),
                    AuthPageControlFactory.CreateLoginOptionView(ResourceName.UI_Login_Continue_Button.ToLocalized(), null)
                        .Row((int)RowConfirmSent.Continue)
                        .Col(0, 3)
                        .Tap(new Command(OnContinueToAlrivan)),
                }
            };
        }

        private View CreateResetPasswordInvalidAccountView()
        {
            return new Grid()
            {
                // Just enough padding so that Android can show the continue buttons.
                Padding = 20,
                ColumnDefinitions = new Dictionary<int, GridLength>()
                {
                    {0, GridLength.Star},
                    {1, GridLength.Auto},
                    {2, GridLength.Star},
                }.ToColumnDefinitions(),
                RowDefinitions = new Dictionary<RowInvalidAccount, GridLength>()
                {
                    {RowInvalidAccount.Logo, GridLength.Auto},
                    {RowInvalidAccount.Title, GridLength.Auto},
                    {RowInvalidAccount.Message, GridLength.Auto},
                    {RowInvalidAccount.Ok, GridLength.Auto},
                }.ToRowDefinitions(),
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 400,
                Children =
                {
                    new Image()
                    {
                        Margin = new Thickness(0, 0, 0, 20),
                        Source = ImageSource.FromFile("alrivan_logo_orange.png")
                    }
                    .Row((int)RowInvalidAccount.Logo)
                    .Col(0, 3),
                    AuthPageControlFactory.CreateTitleView(ResourceName.UI_AccountMgr_ResetPassword_FailTitle_Text.ToLocalized())
                        .Row((int)RowInvalidAccount.Title)
                        .Col(0, 3),
                    AuthPageControlFactory.CreateMessageViewSmall(ResourceName.UI_Common_Failed_Try_Again_Text.ToLocalized())
                        .Row((int)RowInvalidAccount.Message)
                        .Col(0, 3),
                    AuthPageControlFactory.CreateLoginOptionView(ResourceName.UI_Login_Ok_Button.ToLocalized(), null)
                        .Row((int)RowInvalidAccount.Ok)
                        .Col(0, 3)
                        .Tap(new Command(OnCancel)),
                }
            };
        }

        /// <summary>
        /// async void: callers go on without waiting, and the fade-out and fade-in each take 250
        /// ms.
        /// </summary>
        private async void AnimateTransitionToView(View newView)
        {
            await currentContentView.FadeTo(0, 250);
            // The new view is set to transparent before it becomes Content, so it does not flash
            // at full opacity before the fade-in starts.
            newView.Opacity = 0;

            Content = currentContentView = newView;
            await newView.FadeTo(1, 250);
        }
    }
}
