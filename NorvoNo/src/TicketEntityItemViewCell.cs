/*
 * Builds a list cell for one ticket entry. A rounded selection highlight sits behind a
 * RelativeLayout that places the avatar, title, ticket number, dot separator, status square, date
 * and a secondary line relative to each other and to the cell. All text and colours come from
 * bindings on the cell's BindingContext, using the keys TITLE, SUBTITLE, ENTITY_FIELDS,
 * SIDE_DETAIL, SUBSUBTITLE and ICON, passed through the private converter methods below. Two
 * boolean properties only switch the visibility of overlay views that are created hidden. Tapping
 * the avatar broadcasts a bulk-selection toggle through MessagingCenter.
 */
using CSharpForMarkup;
using NorvoNo.BL;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace NorvoNo
{
    /// <summary>
    /// The view fields are assigned while the constructor builds the layout, and both public
    /// properties read them. Setting either property therefore depends on the constructor having
    /// finished.
    /// </summary>
    public class TicketEntityItemViewCell : ViewCell, IWhoIsViewingCell, IBulkSelectionCell
    {
        private const double dotSize = 2;

        private const double dotMargin = 5;

        /// <summary>
        /// Serves as both the side length of the square status badge and the horizontal gap between
        /// the avatar and the text columns.
        /// </summary>
        private const double statusSize = 15;

        /// <summary>
        /// Shares grid cell (0,0) with the RelativeLayout but is added first, so when visible it is
        /// drawn underneath the cell's content.
        /// </summary>
        private BoxView isSelectedBackgroundIndicator;

        /// <summary>
        /// Sits in the same inner grid cell as the avatar and is added after it, so when shown it
        /// covers the avatar with an accent-coloured check mark.
        /// </summary>
        private View selectionIcon;

        /// <summary>
        /// Twenty-by-twenty eye icon anchored near the right edge, shown only while IsBeingViewed
        /// is true.
        /// </summary>
        private View whoIsViewingIndicatorView;

        /// <summary>
        /// Backing value for IsSelected; the getter returns this flag and does not read the views'
        /// visibility.
        /// </summary>
        private bool isSelected;

        public TicketEntityItemViewCell()
        {
            // These locals exist only so constraint lambdas can refer to sibling views. Assign(out
            // ...) fills each one as the fluent chain runs. The lambdas run later, at layout time,
            // which is why ticketNumber can measure itself inside its own constraint.
            Grid baseViewCellView;
            View avatar;
            View ticketStatusView;
            Label title;
            Label ticketNumber;
            Label ticketDate;
            Label subSubTitle;
            Ellipse dot;
            // Layout works like this: the avatar grid sits at x=5 and is vertically centred; the
            // title starts 15 past the avatar's right edge at y=Height/2-5; the ticket number and
            // the date sit directly above the title by their measured heights. For the secondary
            // line, x = dot.X+2+5 and width = date.X-(dot.X+2+5), so it ends exactly where the
            // date begins. For example, with the dot at 100 and the date at 240, it spans 107 to
            // 240.
            View = new Grid
            {
                ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength> { { 0, GridLength.Star } }),
                RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength> { { 0, GridLength.Star } }),
                Children =
                {
                    new BoxView { IsVisible = false, CornerRadius = 5, Margin = 5, Color = PresentationTheme.CustomAppTheme.BulkSelectionHighlightColor }
                        .RowCol(0, 0)
                        .Assign(out isSelectedBackgroundIndicator),

                    new RelativeLayout { Margin = FormThemes.ListItemPadding, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand }.RowCol(0, 0)
                        .AddChild(new Grid
                        {
                            ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength> { { 0, GridLength.Star } }),
                            RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength> { { 0, GridLength.Star } }),
                            Children =
                            {
                                new ContentView { Padding = 0, Margin = 0, WidthRequest = FormThemes.AvatarSize, HeightRequest = FormThemes.AvatarSize }
                                    .Bind(
                                        ContentView.ContentProperty,
                                        ".",
                                        BindingMode.OneWay,
                                        convert: (ListHeader listHeader) => OnConvertAvatar(listHeader)
                                    )
                                    .Assign(out avatar),

                                new ContentView
                                {
                                    IsVisible = false,
                                    BackgroundColor = PresentationTheme.CustomAppTheme.AccentColor,
                                    VerticalOptions = LayoutOptions.Center,
                                    WidthRequest = FormThemes.AvatarSize,
                                    HeightRequest = FormThemes.AvatarSize,
                                    Clip = FormThemes.ClipAvatar,
                                    Content = new Image
                                    {
                                        Source = SvgImageSource.FromSvgIcon(
                                            "check", new Size(14, 14), false, null, Color.White),
                                        Margin = 10
                                    }
                                }
                                .Assign(out selectionIcon)
                            }
                        }
                        .Assign(out baseViewCellView),
                        Constraint.Constant(5),
                        Constraint.RelativeToParent((p) => ((p.Height - FormThemes.AvatarSize) / 2)))
                        .AddChild(new Image
                        {
                            Source = SvgImageSource.FromSvgIcon(
                                "eye", new Size(20, 20), true, null, PresentationTheme.CustomAppTheme.TextColorSecondary),
                            IsVisible = false
                        }
                        .Assign(out whoIsViewingIndicatorView),
                            Constraint.RelativeToParent((p) => p.Width - 20),
                            Constraint.RelativeToParent((p) => p.Height / 2),
                            Constraint.Constant(20),
                            Constraint.Constant(20))
                        .AddChild(new Label { FontSize = 16, TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, LineBreakMode = LineBreakMode.TailTruncation }
                            .Bind(Label.TextProperty, "TITLE", converter: new FieldValueToStringConverter())
                            .Assign(out title),
                            Constraint.RelativeToView(baseViewCellView, (p, v) => v.X + v.Width + statusSize),
                            Constraint.RelativeToParent((p) => p.Height / 2 - 5),
                            Constraint.RelativeToView(baseViewCellView, (p, v) => p.Width - v.Width - 30))
                        .AddChild(new Label { FontSize = 12, TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary }
                            .Bind(Label.TextProperty, "SUBTITLE", convert: (FieldValue fieldValue) => ConvertSubTitleToTicketNumber(fieldValue))
                            .Assign(out ticketNumber),
                            Constraint.RelativeToView(baseViewCellView, (p, v) => v.X + v.Width + statusSize),
                            Constraint.RelativeToView(title, (p, v) => v.Y - ticketNumber.Measure(p.Width, p.Height).Request.Height))
                        .AddChild(new Ellipse
                        {
                            StrokeThickness = 0,
                            Fill = new SolidColorBrush(PresentationTheme.CustomAppTheme.TextColorSecondary),
                            HeightRequest = 2,
                            WidthRequest = 2
                        }.Assign(out dot),
                            Constraint.RelativeToView(ticketNumber, (p, v) => v.X + v.Width + 5),
                            Constraint.RelativeToView(ticketNumber, (p, v) => v.Y + ((v.Height - 2) / 2)))
                        .AddChild(new Frame
                        {
                            Padding = 0,
                            Margin = 0,
                            HasShadow = false,
                            CornerRadius = 4,
                            IsClippedToBounds = true,
                            Content = new Label { FontSize = 10, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, FontAttributes = FontAttributes.Bold, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.White }
                                      .Bind(Label.TextProperty, "ENTITY_FIELDS", convert: (List<EntityField> entityFields) => ConvertEntityFieldsToTicketStatus(entityFields))
                                      .Bind(Label.TextColorProperty, "ENTITY_FIELDS", convert: (List<EntityField> entityFields) => ConvertEntityFieldsToTicketStatusTextColor(entityFields))
                                      .Bind(VisualElement.BackgroundColorProperty, "ENTITY_FIELDS", convert: (List<EntityField> x) => FormThemes.TicketStatusColor(x?.FirstOrDefault(f => string.Equals(f.FIELD_ID, "TICKET_STATUS", StringComparison.OrdinalIgnoreCase))?.STRING_VALUE))
                        }
                        .Assign(out ticketStatusView),
                            Constraint.RelativeToParent((p) => p.Width - statusSize),
                            Constraint.RelativeToView(ticketNumber, (p, v) => v.Y + ((v.Height - statusSize) / 2)),
                            Constraint.Constant(statusSize),
                            Constraint.Constant(statusSize))
                        .AddChild(
                            new Label { FontSize = 12, TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, Margin = new Thickness(5, 0) }
                                .Bind(Label.TextProperty, "SIDE_DETAIL", convert: (FieldValue fieldValue) => ConvertSideDetailToTicketDate(fieldValue))
                                .Assign(out ticketDate),
                            Constraint.RelativeToView(ticketStatusView, (p, v) => v.X - ticketDate.Measure(p.Width, p.Height, MeasureFlags.IncludeMargins).Request.Width - 3),
                            Constraint.RelativeToView(title, (p, v) => v.Y - ticketDate.Measure(p.Width, p.Height).Request.Height),
                            Constraint.RelativeToParent(p => ticketDate.Measure(p.Width, p.Height, MeasureFlags.IncludeMargins).Request.Width))

                        .AddChild(new Label { FontSize = 12, TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, LineBreakMode = LineBreakMode.TailTruncation }
                            .Bind(Label.TextProperty, "SUBSUBTITLE", converter: new FieldValueToStringConverter())
                            .Assign(out subSubTitle),
                            Constraint.RelativeToView(dot, (p, v) => v.X + v.Width + 5),
                            Constraint.RelativeToView(ticketNumber, (p, v) => v.Y),
                            Constraint.RelativeToView(ticketDate, (p, v) => v.X - (dot.X + 2 + 5)))
                }
            };

            // The tap is attached to the avatar only, not to the whole row, so tapping the text
            // does not trigger it.
            avatar.GestureRecognizers.Add(
                new TapGestureRecognizer
                {
                    Command = new Command(() =>
                    {
                        // When the context does not implement IBulkSelection, the tap does
                        // nothing. The item itself is the message sender, so subscribers that
                        // filter on that sender type receive it.
                        if (this.BindingContext is IBulkSelection bulkItem)
                        {
                            MessagingCenter.Send(bulkItem, "Messaging_ToggleListSelectionMode");
                        }
                    })
                });
        }

        /// <summary>
        /// Setting this keeps the highlight and the check icon in step: both are shown or hidden
        /// together from the single value.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;

                this.isSelectedBackgroundIndicator.IsVisible = value;
                this.selectionIcon.IsVisible = value;
            }
        }

        /// <summary>
        /// Converts the optional date to local time and formats it for the list. A missing field or
        /// date yields null, so the date label stays empty.
        /// </summary>
        private string ConvertSideDetailToTicketDate(FieldValue fieldValue)
        {
            return fieldValue?.DATE_VALUE?.ToLocalTime().ToListDateTimeString();
        }

        /// <summary>
        /// Prefixes the subtitle string with a hash, for example "1234" becomes "#1234". A null or
        /// empty value returns null rather than a lone "#".
        /// </summary>
        private string ConvertSubTitleToTicketNumber(FieldValue fieldValue)
        {
            if (!string.IsNullOrEmpty(fieldValue?.STRING_VALUE))
            {
                return "#" + fieldValue.STRING_VALUE;
            }

            return null;
        }

        /// <summary>
        /// Takes the first entity field whose FIELD_ID matches TICKET_STATUS, ignoring case. Its
        /// text comes from ToTicketStatus. A null list or no matching field yields null, leaving
        /// the badge label empty.
        /// </summary>
        private string ConvertEntityFieldsToTicketStatus(List<EntityField> entityFields)
        {
            var ticketStatus = entityFields?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "TICKET_STATUS", StringComparison.OrdinalIgnoreCase));
            if (ticketStatus != null)
            {
                return ticketStatus.ToTicketStatus();
            }

            return null;
        }

        /// <summary>
        /// Uses the same lookup as the status text. It falls back to white, the label's initial
        /// text colour, when no status field exists. The badge background binding repeats the
        /// lookup inline but passes only the field's STRING_VALUE.
        /// </summary>
        private Color ConvertEntityFieldsToTicketStatusTextColor(List<EntityField> entityFields)
        {
            var ticketStatus = entityFields?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "TICKET_STATUS", StringComparison.OrdinalIgnoreCase));

            if (ticketStatus != null)
            {
                return FormThemes.TicketStatusTextColor(ticketStatus);
            }

            return Color.White;
        }

        /// <summary>
        /// Bound with path ".", so it receives the whole binding context. It builds a fresh avatar
        /// view each time the context changes: an image when an icon URL is present, otherwise a
        /// coloured letter tile.
        /// </summary>
        private View OnConvertAvatar(ListHeader listHeader)
        {
            if (listHeader != null)
            {
                // Only the presence of the URL is checked here. The image's own binding then reads
                // ICON again to build its source.
                if (listHeader.ICON?.IMAGE_URL != null)
                {
                    return new Image
                    {
                        BackgroundColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                        VerticalOptions = LayoutOptions.Center,
                        WidthRequest = FormThemes.AvatarSize,
                        HeightRequest = FormThemes.AvatarSize,
                        Clip = FormThemes.ClipAvatar
                    }.Bind(Image.SourceProperty, "ICON", convert: (IconValue x) =>
                    {
                        try
                        {
                            // A null or malformed URL makes the Uri constructor throw. The catch
                            // turns that into a null source, and only the tertiary background
                            // colour shows.
                            return ImageSource.FromUri(new Uri(x?.IMAGE_URL));
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                    });
                }
            }

            return new Label
            {
                WidthRequest = FormThemes.AvatarSize,
                HeightRequest = FormThemes.AvatarSize,
                Clip = FormThemes.ClipAvatar,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            }.Bind(Label.TextProperty, "SUBSUBTITLE", convert: (FieldValue x) =>
            {
                // Shows the upper-cased first character of the secondary-line string, for example
                // "alpha" gives "A". A missing value gives null text.
                var v = x?.STRING_VALUE;
                // The background colour is chosen from the first character as stored, before
                // upper-casing, and the letter colour helper receives null when there is no value.
                return v?.ToUpper()?.FirstOrDefault().ToString();
            }).Bind(VisualElement.BackgroundColorProperty, "SUBSUBTITLE", convert: (FieldValue x) => FormThemes.LetterColor(x?.STRING_VALUE?.FirstOrDefault()));
        }

        /// <summary>
        /// Uses no backing field: the getter reports the eye icon's current visibility, and the
        /// setter changes it directly.
        /// </summary>
        public bool IsBeingViewed
        {
            get
            {
                return this.whoIsViewingIndicatorView.IsVisible;
            }
            set
            {
                this.whoIsViewingIndicatorView.IsVisible = value;
            }
        }

        /// <summary>
        /// Sends the same toggle message as the avatar tap, under the same IBulkSelection check.
        /// </summary>
        private void baseViewView_SelectionHandler()
        {
            if (this.BindingContext is IBulkSelection bulkItem)
            {
                MessagingCenter.Send(bulkItem, "Messaging_ToggleListSelectionMode");
            }
        }
    }
}
