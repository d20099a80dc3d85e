/*
 * Shows a list of key/value pairs as rows of a two-column grid, with keys in 2 of 5 width parts
 * and values in 3. The grid sits inside a RelativeLayout that centers it vertically, and the
 * layout has a separator that starts hidden. Setting Data rebuilds the rows only when there is no
 * data or the pair count changes. Otherwise it reuses the existing labels and only rewrites their
 * content. A value equal to the checked-box or empty-box glyph is shown as a disabled check box
 * instead of text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace NorvoNo
{
    public sealed class AuditLogItemView : EntityRenderItemView
    {
        Grid labelsGrid;
        BoxView separator;
        View tapArea;

        /// <summary>
        /// One entry per grid row, holding the key label, value label and check box; Data compares
        /// its count with the new pair count to decide whether rows must be rebuilt.
        /// </summary>
        readonly List<(Label Label, Label LabelValue, CheckBox CheckBox)> labels = new List<(Label Label, Label LabelValue, CheckBox CheckBox)>();

        public AuditLogItemView() : base()
        {
            // The RelativeLayout itself becomes tapArea, so TapArea covers the whole item.
            Content = new RelativeLayout().Assign(out tapArea)
                .AddChild(new Grid
                {
                    VerticalOptions = LayoutOptions.Center,
                    Padding = 0,
                    ColumnSpacing = 0,
                    RowSpacing = 4,
                    RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
                    {
                        { 0, GridLength.Auto },
                        { 1, GridLength.Auto }
                    }),
                    ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
                    {
                        { 0, new GridLength(2, GridUnitType.Star) },
                        { 1, new GridLength(3, GridUnitType.Star) }
                    }),
                }.Assign(out labelsGrid), Constraint.Constant(10), Constraint.RelativeToParent((p) =>
                {
                    // Y position is half the height left over, e.g. a parent 60 high and a grid
                    // measuring 40 gives y = 10. X is fixed at 10 and width is the parent width
                    // minus 20, leaving 10 on each side.
                    return ((p.Height - this.labelsGrid.Measure(p.Width, p.Height).Request.Height) / 2);
                }), Constraint.RelativeToParent(p => p.Width - 20), null)
                .AddSeparator(PresentationTheme.CustomAppTheme.SeparatorLineColor, out separator)
                .PaddingsForDetailView();
            // Separator is off by default; callers turn it on through ShowSeparator.
            ShowSeparator = false;
        }

        public bool ShowSeparator
        {
            get => separator.IsVisible;
            set => separator.IsVisible = value;
        }

        public View TapArea => tapArea;

        IEnumerable<KeyValuePair<string, string>> data;
        public IEnumerable<KeyValuePair<string, string>> Data
        {
            get => data;
            set
            {
                data = value;
                // Example: going from 3 pairs to 3 reuses the rows, while going from 3 to 4 clears
                // and recreates all four. Data is enumerated several times (Count, Any,
                // ElementAt), so it must yield the same items on each pass.
                var hasLayoutChanges = data is null || data.Count() != labels.Count;
                if (data is null || hasLayoutChanges)
                {
                    labels.Clear();
                    labelsGrid.Children.Clear();
                }
                // Empty data leaves the grid empty: either it was just cleared, or it already had
                // no rows.
                if (data?.Any() == true)
                {
                    if (hasLayoutChanges)
                    {
                        for (int i = 0; i < data.Count(); i++)
                        {
                            var labelKey = new Label()
                            {
                                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                FontSize = 12,
                                LineBreakMode = LineBreakMode.TailTruncation
                            };
                            var labelValue = new Label()
                            {
                                TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                                FontSize = 12,
                                LineBreakMode = LineBreakMode.TailTruncation
                            };
                            // A read-only check box shares column 1 of row i with the value label;
                            // the loop below keeps only one of the two visible.
                            var checkBox = new CheckBox { HorizontalOptions = LayoutOptions.Start };
                            checkBox.Color = PresentationTheme.CustomAppTheme.TextColorSecondary;

                            checkBox.IsEnabled = false;
                            checkBox.IsVisible = false;
                            checkBox.HeightRequest = 12;

                            var row = (labelKey, labelValue, checkBox);
                            labels.Add(row);
                            labelsGrid.Children.Add(row.labelKey, 0, i);
                            labelsGrid.Children.Add(row.labelValue, 1, i);
                            labelsGrid.Children.Add(row.checkBox, 1, i);
                        }
                        // Requests a new measure so the item resizes to the new number of rows.
                        InvalidateLayout();
                    }

                    // labels.Count equals the pair count here, so ElementAt(i) stays in range.
                    for (int i = 0; i < labels.Count; i++)
                    {
                        var row = labels[i];
                        var p = data.ElementAt(i);
                        row.Label.Text = p.Key;
                        if (string.Equals(p.Value, "☑", StringComparison.InvariantCulture))
                        {
                            row.LabelValue.IsVisible = false;
                            row.CheckBox.IsVisible = true;
                            row.CheckBox.IsChecked = true;
                        }
                        else if (string.Equals(p.Value, "☐", StringComparison.InvariantCulture))
                        {
                            row.LabelValue.IsVisible = false;
                            row.CheckBox.IsVisible = true;
                            row.CheckBox.IsChecked = false;
                        }
                        else
                        {
                            // Plain text also hides the check box, so a reused row that showed a
                            // glyph before switches back to text.
                            row.LabelValue.Text = p.Value;
                            row.LabelValue.IsVisible = true;
                            row.CheckBox.IsVisible = false;
                        }
                    }
                }
            }
        }
    }
}
