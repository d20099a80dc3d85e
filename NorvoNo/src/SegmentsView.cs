/*
 * A segmented selector: a grid row of equal-width columns, each holding a tappable labelled
 * segment keyed by a T value, above a one-unit shadow row. The constructor builds the grid and
 * fills it with grey placeholder boxes; callers replace them by calling ClearContents, then
 * AddSegment per key, then AppendShadow. A tap raises SelectionChanged with the segment's key and
 * then sets SelectedSegment, which re-colours each registered segment by comparing its key with
 * Equals.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using CSharpForMarkup;
using static CSharpForMarkup.DictRowHelpers;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
	public class SegmentsView<T> : ContentView
    {
        public Action<T> SelectionChanged;
        private Grid gridLayout;
        /// <summary>
        /// Holds one view per key; adding a key again replaces its map entry, but the earlier view
        /// stays in the grid and is no longer re-coloured.
        /// </summary>
        private Dictionary<T, SegmentItemView> keyToViewMap = new Dictionary<T, SegmentItemView>();

        /// <summary>
        /// Enum order gives the grid row indices: Segments is row 0, Shadow is row 1.
        /// </summary>
        enum Row { Segments, Shadow }

        public SegmentsView(int placeholdersCount = 3)
        {
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            // Set before ShowPlaceholders runs, because that method reads this count to decide how
            // many columns to add.
            PlaceholdersCount = placeholdersCount;
            Content = new Grid()
            {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Start,
                            ColumnSpacing = 0,
                            RowSpacing = 0,
                            RowDefinitions = DictRowHelpers.ToRowDefinitions<Row>(new Dictionary<Row, GridLength>()
                            {
                                [Row.Segments] = GridLength.Auto,
                                [Row.Shadow] = new GridLength(1, GridUnitType.Absolute),
                            })
            }.Assign(out gridLayout);
            ShowPlaceholders();
        }

        public int PlaceholdersCount { get; set; }

        /// <summary>
        /// Draws a half-transparent light grey line across columns 0 to span-1 of the shadow row;
        /// span should equal the current column count, since AddSegment adds no shadow itself.
        /// </summary>
        public void AppendShadow(int span)
        {
			Color color = new Color(Color.LightGray.R, Color.LightGray.G, Color.LightGray.B, 0.5);
            gridLayout.Children.Add(new BoxView { Color = color}.Row(Row.Shadow).Col(0, span:span));
        }

        public void ShowPlaceholders()
        {
            ClearContents();
            // With the default count of 3, this adds three star columns, each a third of the
            // width, and places a placeholder in columns 0, 1 and 2.
            for (int i = 0; i < PlaceholdersCount; i++) {
                gridLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
				gridLayout.Children.Add(CreatePlaceholderItem().RowCol(Row.Segments, i));
			}
            AppendShadow(PlaceholdersCount);
        }

        private static View CreatePlaceholderItem()
        {
            
            ContentView content = new ContentView()
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
				Padding = new Thickness(5, 5, 5, 10),
				Content = new BoxView() {WidthRequest = 45, HeightRequest = 18, Color = Color.LightGray}
			};
			return content;
        }

        public void ClearContents()
        {
            gridLayout.Children.Clear();
            gridLayout.ColumnDefinitions.Clear();
            keyToViewMap.Clear();
        }

        public void AddSegment(T key, string text, string automationId)
        {
            SegmentItemView segmentItemView = new SegmentItemView() {Text = text, AutomationId = automationId}.Tap(new Command(()=> OnSegmentViewSelectionChanged(key)));
            // The column index is the current child count, so it is only the segment's position
            // when the grid holds segments alone. After ClearContents and two AddSegment calls the
            // count is 2 and the third segment lands in column 2. Left after ShowPlaceholders with
            // three placeholders plus the shadow, the count is 4.
            int counter = gridLayout.Children.Count;
            gridLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star});
            gridLayout.Children.Add(segmentItemView.RowCol(Row.Segments, counter));
            keyToViewMap[key] = segmentItemView;
        }

        void OnSegmentViewSelectionChanged(T selection)
        {
            // Listeners run before SelectedSegment changes, so reading it inside a handler still
            // yields the previous selection.
            SelectionChanged?.Invoke(selection);
            SelectedSegment = selection;
        }

        T selectedSegment;
        public T SelectedSegment
        {
            get => selectedSegment;
            set
            {
                selectedSegment = value;
                // Only taps raise SelectionChanged; assigning this property in code just
                // re-renders the segments.
                RenderSelected();
            }
        }

        /// <summary>
        /// Dictionary keys cannot be null, so Equals always has a receiver; when the selection is a
        /// default such as null, no key matches and every segment shows as unselected.
        /// </summary>
        public void RenderSelected()
        {
            foreach (KeyValuePair<T, SegmentItemView> entry in keyToViewMap)
            {
                entry.Value.Selected = entry.Key.Equals(selectedSegment);
            }
        }

        /// <summary>
        /// A 35-unit-high relative layout with a centred label filling it and a 2-unit indicator
        /// bar placed at y = Height - 2 across the full width.
        /// </summary>
        private class SegmentItemView : ContentView
        {
            public SegmentItemView()
            {
				HorizontalOptions = LayoutOptions.FillAndExpand;
                VerticalOptions = LayoutOptions.Start;
                
                Content = new RelativeLayout()
                {
                    HeightRequest = 35
                }
                .FillExpandH()
                .Top()
                .AddChild(
                    new ContentView
                    {
                        Content = new Label()
                        {

                        }
                        .Font(size: 14)
                        .Center().Assign(out label)
                    },
                    null,
                    null,
                    Constraint.RelativeToParent(p => p.Width),
                    Constraint.RelativeToParent(p => p.Height))
                .AddChild(
                    new BoxView() { HeightRequest = 2 }.Top().Assign(out selectedIndicator),

                    null,
                    Constraint.RelativeToParent(p => p.Height - 2),
                    Constraint.RelativeToParent(p => p.Width));

                // Applies the unselected colours at construction; label and selectedIndicator are
                // already set through Assign in the layout above.
                UpdatedSelected();
            }
            Label label;

            public string Text
            {
                get => label.Text;
                set => label.Text = value;
            }

            BoxView selectedIndicator;

            bool selected;
            public bool Selected
            {
                get => selected;
                set
                {
                    selected = value;
                    UpdatedSelected();
                }
            }

            void UpdatedSelected()
            {
				// A selected segment shows the bar and label in the primary text colour; an
				// unselected one hides the bar and uses the tertiary colour for the label.
				selectedIndicator.Color = selected ? PresentationTheme.CustomAppTheme.TextColorPrimary : Color.Transparent;
                label.TextColor = selected
                    ? PresentationTheme.CustomAppTheme.TextColorPrimary
                    : PresentationTheme.CustomAppTheme.TextColorTertiary;
            }
        }
    }
}
