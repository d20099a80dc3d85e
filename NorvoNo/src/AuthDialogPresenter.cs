/*
 * Shows login-related alerts through an injected dialog presenter, each built from a localized
 * title and message. The upgrade prompt hands OpenAppStore to the presenter as its action. That
 * method picks one of four store links: the isIOS flag given at construction chooses the platform,
 * and the StandardApp value chooses service or CRM.
 */
using NorvoNo.ViewModels;
using System.Threading.Tasks;

namespace NorvoNo
{
    public class AuthDialogPresenter
    {
        readonly IDialogPresenter dialogPresenter;
        readonly StandardApp standardApp;
        /// <summary>
        /// Supplied by the caller rather than detected here; it chooses the iOS or Android pair of
        /// links in OpenAppStore.
        /// </summary>
        readonly bool isIOS;

        private const string CRM_IOS_STORE_LINK = "https://store.example/ios/crm-app";
        private const string SERVICE_IOS_STORE_LINK = "https://store.example/ios/crm-app";
        private const string CRM_ANDROID_STORE_LINK = "https://store.example/android/crm-app";
        private const string SERVICE_ANDROID_STORE_LINK = "https://store.example/android/service-app";

        public AuthDialogPresenter(IDialogPresenter dialogPresenter, StandardApp standardApp, bool isIOS)
        {
            this.dialogPresenter = dialogPresenter;
            this.standardApp = standardApp;
            this.isIOS = isIOS;
        }

        public void ShowDefaultError()
        {
            dialogPresenter.Show(ResourceName.LoginFailed.ToLocalized(), ResourceName.LoginTooManyAttemptsMessage.ToLocalized());
        }

        public void ShowLoginError(string message)
        {
            dialogPresenter.Show(ResourceName.DialogTitle_Error.ToLocalized(), message);
        }

        public void ShowOffice365LoginRequired()
        {
            dialogPresenter.Show(ResourceName.APP_INVALID_LOGIN_OFFICE365_TITLE.ToLocalized(), ResourceName.APP_INVALID_LOGIN_OFFICE365.ToLocalized());
        }

        public void ShowAppUpgradeNeeded()
        {
            // OpenAppStore is passed as the dialog's action, so the store opens only once the user
            // acts on this alert.
            dialogPresenter.Show(ResourceName.BaseAppName.ToLocalized(), ResourceName.APP_ERROR_IOS_UPDATE.ToLocalized(), OpenAppStore);
        }

        public async Task ShowResetPasswordLinkExpired(string email, System.Action<string> loginGoogleApps)
        {
            // The reset dialog opens in its link-expired form, and passes loginGoogleApps through
            // unchanged.
            await dialogPresenter.ShowFormsPageDialogAsync(new ResetPasswordDialogPage(new ResetPasswordViewModel { Email = email }, loginGoogleApps, linkExpired: true));
        }

        /// <summary>
        /// Declared async void, so the dialog that invokes it neither awaits the launcher nor
        /// observes any exception it throws.
        /// </summary>
        async void OpenAppStore()
        {
            if (isIOS)
            {
                await Xamarin.Essentials.Launcher.OpenAsync(IsServiceApp ? SERVICE_IOS_STORE_LINK : CRM_IOS_STORE_LINK);
            }
            else
            {
                await Xamarin.Essentials.Launcher.OpenAsync(IsServiceApp ? SERVICE_ANDROID_STORE_LINK : CRM_ANDROID_STORE_LINK);
            }
        }

        /// <summary>
        /// Only StandardApp.Service counts as the service app. Every other value gets the CRM
        /// links.
        /// </summary>
        bool IsServiceApp => standardApp == StandardApp.Service;
    }
}
