/*
 * A plain detail row that stacks a secondary-coloured title over a primary-coloured value, both
 * left-aligned at size 14 and tagged with automation ids. Title and Value write straight to the
 * labels, with no HTML stripping or hiding of empty values.
 */
using NorvoNo.Reference;
using Xamarin.Forms;
using CSharpForMarkup;
namespace NorvoNo
{
    public class TitleValueView : EntityRenderItemView
    {
        private readonly Label titleLabel;
        private readonly Label valueLabel;

        public TitleValueView()
        {
            var stack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = {
                    new Label {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        AutomationId = AutomationIds.TextElement_Title
                    }.Font(size:14).Assign(out titleLabel),

                    new Label {
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                        AutomationId = AutomationIds.TextElement_Value
                    }.Font(size:14).Assign(out valueLabel),
                }
            };

            // The padding helper's result becomes the content, so spacing matches the other detail
            // rows.
            Content = stack.PaddingsForDetailView();
        }

        public string Title
        {
            get => titleLabel.Text;
            set => titleLabel.Text = value;
        }

        public string Value
        {
            get => valueLabel.Text;
            set => valueLabel.Text = value;
        }

        /// <summary>
        /// Hands out the value label itself, so callers can style it or add gestures to it.
        /// </summary>
        public View ValueView => valueLabel;
    }
}
