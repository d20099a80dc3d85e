/*
 * Draws a skeleton row in place of an entity cell: two blocks in the tertiary text colour stand in
 * for a title and a subtitle line, with no bindings at all.
 */
using NorvoNo.BL;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class EntityPlaceholderCell : ViewCell
    {
        public EntityPlaceholderCell()
        {
            View = new Grid
            {
                Padding = FormThemes.ListItemPadding,
                Children =
                {
                    new BoxView
                    {
                        // The first bar is a fixed 150 units wide in row 0, and the second fills
                        // the width in row 1. Both are as tall as the title font size, so each
                        // mimics a line of text.
                        Color = PresentationTheme.CustomAppTheme.TextColorTertiary,
                        VerticalOptions = LayoutOptions.Start,
                        HorizontalOptions = LayoutOptions.Start,
                        WidthRequest = 150,
                        HeightRequest = FormThemes.ListItemTitleSize
                    }.Row(0, 1),
                    new BoxView
                    {
                        Color = PresentationTheme.CustomAppTheme.TextColorTertiary,
                        VerticalOptions = LayoutOptions.Start,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        HeightRequest = FormThemes.ListItemTitleSize
                    }.Row(1, 1)
                }
            };
        }
    }
}
