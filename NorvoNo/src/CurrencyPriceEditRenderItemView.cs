/*
 * Edits a price as a currency code plus an amount, stacked vertically: a small title label, then a
 * currency code label, then a numeric text editor for the amount. One Title value is fanned out to
 * the title label, the code label's placeholder, and the amount editor's title and placeholder.
 * While no currency code is set, the title label is faded out and the placeholder stands in for
 * it.
 */
using System.Windows.Input;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class CurrencyPriceEditRenderItemView : EditRenderItemView
    {
        Label currencyCodeTitleLabel;
        EditLabel currencyCodeValueLabel;
        TextEditRenderItemView amountEditRenderItemView;
        public CurrencyPriceEditRenderItemView()
        {
            Content = new StackLayout
            {
                Spacing = 0,
                Children = {
                    new Label {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        FontSize = FormThemes.EditTitleTextSize,
                        Margin = FormThemes.EditItemViewThickness
                    }.Assign(out currencyCodeTitleLabel),
                    new EditLabel {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                        FontSize = 16,
                        Margin = FormThemes.EditItemViewThickness
                    }.Assign(out currencyCodeValueLabel),
                    new TextEditRenderItemView
                     {
                         Keyboard = Keyboard.Numeric
                     }.Assign(out amountEditRenderItemView)
                }
            };

        }

        /// <summary>
        /// Cleans up and drops the amount editor before the base cleanup. Afterwards
        /// AmountEditRenderItemView returns null, and Title and AmountValue can no longer be used.
        /// </summary>
        public override void Cleanup()
        {
            if (amountEditRenderItemView != null)
            {
                amountEditRenderItemView.Cleanup();
                amountEditRenderItemView = null;
            }
            base.Cleanup();
        }

        public string Title
        {
            get => amountEditRenderItemView.Title;
            set
            {
                amountEditRenderItemView.Title = value;
                currencyCodeTitleLabel.Text = value;
                currencyCodeValueLabel.Placeholder = value;
                amountEditRenderItemView.Placeholder = value;
                UpdateTitleVisibility();
            }
        }

        public string CurrencyValue
        {
            get => currencyCodeValueLabel.Text;
            set
            {
                currencyCodeValueLabel.Text = value;
                UpdateTitleVisibility();
            }
        }

        /// <summary>
        /// Opacity is toggled rather than visibility, so the label keeps its space and the layout
        /// does not shift when a code is entered. Null or empty text hides it.
        /// </summary>
        void UpdateTitleVisibility()
        {
            currencyCodeTitleLabel.Opacity = string.IsNullOrEmpty(currencyCodeValueLabel.Text) ? 0 : 1;
        }

        public string AmountValue
        {
            get => amountEditRenderItemView.Value;
            set => amountEditRenderItemView.Value = value;
        }

        public TextEditRenderItemView AmountEditRenderItemView => amountEditRenderItemView;
    }
}
