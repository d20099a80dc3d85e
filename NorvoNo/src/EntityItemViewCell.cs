/*
 * Builds a list row for an entity header that supports bulk selection. A rounded highlight box
 * sits behind a relative layout that holds an avatar on the left and up to four text lines on the
 * right. OnConvertAvatar rebuilds the avatar from the whole binding context, showing either a
 * remote image or a coloured initial letter. Tapping the avatar publishes a MessagingCenter
 * message so a subscriber can toggle selection mode. The IsSelected property, which nothing in
 * this cell sets itself, shows or hides the highlight box and the check overlay on the avatar
 * together.
 */
using System;
using System.Linq;
using CSharpForMarkup;
using NorvoNo.BL;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace NorvoNo
{
    public class EntityItemViewCell : ViewCell, IBulkSelectionCell
    {
        /// <summary>
        /// Check-mark overlay stacked on the avatar's grid cell; it starts hidden and only the
        /// IsSelected setter changes it.
        /// </summary>
        readonly View selectionIcon;
        /// <summary>
        /// Rounded highlight added first to the outer grid so it lies beneath the row content; its
        /// visibility mirrors isSelected.
        /// </summary>
        readonly BoxView isSelectedBackgroundIndicator;
        /// <summary>
        /// Backing value for IsSelected; the two indicator views are updated explicitly in the
        /// setter rather than bound to this field.
        /// </summary>
        bool isSelected;

        /// <summary>
        /// The whole view tree is built once here; per-item content reaches it only through
        /// bindings against BindingContext, plus the IsSelected setter.
        /// </summary>
        public EntityItemViewCell()
        {
            // The outer grid has one star cell, so the highlight box and the relative layout
            // overlap exactly, and child order puts the box underneath. The avatar group sits at x
            // = 5 and is centred vertically as (parent height − AvatarSize) / 2; e.g. if
            // AvatarSize were 40 and the row 72 high, y = 16. The text grid starts AvatarSize + 15
            // right of the avatar's X, is centred by measuring its own requested height, and gets
            // the width left after the avatar's X, its width and a 15-unit gap.
            View = new Grid
            {
                ColumnDefinitions = DictRowHelpers.ToColumnDefinitions<int>(new()
                {
                    { 0, GridLength.Star }
                }),
                RowDefinitions = DictRowHelpers.ToRowDefinitions<int>(new()
                {
                    { 0, GridLength.Star }
                }),
                Children =
                {
                    new BoxView
                    {
                        // Hidden by default; the IsSelected setter drives it afterwards.
                        IsVisible = false,
                        Color = PresentationTheme.CustomAppTheme.BulkSelectionHighlightColor,
                        CornerRadius = 5,
                        Margin = 5
                    }.RowCol(0, 0)
                    .Assign(out isSelectedBackgroundIndicator),
                    new RelativeLayout
                    {
                        Margin = FormThemes.ListItemPadding,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    }.RowCol(0, 0)
                    .AddChild(
                        new Grid
                        {
                            ColumnDefinitions = DictRowHelpers.ToColumnDefinitions<int>(new()
                            {
                                { 0, GridLength.Star }
                            }),
                            RowDefinitions = DictRowHelpers.ToRowDefinitions<int>(new()
                            {
                                { 0, GridLength.Star }
                            }),
                            Children =
                            {
                                new ContentView
                                {
                                    // Avatar holder bound to "." so OnConvertAvatar receives the
                                    // whole BindingContext and swaps in a new Image or Label
                                    // whenever the context changes; the check overlay that follows
                                    // shares its grid cell and covers it when selected.
                                    Padding = 0,
                                    Margin = 0,
                                    WidthRequest = FormThemes.AvatarSize,
                                    HeightRequest = FormThemes.AvatarSize
                                }.Assign(out View avatarView)
                                .Bind(
                                    ContentView.ContentProperty,
                                    ".",
                                    BindingMode.OneWay,
                                    OnConvertAvatar),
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
                                        Margin = 10,
                                        Source = SvgImageSource.FromSvgIcon("check",
                                            new Size(14, 14),
                                            false,
                                            null,
                                            Color.White)
                                    }
                                }.Assign(out selectionIcon)
                            },
                        }.Assign(out Grid avatarGrid),
                        Constraint.Constant(5),
                        Constraint.RelativeToParent(parent => (parent.Height - FormThemes.AvatarSize) / 2))
                    .AddChild(
                        new Grid
                        {
                            Margin = 0,
                            Padding = 0,
                            RowSpacing = 0,
                            ColumnSpacing = 5,
                            VerticalOptions = LayoutOptions.Center,
                            RowDefinitions = DictRowHelpers.ToRowDefinitions<int>(new()
                            {
                                { 0, GridLength.Auto },
                                { 1, GridLength.Auto },
                                { 2, GridLength.Auto },
                            }),
                            ColumnDefinitions = DictRowHelpers.ToColumnDefinitions<int>(new()
                            {
                                { 0, GridLength.Star },
                                { 1, GridLength.Auto }
                            }),
                            Children =
                            {
                                new Label
                                {
                                    // The title spans both columns of row 0 and also carries the
                                    // item's AutomationId. Each of the four labels derives its
                                    // visibility from the same field it displays, so a hidden
                                    // label leaves its Auto row empty. Row 2 is shared:
                                    // SUBSUBTITLE on the left and SIDE_DETAIL right-aligned in the
                                    // Auto column.
                                    FontSize = FormThemes.ListItemTitleSize,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                    LineBreakMode = LineBreakMode.TailTruncation
                                }.RowCol(0, 0, 1, 2)
                                .Bind(AutomationIdProperty, "AutomationId")
                                .Bind(Label.TextProperty,
                                    "TITLE",
                                    converter: new FieldValueToStringConverter())
                                .Bind(VisualElement.IsVisibleProperty,
                                    "TITLE",
                                    converter: new FieldValueIsVisibleConverter()),
                                new Label
                                {
                                    FontSize = FormThemes.ListItemSubTitleSize,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                                    LineBreakMode = LineBreakMode.TailTruncation
                                }.RowCol(1, 0, 1, 2)
                                .Bind(Label.TextProperty,
                                    "SUBTITLE",
                                    converter: new FieldValueToStringConverter())
                                .Bind(VisualElement.IsVisibleProperty,
                                    "SUBTITLE",
                                    converter: new FieldValueIsVisibleConverter()),
                                new Label
                                {
                                    FontSize = FormThemes.ListItemSubTitleSize,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                                    LineBreakMode = LineBreakMode.TailTruncation
                                }.RowCol(2, 0)
                                .Bind(Label.TextProperty,
                                    "SUBSUBTITLE",
                                    converter: new FieldValueToStringConverter())
                                .Bind(VisualElement.IsVisibleProperty,
                                    "SUBSUBTITLE",
                                    converter: new FieldValueIsVisibleConverter()),
                                new Label
                                {
                                    FontSize = FormThemes.ListItemSubTitleSize,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                                    LineBreakMode = LineBreakMode.TailTruncation,
                                    HorizontalOptions = LayoutOptions.End
                                }.RowCol(2, 1)
                                .Bind(Label.TextProperty,
                                    "SIDE_DETAIL",
                                    converter: new FieldValueToStringConverter())
                                .Bind(VisualElement.IsVisibleProperty,
                                    "SIDE_DETAIL",
                                    converter: new FieldValueIsVisibleConverter())
                            }
                        }.Assign(out Grid itemsGrid),
                        Constraint.RelativeToView(avatarGrid, (p, v) => v.X + FormThemes.AvatarSize + 15),
                        Constraint.RelativeToParent(p => (p.Height - itemsGrid.Measure(p.Width, p.Height).Request.Height) / 2),
                        Constraint.RelativeToView(avatarGrid, (p, v) => p.Width - v.X - v.Width - 15))
                }
            };

            // Only the avatar is tappable. The command reads BindingContext at tap time, not at
            // construction, so it acts on whichever item the cell shows at that moment.
            avatarView.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    //send message that bulk selection mode is toggled only if the current selection cell has bulk selection
                    if (BindingContext is IBulkSelection selectedItem)
                    {
                        // The item itself is the sender, so subscribers must listen for this exact
                        // message name with IBulkSelection as the sender type. A context that does
                        // not implement IBulkSelection sends nothing.
                        MessagingCenter.Send(selectedItem, "Messaging_ToggleListSelectionMode");
                    }
                })
            });

        }

        /// <summary>
        /// Selection state for bulk selection mode; no property change is raised, and the setter
        /// updates both indicator views directly.
        /// </summary>
        public bool IsSelected
        {
            get => this.isSelected;
            set
            {
                this.isSelected = value;
                // Both indicators are assigned even when the value is unchanged; they start
                // hidden, matching the default of false.
                this.isSelectedBackgroundIndicator.IsVisible = value;
                this.selectionIcon.IsVisible = value;
            }
        }

        /// <summary>
        /// Chooses the avatar view for the current context. An Image is returned only when the
        /// header's ICON has a non-null IMAGE_URL; a null header, or a header without that URL,
        /// falls through to the letter Label.
        /// </summary>
        View OnConvertAvatar(BL.ListHeader listHeader)
        {
            if (listHeader != null)
            {
                if (listHeader.ICON?.IMAGE_URL != null)
                {
                    // The Image binds ICON again instead of reusing the URL just checked, reading
                    // it through the binding context that the Image inherits from the cell.
                    return new Image()
                    {
                        BackgroundColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                        VerticalOptions = LayoutOptions.Center,
                        WidthRequest = FormThemes.AvatarSize,
                        HeightRequest = FormThemes.AvatarSize,
                        Clip = FormThemes.ClipAvatar,
                    }.Bind(Image.SourceProperty,
                            "ICON", BindingMode.OneWay,
                            (IconValue x) =>
                            {
                                // A null URL or a string that the Uri constructor rejects lands in
                                // the catch and leaves the image without a source, so only the
                                // tertiary background shows.
                                try
                                {
                                    return ImageSource.FromUri(new(x?.IMAGE_URL));
                                }
                                catch (Exception)
                                {
                                    return null;
                                }
                            });
                }
            }

            // Fallback avatar: the upper-cased first character of TITLE on a background that
            // FormThemes.LetterColor picks from the raw first character. A null TITLE or
            // STRING_VALUE gives null text and passes null to LetterColor. E.g. TITLE "apple"
            // shows "A", with the colour chosen for 'a'.
            return new Label
            {
                WidthRequest = FormThemes.AvatarSize,
                HeightRequest = FormThemes.AvatarSize,
                Clip = FormThemes.ClipAvatar,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            }.Bind(Label.TextProperty,
                "TITLE",
                converter: (FieldValue x) => x?.STRING_VALUE?.ToUpper().FirstOrDefault().ToString())
            .Bind(VisualElement.BackgroundColorProperty,
                "TITLE",
                converter: (FieldValue x) => FormThemes.LetterColor(x?.STRING_VALUE?.FirstOrDefault()));
        }
    }
}
