/*
 * Content page that paints its parent navigation bar with the theme's accent and toolbar item
 * colors. It does this at construction, whenever its Content property changes, and on a
 * theme-changed message received while the page is visible.
 */
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class ThemedContentPage : ContentPage
    {
        public ThemedContentPage()
        {
            UpdateTheme();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The subscription lasts only while the page is visible, so a hidden page is not
            // recolored until the next change or appearance.
            MessagingCenter.Subscribe<object>(this, "Messaging_ThemeChanged", ThemeMonitor_ThemeChanged);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<object>(this, "Messaging_ThemeChanged");
        }

        /// <summary>
        /// The update is sent to the main thread because it sets UI properties.
        /// </summary>
        private void ThemeMonitor_ThemeChanged(object obj)
            => Device.BeginInvokeOnMainThread(() => UpdateTheme());

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == ContentProperty.PropertyName)
            {
                // set theme colors for NavigationPage
                UpdateTheme();
            }
        }

        // set theme colors for NavigationPage
        private void UpdateTheme()
        {
            // Only a page whose direct parent is a NavigationPage changes anything; otherwise the
            // call does nothing.
            if (!(Parent is NavigationPage))
                return;

            var item = (NavigationPage)Parent;
            {
                // set theme colors for NavigationPage
                item.BarBackgroundColor = PresentationTheme.CustomAppTheme.AccentColor;
                item.BarTextColor = PresentationTheme.CustomAppTheme.ToolbarItemColor;
            }
        }
    }
}
