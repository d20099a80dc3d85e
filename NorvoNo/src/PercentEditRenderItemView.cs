/*
 * A text edit render item that adds a "%" label next to its help icon area, so percentage values
 * are shown with their unit.
 */
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class PercentEditRenderItemView : TextEditRenderItemView
    {
        public PercentEditRenderItemView()
        {
            // Inserting at Count - 1 puts the label just before the current last child; with two
            // children it lands at index 1. This requires the stack to already hold at least one
            // child.
            helpIconStackLayout.Children.Insert(
                helpIconStackLayout.Children.Count - 1,
                new Label
                {
                    Padding = new Thickness(2,0),
                    Text = "%",
                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                }.Font(16)
                 .Margin(0));
        }
    }
}
