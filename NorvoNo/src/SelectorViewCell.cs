/*
 * Renders one selector row as a label whose text comes from the whole item through a converter,
 * and whose background shows the touch colour while the item's IsSelected is true.
 */
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class SelectorViewCell : ViewCell
    {
        private IValueConverter valueConverter;

        public SelectorViewCell()
        {
            valueConverter = new SelectorViewCellValueConverter();

            this.FixIosListViewCellTapHighlight();

            View = new Label
            {
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                FontSize = 14,
                Padding = FormThemes.SelectorThickness,
                VerticalTextAlignment = TextAlignment.Center
            }
            .Bind(Label.TextProperty, ".", converter: valueConverter)
            .Bind(VisualElement.BackgroundColorProperty, nameof(ItemHolder.IsSelected), converter: new FuncConverter<bool, Color>(x => x ? PresentationTheme.CustomAppTheme.TouchEffectColor : Color.Transparent));
        }
    }
}
