/*
 * Renders a list of key/value string pairs as a two-column grid of small labels, with keys on the
 * left and values on the right. The grid sits inside a relative layout that is also exposed as the
 * tap area and that carries a separator line. Setting Data rebuilds the label pairs only when the
 * number of entries differs from the number already built. Otherwise the existing labels are
 * reused and only their texts are rewritten. The separator starts hidden and is toggled through
 * ShowSeparator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
    public class GridItemView : EntityRenderItemView
    {
        private Grid labelsGrid;
        private BoxView separator;
        private IEnumerable<KeyValuePair<string, string>> data;
        /// <summary>
        /// One (key label, value label) pair per grid row; its Count is what the Data setter
        /// compares against to decide whether to rebuild.
        /// </summary>
        private List<(Label label, Label value)> labels = new List<(Label label, Label value)>();

        public GridItemView()
        {
            // The grid sits 10 units from the left and takes the parent width minus 20, leaving 10
            // on each side. It is centred vertically by measuring it: with a parent 100 high and a
            // grid measuring 40, y = (100 - 40) / 2 = 30. The 2* and 3* columns give keys 40% and
            // values 60% of the width.
            Content = XamarinFormsMarkupExtensions.Assign(new RelativeLayout(), out tapArea)
                .AddChild(XamarinFormsMarkupExtensions.Assign(new Grid{
                    VerticalOptions = LayoutOptions.Center,
                    Padding = 0,
                    ColumnSpacing = 0,
                    RowSpacing = 4,
                    RowDefinitions = new Dictionary<int, GridLength>
                    {
                        { 0, GridLength.Auto },
                        { 1, GridLength.Auto },
                    }.ToRowDefinitions(),
                    ColumnDefinitions = new Dictionary<int, GridLength>
                    {
                        { 0, new GridLength(2, GridUnitType.Star) },
                        { 1, new GridLength(3, GridUnitType.Star) },
                    }.ToColumnDefinitions(),
                }, out labelsGrid), Constraint.Constant(10),  Constraint.RelativeToParent(p => (p.Height - labelsGrid.Measure(p.Width, p.Height).Request.Height) / 2), Constraint.RelativeToParent(p => p.Width - 20), null)
                .AddSeparator(PresentationTheme.CustomAppTheme.SeparatorLineColor, out separator)
                .PaddingsForDetailView();
            
            // Separator is hidden until a caller turns it on.
            ShowSeparator = false;
        }
        
        public bool ShowSeparator
        {
            get { return separator.IsVisible; }
            set { separator.IsVisible = value; }
        }

        private View tapArea;
        public View TapArea => tapArea;

        public IEnumerable<KeyValuePair<string, string>> Data
        {
            get { return data; }
            set
            {
                data = value;

                // For null data the lifted comparison null != labels.Count is true, so null always
                // clears the grid. Example: with 3 existing pairs, new data of 3 entries gives
                // false and the labels are kept, while data of 2 entries gives true.
                var valueCountChanged = data?.Count() != labels.Count;
                
                if (data == null || valueCountChanged)
                {
                    labels.Clear();
                    labelsGrid.Children.Clear();
                }
                
                // Empty data stops here: the grid was already cleared above if it held pairs, and
                // nothing is added.
                if(data?.Any()== true)
                {
                    if (valueCountChanged)
                    {
                        for (int i = 0; i < data.Count(); i++)
                        {
                            (Label label, Label value) pair = (new Label
                            {
                                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                FontSize = 12,
                                LineBreakMode = LineBreakMode.MiddleTruncation,
                            },
                            new Label
                            {
                                TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                                FontSize = 12,
                                LineBreakMode = LineBreakMode.MiddleTruncation,
                            });
                        
                            labels.Add(pair);
                            
                            // Entry i goes into row i, with the key in column 0 and the value in
                            // column 1.
                            labelsGrid.Children.Add(pair.label, 0, i);
                            labelsGrid.Children.Add(pair.value, 1, i);
                        }
                        
                        InvalidateLayout();
                    }
                    
                    // Runs on every non-empty assignment, rebuilt or not, so a same-sized update
                    // only changes texts. labels.Count equals the entry count here, so
                    // ElementAt(i) stays in range.
                    for (int i = 0; i < labels.Count; i++)
                    {
                        var item = labels[i];
                        var sourceItem = data.ElementAt(i);
                        item.label.Text = sourceItem.Key;
                        item.value.Text = sourceItem.Value;
                    }
                }
            }
        }
    }
}
