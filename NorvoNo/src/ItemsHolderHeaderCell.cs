/*
 * A section header cell whose label text binds to the cell's binding context itself, with styling
 * that differs by platform.
 */
using CSharpForMarkup;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace NorvoNo
{
    public class ItemsHolderHeaderCell : ViewCell
    {
        public ItemsHolderHeaderCell()
        {
            Label label;

            View = new Label {VerticalTextAlignment = TextAlignment.Center}
                .Assign(out label)
                .Bind(Label.TextProperty, ".");

            // iOS gets a 30-high bold cell on the filter-bar background with padding from the
            // theme. Other platforms get a 40-high cell with secondary-coloured text, indented 72
            // units from the left.
            if (Device.RuntimePlatform == Device.iOS)
            {
                Height  = 30;
                On<iOS>().SetDefaultBackgroundColor(PresentationTheme.CustomAppTheme.FilterBarBackgroundColor);
                label.Padding = new Thickness(FormThemes.FilterBarHorizontalPadding, 0);
                label.TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary;
                label.FontAttributes = FontAttributes.Bold;
            }
            else
            {
                Height = 40;
                label.Padding = new Thickness(72, 0, 0, 0);
                label.TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
            }
        }
    }
}
