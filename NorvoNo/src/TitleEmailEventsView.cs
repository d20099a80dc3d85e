/*
 * Builds a detail grid of email activity for one render item. Three JSON fields are parsed into
 * lists of opened, clicked and error events, and each event fills one Auto-height row below the
 * title row. A shared row counter and a dictionary of row heights advance together as rows are
 * added, and the row definitions are assigned only after all rows exist. Opened rows come first,
 * then clicked rows, then a placeholder if neither kind exists, then error rows. Clicked events
 * that carry a URL open it in an external browser when tapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorvoNo.BL;
using NorvoNo.Reference;
using static NorvoNo.AlrivanServices;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using CSharpForMarkup;

namespace NorvoNo
{
    public class TitleEmailEventsView : EntityRenderItemView
    {

        public TitleEmailEventsView(EntityRenderItem entityRenderItem)
        {
            // FIELDS must hold at least three entries, in the order opened, clicked, error. A
            // field that fails to parse yields null, which the checks below treat the same as an
            // empty list.
            var opened_events = DeserializeEmailEvents(entityRenderItem.FIELDS[0]);
            var clicked_events = DeserializeEmailEvents(entityRenderItem.FIELDS[1]);
            var error_events = DeserializeEmailEvents(entityRenderItem.FIELDS[2]);

            // Keys are grid row indices. Each added row puts an Auto entry here, and the whole
            // dictionary becomes the row definitions at the end of the constructor.
            var rowHeightsDictionary = new Dictionary<int, GridLength>();

            rowHeightsDictionary[0] = GridLength.Auto;

            // The title label sits in row 0 and spans both columns. Column 0 stretches, and column
            // 1 takes a fixed width from the theme table.
            Content = new Grid
            {
                ColumnDefinitions = new Dictionary<int, GridLength> { { 0, GridLength.Star }, { 1, new GridLength(FormThemes.TitleViewLayoutDefinitionFields[1], GridUnitType.Absolute) } }.ToColumnDefinitions(),
                Children = {
                    new Label{HorizontalOptions = LayoutOptions.Start, TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, AutomationId = AutomationIds.TextElement_Title, Text = entityRenderItem.RENDER_ITEM_LABEL }.RowCol(0, 0, 1, 2).Font(14)
                }
            }.PaddingsForDetailView();

            // Row 0 holds the title, so events start at row 1. For example, two opened events and
            // one clicked event fill rows 1, 2 and 3, and an error event would then land in row 4.
            var rowPosition = 1;
            var hasOpenedEmailEvents = opened_events != null && opened_events.Any();
            var hasClickedEmailEvents = clicked_events != null && clicked_events.Any();

            //Email opened events
            if (hasOpenedEmailEvents)
            {
                foreach (var event_record in opened_events)
                {
                    // The height is stored under the current index before the call uses it, and
                    // the post-increment passes the next free row to whatever comes after.
                    rowHeightsDictionary[rowPosition] = GridLength.Auto;
                    AppendEmailOpenedEvent((Grid)Content, rowPosition++, event_record);

                }
            }
            //Email clicked events
            if (hasClickedEmailEvents)
            {
                foreach (var event_record in clicked_events)
                {
                    rowHeightsDictionary[rowPosition] = GridLength.Auto;
                    AppendEmailClickedEvent((Grid)Content, rowPosition++, event_record);
                }
            }

            // The placeholder takes its own row and advances the row index, so any error events
            // follow it.
            if (!hasOpenedEmailEvents && !hasClickedEmailEvents)
            {
                rowHeightsDictionary[rowPosition] = GridLength.Auto;
                ((Grid)Content).Children.Add(new Label { FontSize = 14, TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, Text = "No Email Events".ToLocalized() }.RowCol(rowPosition++, 0, 1, 2));
            }


            //Email error events
            if (error_events != null && error_events.Any())
            {
                foreach (var event_record in error_events)
                {
                    rowHeightsDictionary[rowPosition] = GridLength.Auto;
                    AppendEmailErrorEvent((Grid)Content, rowPosition++, event_record);
                }
            }

            ((Grid)Content).RowDefinitions = rowHeightsDictionary.ToRowDefinitions();
        }

        /// <summary>
        /// The time stamp goes in column 0. The icon and the text label share column 1 of the same
        /// row, with the icon pinned to the top-left corner. The leading spaces in the first span
        /// push the text past the 14-unit icon.
        /// </summary>
        private void AppendEmailOpenedEvent(Grid layout, int row, EmailEvent emailEvent)
        {
            // Converted to local time and shown as abbreviated weekday and month, the day, and a
            // 12-hour time with an AM/PM designator.
            layout.Children.Add(new Label { Text = emailEvent.EVENT_TIME_STAMP.ToLocalTime().ToString("ddd MMM dd h:mmtt"), TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, FontSize = 14 }, 0, row);
            layout.Children.Add(new Image { VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Start, WidthRequest = 14, HeightRequest = 14, Source = ImageSource.FromFile("icon_email_opened.png") }, 1, row);


            // Each non-empty part is added with a leading space. With only LOCATION set, the text
            // is a space, the localized "near" text and the location. With neither set, the second
            // span is empty.
            var extra_details = new StringBuilder();
            if (!String.IsNullOrEmpty(emailEvent.LOCATION))
            {
                extra_details.Append($" {"EMAIL_EVENT_NEAR".ToLocalized()} {emailEvent.LOCATION}");
            }
            if (!String.IsNullOrEmpty(emailEvent.BROWSER_OS))
            {
                extra_details.Append($" {"EMAIL_EVENT_RAN".ToLocalized()} {emailEvent.BROWSER_OS}");
            }


            layout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FormattedText = new FormattedString
                {
                    Spans = {
                            new Span {Text = $"     {"EMAIL_OPENED_EVENT".ToLocalized()}", FontSize = 14, TextColor  = PresentationTheme.CustomAppTheme.TextColorPrimary, FontAttributes=FontAttributes.Italic },
                            new Span {Text = extra_details.ToString(), FontSize = 14, TextColor  = PresentationTheme.CustomAppTheme.TextColorPrimary },
                        }
                }
            }, 1, row);
        }

        /// <summary>
        /// Uses the same layout as an opened row, but with a different icon and heading text, plus
        /// an optional tap.
        /// </summary>
        private void AppendEmailClickedEvent(Grid layout, int row, EmailEvent emailEvent)
        {
            layout.Children.Add(new Label { Text = emailEvent.EVENT_TIME_STAMP.ToLocalTime().ToString("ddd MMM dd h:mmtt"), TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, FontSize = 14 }, 0, row);
            layout.Children.Add(new Image { VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Start, WidthRequest = 14, HeightRequest = 14, Source = ImageSource.FromFile("icon_email_clicked.png") }, 1, row);


            var extra_details = new StringBuilder();
            if (!String.IsNullOrEmpty(emailEvent.LOCATION))
            {
                extra_details.Append($" {"EMAIL_EVENT_NEAR".ToLocalized()} {emailEvent.LOCATION}");
            }
            if (!String.IsNullOrEmpty(emailEvent.BROWSER_OS))
            {
                extra_details.Append($" {"EMAIL_EVENT_RAN".ToLocalized()} {emailEvent.BROWSER_OS}");
            }

            // When a URL is present, it replaces the generic heading, is drawn in the accent
            // color, and enables the tap. Without a URL, the label cannot be tapped.
            var hasClickedUrl = !String.IsNullOrEmpty(emailEvent.URL);


            layout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FormattedText = new FormattedString
                {
                    Spans = {
                            new Span {Text = $"     {(hasClickedUrl ? emailEvent.URL : "EMAIL_CLICKED_EVENT".ToLocalized())} {"EMAIL_CLICKED_EVENT_END".ToLocalized()}", FontSize = 14, TextColor  = hasClickedUrl ? PresentationTheme.CustomAppTheme.AccentColor : PresentationTheme.CustomAppTheme.TextColorPrimary, FontAttributes=FontAttributes.Italic },
                            new Span {Text = extra_details.ToString(), FontSize = 14, TextColor  = PresentationTheme.CustomAppTheme.TextColorPrimary },
                        }
                }
            }.ConditionalTap(hasClickedUrl, new Command(() =>
            {
                try
                {
                    // External launch mode passes the URL to the system browser rather than an
                    // in-app view.
                    Browser.OpenAsync(emailEvent.URL, BrowserLaunchMode.External);
                }
                catch
                {
                    ToastProvider.ShowToast("WEB_BROWSER_FAILED".ToLocalized());
                }
            })), 1, row);
        }

        /// <summary>
        /// Error rows have no time stamp or icon, and the label spans both columns. ERROR is
        /// interpolated, so a null value shows as empty text after the italic heading.
        /// </summary>
        private void AppendEmailErrorEvent(Grid layout, int row, EmailEvent emailEvent)
        {

            layout.Children.Add(new Label { FontSize = 14, FormattedText = new FormattedString { Spans = { new Span { Text = "EMAIL_ERROR_EVENT".ToLocalized(), FontSize = 14, TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, FontAttributes = FontAttributes.Italic }, new Span { Text = " ", FontSize = 14, TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary }, new Span { Text = $"{emailEvent.ERROR}", FontSize = 14, TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary } } } }.RowCol(row, 0, 1, 2));
        }

        /// <summary>
        /// Any failure returns null instead of throwing. This covers a null field, null JSON or
        /// malformed JSON. A JSON "null" literal also returns null.
        /// </summary>
        private List<EmailEvent> DeserializeEmailEvents(EntityField entityField)
        {
            try
            {
                var eventsList = JsonConvert.DeserializeObject<List<EmailEvent>>(entityField.JSON);
                return eventsList;
            }
            catch
            {
                return null;
            }
        }

    }
}
