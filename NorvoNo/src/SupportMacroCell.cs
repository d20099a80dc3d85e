/*
 * Builds a support-macro list row: a vertical stack with a title, a subtitle prefixed with "#",
 * and a small right-aligned grey badge for SIDE_DETAIL, plus a separator line along the bottom
 * edge. All values come from ListHeader fields, through converters or inline conversion.
 */
using NorvoNo.BL;
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
    public class SupportMacroCell : ViewCell
    {

        public SupportMacroCell()
        {
            // A RelativeLayout lets the separator overlay the stack at a computed position instead
            // of taking space in it. The stack's width is tied to the parent width and its other
            // constraints are left unset. The subtitle always gets the "#" prefix, so a null value
            // shows just "#". The badge label's visibility comes from
            // FieldValueIsVisibleConverter.
            var grid = new RelativeLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            }
            .AddChild(
                new StackLayout {
                    Margin = FormThemes.ListItemPadding,
                    VerticalOptions = LayoutOptions.Center,
                    Orientation = StackOrientation.Vertical,
                    Children = {
                        new Label {
                                // Title uses the primary text colour and list title size, and tail
                                // truncation keeps it to one line.
                                TextColor        = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                FontSize         = FormThemes.ListItemTitleSize,
                                LineBreakMode    = LineBreakMode.TailTruncation,
                        }.Bind(Label.TextProperty, nameof(ListHeader.TITLE), converter: new FieldValueToStringConverter()),

                        new Label {
                                TextColor        = PresentationTheme.CustomAppTheme.TextColorSecondary,
                                FontSize         = FormThemes.ListItemSubTitleSize,
                                LineBreakMode    = LineBreakMode.TailTruncation,
                        }.Bind(Label.TextProperty, nameof(ListHeader.SUBTITLE), convert: (FieldValue x)=> $"#{x?.STRING_VALUE}" ),

                        new Frame {
                            HorizontalOptions = LayoutOptions.End,
                            CornerRadius = 4,
                            HasShadow = false,
                            IsClippedToBounds = true,
                            BackgroundColor = FormThemes.GrayLight,
                            Padding = 2,
                            Margin = 0,
                            Content = new Label {
                                TextColor        = Color.White,
                                FontSize         = FormThemes.ListItemSubTitleSize,
                                LineBreakMode    = LineBreakMode.TailTruncation,
                            }.Bind(Label.IsVisibleProperty, nameof(ListHeader.SIDE_DETAIL), converter: new FieldValueIsVisibleConverter())
                             .Bind(Label.TextProperty, nameof(ListHeader.SIDE_DETAIL), converter: new FieldValueToStringConverter())
                        },
                    } 
                },
                null, 
                null, 
                Constraint.RelativeToParent((RelativeLayout p) => p.Width ),
                null)
            .AddChild(
                new BoxView {
                    Color = PresentationTheme.CustomAppTheme.SeparatorLineColor 
                },
                Constraint.Constant(0),
                Constraint.RelativeToParent((RelativeLayout p) => p.Height - FormThemes.SeparatorHeight),
                Constraint.RelativeToParent((RelativeLayout p) => p.Width),
                Constraint.Constant(FormThemes.SeparatorHeight)
            );
            // Separator sits at x 0 and y equal to parent height minus SeparatorHeight, full width
            // and SeparatorHeight tall; for example, with a 60-unit row and a 1-unit separator it
            // is drawn at y 59.
            View = grid;
        }
    }
}
