/*
 * Shows a title and a boolean value side by side in one horizontal row, with the label taking the
 * free width on the left and a fixed 30 by 30 checkbox on the right. Both properties read and
 * write those two controls directly, so the view keeps no state of its own.
 */
using CSharpForMarkup;

namespace NorvoNo
{
    using Xamarin.Forms;

    /// <summary>
    /// Read-only yes/no display: a title beside a disabled checkbox.
    /// </summary>
    public class TitleBooleanView : EntityRenderItemView
    {
        private Label titleLabel;
        private CheckBox valueCheckBox;


        public TitleBooleanView()
        {
            // The checkbox is built disabled, so the user cannot toggle it and its state changes
            // only through IsChecked.
            this.Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Label
                    {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary
                    }.Font(size: 14)
                    .CenterV()
                    .LeftExpand()
                    .Assign(out this.titleLabel),
                    new CheckBox
                    {
                        Color = Color.Gray,
                        IsEnabled = false,
                        WidthRequest = 30,
                        HeightRequest = 30
                    }.CenterV()
                    .Right()
                    .Assign(out this.valueCheckBox),
                }
            }.PaddingsForDetailView();
        }

        public string Title
        {
            get
            {
                return this.titleLabel.Text;
            }
            set
            {
                this.titleLabel.Text = value;
            }
        }

        /// <summary>
        /// Setting this from code still updates the disabled checkbox.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.valueCheckBox.IsChecked;
            }
            set
            {
                this.valueCheckBox.IsChecked = value;
            }
        }
    }
}
