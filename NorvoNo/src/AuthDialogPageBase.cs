/*
 * Base for authentication dialog pages: it applies the theme's content background when
 * constructed, offers an overridable 400-unit width, and closes itself through the shared dialog
 * presenter.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using NorvoNo.ViewModels;

namespace NorvoNo
{
    public abstract class AuthDialogPageBase : DialogPage
    {
        public AuthDialogPageBase()
        {
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
        }

        protected virtual double DialogWidth => 400;

        protected async void Dismiss()
        {
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
        }
    }
}
