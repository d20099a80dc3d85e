/*
 * Checks, each time the attached navigation page appears, whether the user is still authorized. If
 * not, it logs out through the user settings and the application, then shows a localized error
 * dialog. A static flag skips new checks while one is still awaiting its result, so repeated
 * Appearing events start at most one check at a time.
 */
using System;
using Xamarin.Forms;

namespace NorvoNo
{
    public class AuthValidationBehavior : Behavior<NavigationPage>
    {
        /// <summary>
        /// Static, so a pending check blocks checks from every page using this behavior; it is set
        /// before the await and cleared only after any dialog is shown.
        /// </summary>
        private static bool requestPending = false;
        
        protected override void OnAttachedTo(NavigationPage bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Appearing += Bindable_Appearing;
        }

        private async void Bindable_Appearing(object sender, EventArgs e)
        {
            if (requestPending) return;

            requestPending = true;

            var response = await AuthorizationService.IsUserAuthorized(false);
            if (!response.isAuthorized)
            {
                await AlrivanServices.UserSettings.LogoutAsync();
				AlrivanApplication.Current.LogOut();

				var errorMessage = response.errorCode;
				// A trial-expired code is replaced by its localized text, and an empty or null
				// code falls back to the temporary login error; any other code is shown as it is.
				if (response.errorCode.HasTrialExpired())
				{
					errorMessage = ResourceName.TrialExpired.ToLocalized();
				}
				else if (string.IsNullOrEmpty(errorMessage))
				{
					errorMessage = ResourceName.TemporaryLoginError.ToLocalized();
				}

				AlrivanServices.DialogPresenter.Show(
					ResourceName.Error.ToLocalized(),
					errorMessage);
			}

            requestPending = false;
        }

        protected override void OnDetachingFrom(NavigationPage bindable)
        {
            bindable.Appearing -= Bindable_Appearing;
            base.OnDetachingFrom(bindable);
        }
    }
}
