/*
 * Builds a one-line card for an opportunity line item, with the product name on the left, quantity
 * and unit price stacked on the right, and a more-options control at the right edge. The
 * constructor lays everything out in a RelativeLayout, whose child constraints are recomputed from
 * the parent's size, and keeps references to the labels, the options view and the separator.
 * Callers then fill the card through ProductName and SetValues, and wire the options menu through
 * properties that read and write the stored child views directly.
 */
using System.Collections.Generic;
using System.Windows.Input;
using CSharpForMarkup;

using NorvoNo.Reference;
using NorvoNo.ViewModels;
using Xamarin.Forms;

namespace NorvoNo
{
	public class RelatedOpportunityLineItemView : EntityRenderItemView
	{
        public RelatedOpportunityLineItemView()
        {
            HeightRequest = FormThemes.TitleCardHeight;

            // The options view sits 10 units in from the right edge and is centred vertically by
            // measuring it against the parent; for a 400-wide parent and a 40-wide options view,
            // its x is 350.
            var container = new RelativeLayout().Assign(out tapArea)
                .FillExpandV()
                .AddChild(new MoreOptionsView().Assign(out moreOptionsView),
                    Constraint.RelativeToParent(p => p.Width - moreOptionsView.Measure(p.Width, p.Height).Request.Width - 10.0),
                    Constraint.RelativeToParent(p => (p.Height - moreOptionsView.Measure(p.Width, p.Height).Request.Height) / 2.0));

            var labelContainer = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                RowSpacing = 0.0,
                ColumnSpacing = 0.0,

                RowDefinitions = new Dictionary<Row, GridLength>
                {
                    { Row.Quantity, GridLength.Auto },
                    { Row.SalePrice, GridLength.Auto }
                }.ToRowDefinitions(),

                ColumnDefinitions = new Dictionary<Col, GridLength>
                {
                    { Col.Left, GridLength.Star },
                    { Col.Right, GridLength.Star }
                }.ToColumnDefinitions(),

                Children =
                {
                    new Label    {
                        // The product name spans both rows so it stays centred beside the two
                        // stacked values.
                        HorizontalTextAlignment = TextAlignment.Start,
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                    }.Font(size: 14.0).Col(Col.Left).Row(Row.Quantity).RowSpan(2)
                    .Assign(out productNameLabel),

                    new Label    {
                        HorizontalTextAlignment = TextAlignment.End,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                    }.Font(size: 12.0).Col(Col.Right).Row(Row.Quantity)
                    .Assign(out quantityLabel),

                    new Label    {
                        HorizontalTextAlignment = TextAlignment.End,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                    }.Font(size: 12.0).Col(Col.Right).Row(Row.SalePrice)
                    .Assign(out unitPriceLabel)
                }
            };

            // The label grid starts at x 10 and is as wide as the parent minus the options view
            // and 20 units, so with the 400 and 40 figures it fills 10 to 350 and ends where the
            // options view begins.
            Content = container.AddChild(labelContainer.Assign(out this.labelContainer), 
                Constraint.Constant(10.0),
                Constraint.RelativeToParent(p => (p.Height - labelContainer.Measure(p.Width, p.Height).Request.Height) / 2.0),
                Constraint.RelativeToParent(p => p.Width - moreOptionsView.Width - 20.0))
                .AddSeparator(PresentationTheme.CustomAppTheme.SeparatorLineColor, out separator);

            // Must follow AddSeparator, because that call is what assigns the separator field this
            // setter reads.
            ShowSeparator = false;
        }

        public List<ActionOption> MoreOptions
        {
            get { return moreOptionsView.MoreOptions; }
            set { moreOptionsView.MoreOptions = value; }
        }

        public bool MoreIsVisible
        {
            get { return moreOptionsView.IsVisible; }
            set { moreOptionsView.IsVisible = value; }
        }

        public ICommand MoreOptionSelectedCommand
        {
            get { return moreOptionsView.MoreOptionSelectedCommand; }
            set { moreOptionsView.MoreOptionSelectedCommand = value; }
        }

        public bool ShowSeparator
        {
            get { return separator.IsVisible; }
            set { separator.IsVisible = value; }
        }

        /// <summary>
        /// Returns the RelativeLayout that holds every child, not a single label.
        /// </summary>
        public View TapArea
        {
            get { return tapArea; }
        }

        public string ProductName
        {
            get { return productNameLabel.Text; }
            set { productNameLabel.Text = value; }
        }

        public void SetValues(string quantity, string unitPrice)
        {
            // Concatenation turns a null quantity into "x " rather than throwing; "3" shows as "x
            // 3", and a null unit price shows as empty text.
            quantityLabel.Text = "x " + quantity;
            unitPriceLabel.Text = unitPrice ?? string.Empty;
        }

        private Label productNameLabel;
        private MoreOptionsView moreOptionsView;
        private View tapArea;

        private BoxView separator;
        private Label quantityLabel;
        private Label unitPriceLabel;

        private Grid labelContainer;

        enum Col { Left, Right }
        /// <summary>
        /// Row.SalePrice is the row that holds the unit price label.
        /// </summary>
        enum Row { Quantity, SalePrice }
    }
}
