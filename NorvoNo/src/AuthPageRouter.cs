/*
 * Acts as the app's top-level navigation shell: it starts on a splash page and, on its first
 * appearance, either restores a saved login and swaps in the authorized main page or swaps in the
 * sign-in page. Every root swap goes through UpdateRoot, which inserts the new page beneath the
 * current root and pops to it, so the stack ends up holding only the new page. While switching to
 * the main page, the splash page's content is replaced by a full-screen busy indicator. The bar
 * text color follows the theme through a "Messaging_ThemeChanged" subscription that is held only
 * while the page is visible.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NorvoNo
{
    public class AuthPageRouter : NavigationPage
    {
        /// <summary>
        /// Ensures the login routing runs only on the first OnAppearing; later appearances only
        /// subscribe to theme changes again.
        /// </summary>
        private bool initialized;
        private View fullScreenActivityIndicator;

        public AuthPageRouter() : base(new SplashPage())
        {
            UpdateBarTextColor();
            NavigationPage.SetHasNavigationBar(this, false);
            CreateFullScreenActivityIndicator();
        }

        private void CreateFullScreenActivityIndicator()
        {
            // The view is built on the main thread, so the field stays null until this posted
            // action runs.
            Device.BeginInvokeOnMainThread(() => fullScreenActivityIndicator = new FullScreenActivityIndicatorView());
        }

        private void ShowOverlayBusyIndicator()
        {
            // The overlay is shown only while the splash page is current; once a root swap has
            // replaced it, this does nothing.
            Page currentPage = CurrentPage;
            SplashPage splashPage = currentPage as SplashPage;

            if (splashPage != null)
            {
                Device.BeginInvokeOnMainThread(() => splashPage.Content = fullScreenActivityIndicator);
                return;
            }
        }

        private void HideOverlayBusyIndicator()
        {
            // After UpdateRoot has popped the splash page away, CurrentPage is the new root and
            // this does nothing.
            Page currentPage = CurrentPage;
            SplashPage splashPage = currentPage as SplashPage;

            if (splashPage != null)
            {
                Device.BeginInvokeOnMainThread(() => splashPage.Content = null);
                return;
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Subscribing on each appearance pairs with the unsubscribe in OnDisappearing.
            MessagingCenter.Subscribe<object>(this, "Messaging_ThemeChanged", ThemeMonitor_ThemeChanged);

            if (!initialized)
            {
                initialized = true;
                // A saved login alone is not enough; if restoring it from preferences returns
                // false, the sign-in page is shown instead.
                if (AlrivanServices.UserSettings.HasLoginSaved &&
                    AlrivanServices.UserSettings.TryLoginFromPreferences())
                {
                    ShowOverlayBusyIndicator();
                    await NavigateToMainPage();
                    HideOverlayBusyIndicator();
                }
                else
                {
                    await NavigateToSignInPage();

                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MessagingCenter.Unsubscribe<object>(this, "Messaging_ThemeChanged");
        }

        private void ThemeMonitor_ThemeChanged(object obj)
        {
            Device.BeginInvokeOnMainThread(UpdateBarTextColor);
        }

        private void UpdateBarTextColor()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() => BarTextColor = PresentationTheme.CustomAppTheme.StatusBarTextIsLight ? Color.White : Color.Black);
            }
            catch (Exception ex) when (ex is InvalidOperationException)
            {
                AlrivanServices.CrashReporter.ReportWarning(ex);
            }
        }

        private async Task NavigateToSignInPage()
        {
            await UpdateRoot(new SigninNavigationPage());
        }

        private async Task NavigateToMainPage()
        {
            // Broadcasts the theme message before the main page is built, which also refreshes
            // this router's bar color while it is subscribed.
            MessagingCenter.Send<object>(new object(), "Messaging_ThemeChanged");

            var ourAppMetadata = AlrivanServices.UserSettings.DefaultAppMetadata;

            // The default app metadata becomes active before the main page is constructed.
            AlrivanServices.UserSettings.ActiveAppMetadata = ourAppMetadata;

            await UpdateRoot(new AuthorizedMainPage());
        }

        private async Task UpdateRoot(Page page)
        {
            // Example: with the stack [Splash], inserting Main before the root gives [Main,
            // Splash], and popping to the root without animation leaves [Main].
            Navigation.InsertPageBefore(page, RootPage);
            await Navigation.PopToRootAsync(false);
        }

        public async Task LogOut()
        {
            // Clears the active metadata before returning to sign-in; NavigateToMainPage sets it
            // again on the next login.
            AlrivanServices.UserSettings.ActiveAppMetadata = null;
            await NavigateToSignInPage();
        }

        public async Task Login()
        {
            ShowOverlayBusyIndicator();
            await NavigateToMainPage();
            HideOverlayBusyIndicator();
        }
    }
}
