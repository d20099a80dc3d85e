/*
 * Shows one centred, localised 12-point label as a navigation drawer row, taking its text colour
 * from a TextColor property on the binding context.
 */
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
    public class OopsNavigationDrawerItemViewCell : ViewCell
    {
        public OopsNavigationDrawerItemViewCell()
        {
            View = new Label { Text = ResourceName.oops.ToLocalized(),  HorizontalTextAlignment = TextAlignment.Center, FontSize = 12, Padding = FormThemes.DetailViewThickness }
                .Bind(Label.TextColorProperty, nameof(TextCell.TextColor), BindingMode.Default);
        }
    }
}
