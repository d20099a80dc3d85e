/*
 * Builds the list cell for one notification: an icon, styled content text, optional italic details
 * and an optional date, all bound by property names taken from NotificationListHeaderViewModel.
 * Content and Details arrive as StyledText and pass through ConvertStyledText, which turns each
 * styled range into a span whose weight and colour come from GetFontAttributes and
 * GetStyleTextColor. The whole grid's background changes to the theme's read colour when IsRead is
 * true and stays at the default colour otherwise.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using CSharpForMarkup;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

using NorvoNo.Presentation;
using NorvoNo.BL;
using NorvoNo.ViewModels;
using static CSharpForMarkup.DictRowHelpers;

namespace NorvoNo
{
    public class NotificationViewCell : ViewCell
    {
        public NotificationViewCell()
        {
            this.FixIosListViewCellTapHighlight();

            // Rows are Auto and columns are Auto, Star, Auto: the icon sits left across all three
            // rows, text fills the stretching middle, and the date takes the right column in rows
            // 1 and 2. Content spans columns 1 and 2 of row 0, so it can run over the date
            // column's width. Details and Date are hidden when their text is null or empty, so
            // their Auto rows collapse and the cell shrinks.
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = 10,
                RowSpacing = 0,
                RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Auto },
                    { 2, GridLength.Auto }
                }),
                ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Star },
                    { 2, GridLength.Auto }
                }),
                Children =
                {
                    new Image
                    {
                        // Fixed 30 by 30 size with a 10-unit right margin keeps the text column
                        // starting at the same x for every row.
                        WidthRequest = 30,
                        HeightRequest = 30,
                        Margin = new Thickness(0, 0, 10, 0),
                        VerticalOptions = LayoutOptions.Center,
                    }
                        .RowCol(row: 0, column: 0, rowSpan: 3)
                        .Bind(Image.SourceProperty, nameof(NotificationListHeaderViewModel.Icon), BindingMode.OneWay),
                    new Label { FontSize = 14 }
                        .RowCol(row: 0, column: 1, rowSpan: 1, colSpan: 2)
                        .Bind(Label.FormattedTextProperty, nameof(NotificationListHeaderViewModel.Content), BindingMode.Default, convert: (StyledText x) => ConvertStyledText(x) ),
                    new Label
                    {
                        FontSize = 14,
                        FontAttributes = FontAttributes.Italic,
                    }
                        .RowCol(row: 1, column: 1, rowSpan: 1)
                        .Bind<Label, StyledText, FormattedString>(Label.FormattedTextProperty, nameof(NotificationListHeaderViewModel.Details),
                            BindingMode.Default, convert: (StyledText x) => ConvertStyledText(x)) 
                        .Bind(VisualElement.IsVisibleProperty, nameof(NotificationListHeaderViewModel.Details), BindingMode.Default, 
                            convert: (StyledText x)=> !string.IsNullOrEmpty(x?.Text)),
                    new Label
                    {
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.End,
                        FontSize = 12,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                    }
                        .RowCol(row: 1, column: 2, rowSpan: 2)
                        .Bind(Label.TextProperty, nameof(NotificationListHeaderViewModel.Date), BindingMode.Default)
                        .Bind(VisualElement.IsVisibleProperty, nameof(NotificationListHeaderViewModel.Date), BindingMode.Default, convert: (string x)=> !string.IsNullOrEmpty(x)),
                }
            }
            .Bind(VisualElement.BackgroundColorProperty, nameof(NotificationListHeaderViewModel.IsRead), BindingMode.Default, convert: (bool x) => x ? PresentationTheme.CustomAppTheme.NotificationReadColor : Color.Default);
            this.View = grid;
        }

        /// <summary>
        /// Gives back an empty FormattedString for a null value, so the label shows nothing instead
        /// of getting null.
        /// </summary>
        private FormattedString ConvertStyledText(StyledText styledText)
        {
            var result = new FormattedString();
            if (styledText == null)
                return result;

            // Each range becomes one 14-point span, in range order. For example, a
            // NotificationUserName range followed by a NotificationEntityType range gives an
            // accent-coloured regular span, then an accent-coloured bold span.
            foreach (var textStyle in styledText.Ranges)
            {
                result.Spans.Add(new Span
                {
                    FontAttributes = GetFontAttributes(textStyle.Attributes.Style),
                    TextColor = GetStyleTextColor(textStyle.Attributes.Style),
                    Text = textStyle.Text,
                    FontSize = 14
                });
            }

            return result;
        }

        /// <summary>
        /// Only NotificationEntityType and NotificationEntityNameHighlighted are bold; every other
        /// style, including NotificationUserName, is regular.
        /// </summary>
        FontAttributes GetFontAttributes(TextStyle textStyle)
        {
            switch (textStyle)
            {
                case TextStyle.NotificationEntityType:
                case TextStyle.NotificationEntityNameHighlighted:
                    return FontAttributes.Bold;
                default:
                    return FontAttributes.None;
            }
        }

        /// <summary>
        /// Only NotificationUserName and NotificationEntityType get the accent colour; every other
        /// style, NotificationEntityNameHighlighted included, uses the primary text colour.
        /// </summary>
        Color GetStyleTextColor(TextStyle textStyle)
        {
            switch (textStyle)
            {
                case TextStyle.NotificationUserName:
                case TextStyle.NotificationEntityType:
                    return PresentationTheme.CustomAppTheme.AccentColor;
                default:
                    return PresentationTheme.CustomAppTheme.TextColorPrimary;
            }
        }
    }
}
