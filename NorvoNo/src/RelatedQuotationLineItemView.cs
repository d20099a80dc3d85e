/*
 * Builds a taller card for a quotation line item: the product name on the left and, on the right,
 * quantity, unit price and discount above a thin rule and a bold total, with a more-options
 * control at the right edge. The constructor places the options view and a label grid in a
 * RelativeLayout whose constraints are recomputed from the parent's size, then adds a bottom
 * separator that starts hidden. Callers set the text through ProductName and SetValues, and
 * configure the options menu through properties that forward to the stored MoreOptionsView.
 */
using System.Collections.Generic;
using System.Windows.Input;
using CSharpForMarkup;

using NorvoNo.Reference;
using NorvoNo.ViewModels;
using Xamarin.Forms;

namespace NorvoNo
{
	public class RelatedQuotationLineItemView : EntityRenderItemView
	{
        public RelatedQuotationLineItemView()
        {
            // Uses the tall card height because the right column stacks five rows instead of two.
            HeightRequest = FormThemes.TitleCardHeightTall;

            // The RelativeLayout itself becomes tapArea; the options view is placed 10 units in
            // from the right edge and centred vertically from its measured size, for example at y
            // 20 when a 70-high parent holds a 30-high control.
            var container = new RelativeLayout().Assign(out tapArea)
                .FillExpandV()
                .AddChild(new MoreOptionsView().Assign(out moreOptionsView),
                    Constraint.RelativeToParent(p => p.Width - moreOptionsView.Measure(p.Width, p.Height).Request.Width - 10.0),
                    Constraint.RelativeToParent(p => (p.Height - moreOptionsView.Measure(p.Width, p.Height).Request.Height) / 2.0));

            // Row.Line is fixed at a height of 1, unlike the auto-sized text rows, and holds only
            // the rule drawn between the discount and the total.
            var labelContainer = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                RowSpacing = 0.0,
                ColumnSpacing = 0.0,

                RowDefinitions = new Dictionary<Row, GridLength>
                {
                    { Row.Quantity, GridLength.Auto },
                    { Row.UnitPrice, GridLength.Auto },
                    { Row.Discount, GridLength.Auto },
                    { Row.Line, new GridLength(1.0) },
                    { Row.TotalPrice, GridLength.Auto }
                }.ToRowDefinitions(),

                ColumnDefinitions = new Dictionary<Col, GridLength>
                {
                    { Col.Left, GridLength.Star },
                    { Col.Right, GridLength.Star }
                }.ToColumnDefinitions(),

                Children =
                {
                    new Label    {
                        // Spanning all five rows, including the rule, keeps the product name
                        // vertically centred against the whole right-hand stack.
                        HorizontalTextAlignment = TextAlignment.Start,
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                    }.Font(size: 14.0).Col(Col.Left).Row(Row.Quantity).RowSpan(5)
                    .Assign(out productNameLabel),

                    new Label    {
                        HorizontalTextAlignment = TextAlignment.End,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                    }.Font(size: 12.0).Col(Col.Right).Row(Row.Quantity)
                    .Assign(out quantityLabel),

                    new Label    {
                        HorizontalTextAlignment = TextAlignment.End,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                    }.Font(size: 12.0).Col(Col.Right).Row(Row.UnitPrice)
                    .Assign(out unitPriceLabel),

                    new Label    {
                        HorizontalTextAlignment = TextAlignment.End,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                    }.Font(size: 12.0).Col(Col.Right).Row(Row.Discount)
                    .Assign(out discountLabel),

                    new BoxView
                    {
                        HeightRequest = FormThemes.SeparatorHeight,
                        Color = PresentationTheme.CustomAppTheme.SeparatorLineColor }
                    .Col(Col.Right).Row(Row.Line),

                    new Label {
                        HorizontalTextAlignment = TextAlignment.End,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                        FontAttributes = FontAttributes.Bold
                    }.Font(size: 12.0).Row(Row.TotalPrice).Col(Col.Right)
                    .Assign(out totalPriceLabel)
                }
            };

            // The width is the parent width minus the options view's width minus 20, leaving a
            // 10-unit gap on each side of the grid; a 400-wide parent with a 40-wide options view
            // gives a 340-wide grid running from x 10 to 350.
            Content = container.AddChild(labelContainer.Assign(out this.labelContainer), 
                Constraint.Constant(10.0),
                Constraint.RelativeToParent(p => (p.Height - labelContainer.Measure(p.Width, p.Height).Request.Height) / 2.0),
                Constraint.RelativeToParent(p => p.Width - moreOptionsView.Width - 20.0))
                .AddSeparator(PresentationTheme.CustomAppTheme.SeparatorLineColor, out separator);

            // Runs after AddSeparator has assigned the separator field, which this setter needs.
            ShowSeparator = false;
        }

        public View TapArea
        {
            get { return tapArea; }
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

        public string ProductName
        {
            get { return productNameLabel.Text; }
            set { productNameLabel.Text = value; }
        }

        /// <summary>
        /// Quantity and discount get "x " and "- " prefixes, so "2" and "5.00" show as "x 2" and "-
        /// 5.00"; unit price and total are shown exactly as passed.
        /// </summary>
        public void SetValues(string quantity, string unitPrice, string discount, string totalPrice)
        {
            quantityLabel.Text = "x " + quantity;
            unitPriceLabel.Text = unitPrice;
            discountLabel.Text = "- " + discount;
            totalPriceLabel.Text = totalPrice;
        }

        private Label productNameLabel;
        private MoreOptionsView moreOptionsView;
        private View tapArea;

        private BoxView separator;
        private Label quantityLabel;
        private Label unitPriceLabel;
        private Label discountLabel;
        private Label totalPriceLabel;

        private Grid labelContainer;

        enum Col { Left, Right }
        /// <summary>
        /// Row.Line is the thin rule row, separate from the bottom separator toggled by
        /// ShowSeparator.
        /// </summary>
        enum Row { Quantity, UnitPrice, Discount, Line, TotalPrice }
    }
}
