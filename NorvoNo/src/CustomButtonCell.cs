/*
 * Shows a row with an icon and a text label, bound by the property names ICON, LABEL and
 * IsSelected on the cell's binding context. The first column fits the icon and the second takes
 * the remaining width, cutting long text at the end. Selection switches the background between the
 * theme's touch colour and transparent.
 */
using System.Collections.Generic;
using CSharpForMarkup;
using NorvoNo.Presentation;
using Xamarin.Forms;

namespace NorvoNo
{
	public class CustomButtonCell : ViewCell
	{
        public CustomButtonCell()
        {
            // The IsSelected background binding sits on the whole grid, so it colours the area
            // inside the 15 by 10 margin.
            View = new Grid()
            {
                Margin = new Thickness(15, 10),
                ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Star }
                }),
                ColumnSpacing = 15,
                Children =
                {
                    new Image()
                    {
                        // The image requests 30 by 30, while the SVG itself is rendered at 24 by
                        // 24 and tinted with the secondary text colour.
                        WidthRequest = 30,
                        HeightRequest = 30,
                        VerticalOptions = LayoutOptions.Center
                    }
                    .Row(0)
                    .Col(0)
                    .Bind(Image.SourceProperty, "ICON", convert: (string x) =>
                    {
                        // A null or empty ICON value falls back to the icon named "puzzle", so an
                        // entry without an icon still shows one.
                        if (string.IsNullOrEmpty(x))
                        {
                            x = "puzzle";
                        }
                        return SvgImageSource.FromSvgIcon(x, new Size(24, 24), tint: PresentationTheme.CustomAppTheme.TextColorSecondary);
                    }),

                    new Label()
                    {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                        FontSize = FormThemes.ListItemTitleSize,
                        VerticalOptions = LayoutOptions.Center,
                        VerticalTextAlignment = TextAlignment.Center,
                        HorizontalOptions = LayoutOptions.Start,
                        HorizontalTextAlignment = TextAlignment.Start,
                        LineBreakMode = LineBreakMode.TailTruncation
                    }
                    .Row(0)
                    .Col(1)
                    .Bind(Label.TextProperty, "LABEL")

                },
            }
            .Bind(VisualElement.BackgroundColorProperty, "IsSelected", convert: (bool x) => x ? PresentationTheme.CustomAppTheme.TouchEffectColor : Xamarin.Forms.Color.Transparent);
        }
	}
}
