/*
 * Builds a recycle-bin list row with a circular selection marker on the left, a title, a subtitle
 * and a side detail, bound to ListHeader fields. Selection comes in through IsSelected, and
 * pending state through IsPending; each setter recolours the row by calling UpdateViews. Every new
 * ListHeader binding context recomputes IsPending, and a pending row is disabled and drawn in the
 * disabled colour. Tapping the marker sends a messaging-center message that asks for list
 * selection mode to be toggled.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using CSharpForMarkup;
using Xamarin.Forms.Shapes;
using NorvoNo.BL;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;
using static CSharpForMarkup.DictRowHelpers;

namespace NorvoNo
{
    public class RecycleBinViewCell : ViewCell, IBulkSelectionCell
    {
        /// <summary>
        /// These views are captured with Assign while the grid is built, and UpdateViews
        /// dereferences them, so it must only run after construction has set them.
        /// </summary>
        Xamarin.Forms.View selectedImage;
        Shape selectedShape;
        Label title;
        Label subTitle;
        Label sideDetail;

        bool isSelected;

        public RecycleBinViewCell()
        {
            // The side detail prefers SIDE_DETAIL's string value, falls back to its date as a
            // short date string, and shows nothing when both are null.
            var grid = new Grid
            {
                Padding = FormThemes.ListItemPadding,
                ColumnSpacing = 0,
                RowSpacing = 0,
                RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Auto }
                }),
                ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Star },
                    { 2, GridLength.Auto }
                }),
                Children =
                {
                    new Grid
                    {
                        // A 24 by 24 box for the marker; the 15-unit left and 25-unit right
                        // margins set the gap before the title column.
                        WidthRequest = 24,
                        HeightRequest = 24,
                        Margin = new Thickness(15, 0, 25, 0),
                        Children =
                        {
                            new Ellipse
                            {
                                // Ellipse and check icon are stacked in the same cell; UpdateViews
                                // fills the ellipse and shows the 20 by 20 white check only when
                                // selected.
                                WidthRequest = 24,
                                HeightRequest = 24,
                                VerticalOptions = LayoutOptions.Center,
                                HorizontalOptions = LayoutOptions.Center,
                            }.Assign(out selectedShape),
                            new Image
                            {
                                VerticalOptions = LayoutOptions.Center,
                                HorizontalOptions = LayoutOptions.Center,
                                Source = SvgImageSource.FromSvgIcon("check", new Size(20, 20), tint: Color.White)
                            }.Assign(out selectedImage),
                        }
                    }
                       .RowCol(row: 0, column: 0, rowSpan: 2).Assign(out var selectionGrid),

                    new Label
                    {
                        LineBreakMode = LineBreakMode.TailTruncation,
                        FontSize = 16,
                    }.Assign(out title)
                        .RowCol(row: 0, column: 1, colSpan: 2)
                        .Bind(Label.TextProperty, nameof(ListHeader.TITLE), BindingMode.Default, converter: new FieldValueToStringConverter()),

                    new Label
                    {
                        LineBreakMode = LineBreakMode.TailTruncation,
                        FontSize = 14,
                    }.Assign(out subTitle)
                        .RowCol(row: 1, column: 1, colSpan: 1)
                        .Bind(Label.TextProperty, nameof(ListHeader.SUBTITLE), BindingMode.Default, converter: new FieldValueToStringConverter()),

                    new Label
                    {
                        LineBreakMode = LineBreakMode.TailTruncation,
                        FontSize = 14,
                    }.Assign(out sideDetail)
                        .RowCol(row: 1, column: 2, colSpan: 1)
                        .Bind(Label.TextProperty, nameof(ListHeader.SIDE_DETAIL), BindingMode.Default, convert: (FieldValue x) => x?.STRING_VALUE ?? x?.DATE_VALUE?.ToShortDateString()),
                }
            };

            this.View = grid;
            // Runs here so a new cell starts in the unselected look: an outlined circle with no
            // check.
            UpdateViews();

            // The tap is attached to the marker area only, so taps elsewhere on the row are left
            // to the list.
            selectionGrid.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    // Nothing is sent when the context is not an IBulkSelection; subscribers must
                    // listen for this exact key with IBulkSelection as the sender type.
                    var bulk = this.BindingContext as IBulkSelection;
                    if (bulk != null)
                    {
                        MessagingCenter.Send<IBulkSelection>(bulk, "Messaging_ToggleListSelectionMode");
                    }
                })
            });
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                UpdateViews();
            }
        }

        /// <summary>
        /// IsPending is set only when the new context is a ListHeader; any other context leaves the
        /// previous pending state as it was.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // bind IsPending to binding context
            var bindingAsObject = this.BindingContext as ListHeader;
            if (bindingAsObject != null)
            {
                // Pending means SIDE_DETAIL holds a non-empty string; a date-only side detail does
                // not count.
                this.IsPending = !string.IsNullOrEmpty(bindingAsObject.SIDE_DETAIL?.STRING_VALUE);
            }
        }


        bool isPending;
        public bool IsPending
        {
            get => isPending;
            set
            {
                isPending = value;
                // IsEnabled is set before UpdateViews because UpdateViews picks its colours from
                // it.
                this.IsEnabled = !value;
                UpdateViews();
            }
        }

        void UpdateViews()
        {
            // When disabled, both colours become TextColorDisabled; for example a pending,
            // selected row shows a filled disabled-colour circle with the white check.
            var primaryColor = this.IsEnabled ? PresentationTheme.CustomAppTheme.AccentColor : PresentationTheme.CustomAppTheme.TextColorDisabled;
            var basicColor = this.IsEnabled ? PresentationTheme.CustomAppTheme.TextColorPrimary : PresentationTheme.CustomAppTheme.TextColorDisabled;
            title.TextColor = basicColor;
            subTitle.TextColor = basicColor;
            sideDetail.TextColor = basicColor;

            // Selected means a filled circle with no stroke; unselected means an outline only, in
            // the same colour.
            if (IsSelected)
            {
                selectedShape.Fill = new SolidColorBrush(primaryColor);
                selectedShape.Stroke = null;
                selectedImage.IsVisible = true;
            }
            else
            {
                selectedShape.Fill = null;
                selectedShape.Stroke = new SolidColorBrush(primaryColor);
                selectedImage.IsVisible = false;
            }
        }
    }
}
