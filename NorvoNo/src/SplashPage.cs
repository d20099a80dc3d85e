/*
 * Empty placeholder page shown at startup, with its navigation bar hidden.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class SplashPage : ContentPage
    {
        public SplashPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
