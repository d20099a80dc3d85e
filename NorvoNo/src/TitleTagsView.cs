/*
 * Shows a localized heading above a clipping grid that overlays a wrapping row of tag views with a
 * "…" label panel. In the collapsed state the grid is cut to one tag's height. The ellipsis then
 * sits after the last first-line tag or at a limit near the right edge, a spacer is inserted after
 * that tag, and the tag may be shrunk if it crosses the limit. Expanding removes the height
 * request and undoes these changes. Each tap toggles the state, and each size change reapplies the
 * current state and caps every tag's width. Setting Tags rebuilds the tag views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class TitleTagsView : EntityRenderItemView
    {
        FlexLayout flexLayout;
        Grid contentView;
        Label moreLabel;
        ContentView moreLabelContentView;
        View spacer;

        public TitleTagsView()
        {
            // The backing field is set directly because the property setter reads laid-out
            // children, which do not exist yet.
            toggleState = ToggleState.Collapsed;
            // Starts empty rather than null, so the getter returns an empty sequence until Tags is
            // assigned.
            tags = Enumerable.Empty<string>();

            Content = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    new Label {TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, Text = "TitleTagsView.Title".ToLocalized()}
                        .Font(size:14),


                    new Grid
                    {
                        Padding = 0,
                        Margin = 0,
                        IsClippedToBounds = true,
                        Children =
                        {
                                new FlexLayout
                                {
                                    // Row direction with wrapping lays tags out into wrapped
                                    // lines inside the clipping grid.
                                    Direction = FlexDirection.Row,
                                    FlowDirection = FlowDirection.LeftToRight,
                                    Wrap= FlexWrap.Wrap,
                                    AlignContent= FlexAlignContent.Start,
                                    AlignItems = FlexAlignItems.Center,
                                    JustifyContent = FlexJustify.Start
                                }.Assign(out flexLayout),

                                new ContentView
                                {
                                    BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                                    Content = new Label
                                    {
                                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, Text = "…",
                                        VerticalTextAlignment = TextAlignment.Center,
                                        HorizontalTextAlignment = TextAlignment.Start
                                    }
                                    .Font(size:14)
                                    .Left()
                                    .CenterV().Assign(out moreLabel)
                                }.FillExpand().Assign(out moreLabelContentView)
                        }
                    }.Assign (out contentView)
                }
            }.PaddingsForDetailView();
            // A transparent box 14 units high; it is not placed here, because collapsing inserts
            // it after the last first-line tag.
            spacer = new BoxView { BackgroundColor = Color.Transparent, HeightRequest = 14, HorizontalOptions = LayoutOptions.FillAndExpand };
            this.Tap(OnContentViewTapped);

            // Subscribes to this view's own SizeChanged, so both the state and the tag widths are
            // recomputed whenever the view is resized.
            SizeChanged += FlexLayout_SizeChanged;
        }

        void FlexLayout_SizeChanged(object sender, EventArgs e)
        {
            // Reassigning the current state reruns the setter, so positions are recalculated
            // against the new bounds.
            ToggleState = toggleState;
            // Runs even when the setter returned early, so the width cap still follows the new
            // flex width.
            UpdateTagViews();
        }

        void OnContentViewTapped(object obj)
        {
            if (ToggleState == ToggleState.Collapsed)
            {
                ToggleState = ToggleState.Expanded;
            }
            else
            {
                ToggleState = ToggleState.Collapsed;
            }
        }

        ToggleState toggleState;

        /// <summary>
        /// Records the tag shrunk while collapsed, so expanding can restore its auto (-1) widths.
        /// </summary>
        TagView adjustedTagView;

        public ToggleState ToggleState
        {
            get { return toggleState; }
            set
            {
                // The setter relies on laid-out bounds, so before layout every child's bounds are
                // still zero.
                var first = flexLayout.Children.FirstOrDefault();
                var last = flexLayout.Children.LastOrDefault();
                // hide button if all tags are seen
                if (first == null || last == null || first.Bounds.Bottom >= last.Bounds.Bottom)
                {
                    moreLabelContentView.IsVisible = false;
                    return;
                }

                toggleState = value;
                UpdateTagViews();

                if (toggleState == ToggleState.Expanded)
                {
                    // -1 clears the height request, letting the grid grow to show every wrapped
                    // line.
                    contentView.HeightRequest = -1;
                    moreLabelContentView.IsVisible = false;
                    moreLabelContentView.TranslationX = 0;

                    if (adjustedTagView != null)
                    {
                        adjustedTagView.WidthRequest = -1;
                        adjustedTagView.Content.WidthRequest = -1;
                        adjustedTagView = null;
                    }

                    if (spacer.Parent != null)
                    {
                        flexLayout.Children.Remove(spacer);
                    }
                }
                else
                {
                    // Limiting the grid to the first tag's height lets clipping show only the
                    // first line.
                    contentView.HeightRequest = first.Bounds.Height;
                    // Puts the ellipsis its own width plus 10 units left of the grid's right
                    // bound; for example, Right 360 and a label width of 20 give 330.
                    double limit = contentView.Bounds.Right - moreLabel.Width - 10;

                    // Children with Y equal to 0 form the first line, and the one with the largest
                    // X is its rightmost; the cast yields null when that child is not a TagView.
                    var lastRowTag = flexLayout
                        .Children
                        .Where(x => x.Y == 0)
                        .OrderBy(x => x.X)
                        .LastOrDefault() as TagView;

                    moreLabelContentView.IsVisible = true;
                    moreLabelContentView.TranslationX = limit;

                    if (lastRowTag != null)
                    {
                        // If the tag ends before the limit, the ellipsis moves left to sit
                        // directly after it.
                        if (lastRowTag.X + lastRowTag.Width < limit)
                        {
                            moreLabelContentView.TranslationX = lastRowTag.X + lastRowTag.Width;
                        }

                        // The spacer is inserted once per collapse, because expanding removes it
                        // again.
                        if (spacer.Parent == null)
                        {
                            int idx = flexLayout.Children.IndexOf(lastRowTag);
                            flexLayout.Children.Insert(idx + 1, spacer);

                            double tagRightEnd = lastRowTag.X + lastRowTag.Width;
                            double moreLabelRightEnd = moreLabel.X + moreLabel.Width;
                            // Only one tag is shrunk, and only when it crosses the limit. Its
                            // width becomes its right end minus moreLabel's X plus Width; for
                            // example, 350 − 30 gives 320.
                            if (adjustedTagView == null && tagRightEnd > limit)
                            {
                                adjustedTagView = lastRowTag;
                                double difference = tagRightEnd - moreLabelRightEnd;
                                adjustedTagView.WidthRequest = difference;
                                adjustedTagView.Content.WidthRequest = difference;
                            }
                        }
                    }
                }
            }
        }

        void UpdateTagViews()
        {
            // Each tag's maximum width is the flex width minus the ellipsis width; for example,
            // 300 − 20 gives 280.
            double limit = flexLayout.Width - moreLabel.Width;
            foreach (var view in flexLayout.Children)
            {
                var tagView = view as TagView;
                // Skips children that are not tag views, such as the spacer.
                if (tagView != null)
                {
                    tagView.MaximumWidth = limit;
                }
            }
        }

        IEnumerable<string> tags;

        public IEnumerable<string> Tags
        {
            get => tags;
            set
            {
                tags = value;
                flexLayout.Children.Clear();

                // A null value is stored as is, so the getter then returns null and the layout
                // stays empty.
                if (value == null)
                    return;

                foreach (var tag in value)
                {
                    // New tags truncate at the tail; their width cap is applied by UpdateTagViews
                    // on the next size change or toggle.
                    flexLayout.Children.Add(
                        new TagView(
                        )
                        {
                            Value = tag,
                            TagColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.Start,
                            LineBreakMode = LineBreakMode.TailTruncation
                        });
                }
            }
        }
    }
}
