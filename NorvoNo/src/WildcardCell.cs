/*
 * A text cell that shows a localized label for the bound wildcard option, in the theme's accent
 * color.
 */
using CSharpForMarkup;
using NorvoNo.Screens;
using Xamarin.Forms;

namespace NorvoNo
{
    public class WildcardCell : TextCell
    {
        public WildcardCell()
        {
            // Binding to "." passes the whole binding context to ConvertWildcard.
            this.Bind(TextProperty, ".", convert: ConvertWildcard);
            TextColor = PresentationTheme.CustomAppTheme.AccentColor;
        }

        /// <summary>
        /// Any and None map to localized text. NoWildcard, and any other value, give null text.
        /// </summary>
        private string ConvertWildcard(WildcardOption wildcardOption)
        {
            switch (wildcardOption)
            {
                case WildcardOption.Any:
                    return ResourceName.Any.ToLocalized();
                case WildcardOption.None:
                    return ResourceName.None.ToLocalized();

                case WildcardOption.NoWildcard:
                default:
                    return null;
            }
        }
    }
}
