using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// A page drawn under a transparent toolbar; the navigation page and the platform renderer
    /// give its bar and item icons the transparent-toolbar colours.
    /// </summary>
    public class TransparentToolbarContentPage : ContentPage, IToolbarColorOptions
    {
        public Color ToolbarItemTintColor => PresentationTheme.CustomAppTheme.TransparentToolbarItemColor;
    }
}
