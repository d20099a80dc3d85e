/*
 * Lays out a milestone row within the TitleValueImageMoreView frame. The title and value stack on
 * the left, and the due date sits in a right-hand column spanning both rows. CreateContentView
 * supplies this grid and fills the base class's titleLabel and valueLabel. It also fills
 * dueDateLabel, which backs DateDue.
 */
using CSharpForMarkup;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NorvoNo
{
    public sealed class  MilestoneItemView : TitleValueImageMoreView
    {

        Label   dueDateLabel;

        public MilestoneItemView() : base()
        {
        }

        protected override View CreateContentView()
        {
            // Column 0 is star-sized and column 1 auto-sized. The due date therefore takes its
            // natural width, and the title and value truncate at the tail in the space left over.
            // The 10-unit right padding keeps the date off the edge.
            var content = new Grid
            {
                Padding = new Thickness(0, 0, 10, 0),
                ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Star },
                    { 1, GridLength.Auto },
                }),
                RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Auto },
                }),
                Children =
                    {
                        new Label
                        {
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            VerticalTextAlignment = TextAlignment.Center,
                            LineBreakMode = LineBreakMode.TailTruncation,
                        }
                        .Font(14)
                        .Assign(out titleLabel)
                        .RowCol(0, 0, 1, 1),

                        new Label
                        {
                            TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                            LineBreakMode = LineBreakMode.TailTruncation,
                        }
                        .Font(14)
                        .Assign(out valueLabel)
                        .RowCol(1, 0, 1, 1),

                        new Label
                        {
                            TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                            LineBreakMode = LineBreakMode.TailTruncation,
                            VerticalTextAlignment = TextAlignment.Center
                        }
                        .Font(14)
                        .Assign(out dueDateLabel)
                        .RowCol(0, 1, 1, 1).RowSpan(2),
                    }
            };

            return content;
        }

        /// <summary>
        /// Reads and writes the due date label directly, so it works only after CreateContentView
        /// has assigned dueDateLabel.
        /// </summary>
        public string  DateDue
        {
            get => dueDateLabel.Text;
            set => dueDateLabel.Text = value;
        }
    }

}
