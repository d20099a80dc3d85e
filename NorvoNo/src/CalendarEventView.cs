/*
 * Renders one event as a card on a grid with two columns of width ratio 1:2. The title spans both
 * columns, then Start and End rows each show a localized caption on the left and the formatted
 * local time right-aligned on the right. The card is built once in the constructor from the event
 * passed in; later changes to that event are not shown.
 */
namespace NorvoNo
{
    using CSharpForMarkup;
    using Xamarin.Forms;
    using static CSharpForMarkup.XamarinFormsMarkupExtensions;

    public class CalendarEventView : ContentView
    {
        public CalendarEventView(ActivitySetEvent activitySetEvent)
        {
            Content = new Grid
            {
                Margin = new Thickness(0, 0, 0, 10),
                Padding = FormThemes.EditItemViewThickness,
                RowSpacing = 5,
                ColumnDefinitions = new System.Collections.Generic.Dictionary<int, GridLength>
                {
                    { 0, new GridLength(1, GridUnitType.Star) },
                    { 1, new GridLength(2, GridUnitType.Star) },
                }.ToColumnDefinitions(),
                RowDefinitions = new System.Collections.Generic.Dictionary<int, GridLength>().ToRowDefinitions(),
                Children =
                {
                    new Label
                    {
                        // Title may wrap to two lines and is cut with an ellipsis after that.
                        Text = activitySetEvent.TITLE,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                        FontSize = 16,
                        MaxLines =2,
                        VerticalOptions = LayoutOptions.Center,
                        LineBreakMode = LineBreakMode.TailTruncation
                    }.Row(0).Col(span:2),
                    new Label
                    {
                        Text = ResourceName.Start.ToLocalized(),
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        FontSize = 16,
                        MaxLines =2,
                        VerticalOptions = LayoutOptions.Center
                    }.Row(1).Col(span:1),
                    new Label
                    {
                        Padding = new Thickness(0, 5),
                        Text =  activitySetEvent.FormattedStartDateLocal ?? ResourceName.NoDate.ToLocalized(),
                        FontSize = 16,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                        MaxLines =2,
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.End,
                        HorizontalTextAlignment = TextAlignment.End
                    }.Row(1).Col(span:1, startColumn:1),
                    new Label
                    {
                        Text = ResourceName.End.ToLocalized(),
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        FontSize = 16,
                        MaxLines =2,
                        VerticalOptions = LayoutOptions.Center
                    }.Row(2).Col(span:1),
                    new Label
                    {
                        Padding = new Thickness(0, 5),
                        Text = activitySetEvent.FormattedEndDateLocal,
                        FontSize = 16,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                        MaxLines =2,
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.End,
                        HorizontalTextAlignment = TextAlignment.End
                    }.Row(2).Col(span:1, startColumn:1),
                }
            };
        }
    }
}
