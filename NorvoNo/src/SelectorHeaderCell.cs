/*
 * Renders one group header in the selector list as a single label bound to the group item itself.
 * Only the colours and iOS bold text differ by platform.
 */
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class SelectorHeaderCell : ViewCell
    {
        public SelectorHeaderCell()
        {
            // Fixed row height for headers.
            Height = 30;

            View = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                Padding = FormThemes.SelectorThickness
            }
            .Assign(out var titleLabel)
            .Bind(Label.TextProperty, ".");

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    // On iOS, colours the cell background with the filter bar colour and makes the
                    // label bold, which sets headers apart from item rows.
                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.Cell.SetDefaultBackgroundColor(
                        On<Xamarin.Forms.PlatformConfiguration.iOS>(),
                        PresentationTheme.CustomAppTheme.FilterBarBackgroundColor);

                    titleLabel.TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary;
                    titleLabel.FontAttributes = FontAttributes.Bold;
                    break;
                default:
                    titleLabel.TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
                    break;
            }
        }
    }
}
