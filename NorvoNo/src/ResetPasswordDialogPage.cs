/*
 * Shows the dialog where a user asks for a password-reset email, and switches its content among
 * the request form, a sent confirmation and two Google Apps account notices. Child views raise
 * events that the page subscribes to while it is visible and unsubscribes from when it disappears.
 * ResetPassword validates the form, runs the view-model call inside the retry wrapper, and then
 * fades to the view that matches the success flag or the status string. Errors and upgrade notices
 * close this dialog before another dialog is shown.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class ResetPasswordDialogPage : AuthDialogPageBase
    {
        private readonly ViewModels.ResetPasswordViewModel resetPasswordViewModel;
        private Action<string> loginWithGoogle;
        private AuthDialogPresenter authDialogPresenter;

        private ResetPasswordView resetPasswordView;
        private ResetPasswordSentView resetPasswordSentView;
        private GoogleAppsAccountExistsView googleAppsAccountExistsView;
        private GoogleAppsAndStandardAccountExistsView googleAppsAndStandardAccountExistsView;

        private View currentContentView;

        /// <summary>
        /// Passed to the form view and also used in ResetPassword to pick which analytics event is
        /// recorded.
        /// </summary>
        private bool linkExpired;

        public ResetPasswordDialogPage(ViewModels.ResetPasswordViewModel resetPasswordViewModel, Action<string> loginWithGoogle, bool linkExpired)
        {
            this.resetPasswordViewModel = resetPasswordViewModel;
            this.loginWithGoogle = loginWithGoogle;
            this.linkExpired = linkExpired;
            authDialogPresenter = new AuthDialogPresenter(AlrivanServices.DialogPresenter, AlrivanServices.PlatformResolver.StandardApp, Device.RuntimePlatform == Device.iOS);

            resetPasswordView = new ResetPasswordView(resetPasswordViewModel, linkExpired);
            resetPasswordSentView = new ResetPasswordSentView();
            // All four views are built once here, and their content changes later only through
            // UpdateEmail.
            googleAppsAccountExistsView = new GoogleAppsAccountExistsView(null);
            googleAppsAndStandardAccountExistsView = new GoogleAppsAndStandardAccountExistsView(null, true);

            Content = currentContentView = resetPasswordView;
            WidthRequest = DialogWidth;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Each handler added here is removed in OnDisappearing. Keeping the two lists paired
            // means repeated appearances do not attach a handler twice.
            resetPasswordView.ResetPassword += OnResetPassword;
            resetPasswordView.Dismiss += Dismiss;

            resetPasswordSentView.Ok += Dismiss;

            googleAppsAccountExistsView.Cancel += Dismiss;
            googleAppsAccountExistsView.LoginWithGoogle += OnLoginWithGoogle;

            googleAppsAndStandardAccountExistsView.Cancel += Dismiss;
            googleAppsAndStandardAccountExistsView.ResetPasswordConfirm += OnResetPasswordConfirm;
            googleAppsAndStandardAccountExistsView.LoginWithGoogle += OnLoginWithGoogle;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            resetPasswordView.ResetPassword -= OnResetPassword;
            resetPasswordView.Dismiss -= Dismiss;

            resetPasswordSentView.Ok -= Dismiss;

            googleAppsAccountExistsView.Cancel -= Dismiss;
            googleAppsAccountExistsView.LoginWithGoogle -= OnLoginWithGoogle;

            googleAppsAndStandardAccountExistsView.Cancel -= Dismiss;
            googleAppsAndStandardAccountExistsView.ResetPasswordConfirm -= OnResetPasswordConfirm;
            googleAppsAndStandardAccountExistsView.LoginWithGoogle -= OnLoginWithGoogle;
        }

        private void OnLoginWithGoogle(string email)
        {
            Dismiss();
            loginWithGoogle?.Invoke(email);
        }

        /// <summary>
        /// Raised from the notice for both account types. It repeats the request with confirmReset
        /// set to true.
        /// </summary>
        private async void OnResetPasswordConfirm()
        {
            await ResetPassword(true);
        }

        private async void OnResetPassword()
        {
            await ResetPassword(false);
        }

        private async Task ResetPassword(bool confirmReset)
        {
            // Field validation
            if (!resetPasswordViewModel.IsValid())
            {
                return;
            }

            if (!Connectivity.NetworkAccess.CheckHasNetworkAccess())
            {
                return;
            }

            try
            {
                // Avoid showing success of failure when showing retry message, so track state separately and then handle success/failure
                var success = false;

                // Success needs both a true result from the retry wrapper and a true result from
                // the last run of the view-model call. Otherwise the status string decides the
                // next view.
                if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
                {
                    success = resetPasswordViewModel.ResetPassword(confirmReset);
                }) && success)
                {
                    ShowSuccessMessage();
                    return;
                }

                // A status that matches none of the checks below leaves the current view as it is.
                var status = resetPasswordViewModel.Status;

                if (status == "google_apps_account_exists")
                {
                    ShowGooglAppsMessage();
                    return;
                }

                if (status == "google_apps_and_standard_account_exists")
                {
                    ShowGooglAppsAndStandardMessage();
                    return;
                }

                if (status == "app_upgrade_needed")
                {
                    ShowAppUpgradeNeeded();
                    return;
                }
            }
            catch (Exception)
            {
                ShowDefaultError();
            }
            finally
            {
                // For example, confirmReset true with linkExpired false records
                // ResetSendEmailConfirm. Any other combination records ResetSendEmail, and it is
                // recorded whether the request succeeded or not.
                if (!confirmReset || linkExpired)
                {
                    AlrivanServices.AppAnalytics.TrackEvent("Login", UserAction.ResetSendEmail.ToString());
                }
                else
                {
                    AlrivanServices.AppAnalytics.TrackEvent("Login", UserAction.ResetSendEmailConfirm.ToString());
                }
            }
        }

        private void ShowSuccessMessage()
        {
            // The view model's email is copied into the sent view before it fades in, so the
            // message names the right address.
            resetPasswordSentView.UpdateEmail(resetPasswordViewModel.Email);
            AnimateTransitionToView(resetPasswordSentView);
        }

        private void ShowGooglAppsMessage()
        {
            googleAppsAccountExistsView.UpdateEmail(resetPasswordViewModel.Email);
            AnimateTransitionToView(googleAppsAccountExistsView);
        }

        private void ShowGooglAppsAndStandardMessage()
        {
            googleAppsAndStandardAccountExistsView.UpdateEmail(resetPasswordViewModel.Email);
            AnimateTransitionToView(googleAppsAndStandardAccountExistsView);
        }

        private void ShowAppUpgradeNeeded()
        {
            Dismiss();
            authDialogPresenter.ShowAppUpgradeNeeded();
        }

        private void ShowDefaultError()
        {
            Dismiss();
            authDialogPresenter.ShowDefaultError();
        }

        /// <summary>
        /// async void: callers go on without waiting. It fades out the current content, swaps in
        /// the new view at zero opacity, then fades it in, with each fade taking 250 ms.
        /// </summary>
        private async void AnimateTransitionToView(View newView)
        {
            await currentContentView.FadeTo(0, 250);
            newView.Opacity = 0;

            Content = currentContentView = newView;
            await newView.FadeTo(1, 250);
        }
    }
}
