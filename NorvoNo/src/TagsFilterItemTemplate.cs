/*
 * Selects tag filter cells: the special no-tags item gets a cell built in code, and all other
 * items get SelectorViewCell. The built cell shows a tag icon and a label in a horizontal row.
 */
using CSharpForMarkup;

using Xamarin.Forms;

namespace NorvoNo
{
    public class TagsFilterItemTemplate : DataTemplateSelector
    {
        private readonly DataTemplate dataTemplate;
        private readonly DataTemplate noTagsDataTemplate;

        public TagsFilterItemTemplate()
        {
            this.dataTemplate = new DataTemplate(typeof(SelectorViewCell));

            // The factory runs once per cell, so each row gets its own image, label and bindings.
            this.noTagsDataTemplate = new DataTemplate(() =>
            {
                var cell = new ViewCell();
                // The label's text binds to the whole item through SelectorViewCellValueConverter.
                // The background binds to the item's IsSelected property, which gives the touch
                // effect color when true and transparent when false. It updates when the item
                // raises PropertyChanged.
                cell.View = new StackLayout
                {
                    Padding = FormThemes.SelectorThickness,
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        new Image
                        {
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.Start,
                            Source = SvgImageSource.FromSvgIcon("tag-outline", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.TextColorPrimary)
                        },
                        new Label()
                        {
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.Start,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            FontSize = 14.0,
                        }.Bind(Label.TextProperty, ".", converter: new SelectorViewCellValueConverter()),
                    }
                }.Bind(VisualElement.BackgroundColorProperty, nameof(ItemHolder.IsSelected), convert: (bool x) => x ? PresentationTheme.CustomAppTheme.TouchEffectColor : Color.Transparent);
                // Applied to the finished cell, after its view has been assigned.
                FormsViewExtensions.FixIosListViewCellTapHighlight(cell);
                return cell;
            });
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Only NoTagsItemHolder instances get the custom cell.
            if (item is TagsFilterPage.NoTagsItemHolder)
            {
                return this.noTagsDataTemplate;
            }

            return this.dataTemplate;
        }
    }
}
