/*
 * Base cell for search results: a two-column grid with the icon at its natural width and a
 * single-line title filling the rest, truncated at the tail in the primary text colour. The icon
 * and title carry no bindings here and are exposed as protected fields, so subclasses set or bind
 * their source and text.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using CSharpForMarkup;
using static CSharpForMarkup.DictRowHelpers;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
    public class SearchCellBase : ViewCell
    {
        /// <summary>
        /// Set while the base constructor builds the grid, so they are available in a subclass
        /// constructor.
        /// </summary>
        protected Image icon;
        protected Label title;

        public SearchCellBase()
        {
            var grid = new Grid
            {
                Margin = FormThemes.ListItemPadding,
                ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Star }
                }),
                Children =
                {
                    new Image { VerticalOptions = LayoutOptions.Center }
                        .RowCol(0, 0)
                        .Assign(out icon),
                    new Label {
                        VerticalOptions = LayoutOptions.Center,
                        FontSize = FormThemes.ListItemTitleSize,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        TextColor        = PresentationTheme.CustomAppTheme.TextColorPrimary,
                    }
                        .RowCol(0, 1)
                        .Assign(out title)
                }
            };
            View = grid;
        }


    }
}
