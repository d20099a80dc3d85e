/*
 * A list cell that shows a running activity indicator above a separator line in the theme's
 * separator colour.
 */
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class LoadMoreStrategyLoadMoreCell : ViewCell
    {
        public LoadMoreStrategyLoadMoreCell()
        {
            BoxView separator;

            View = new RelativeLayout()
                .AddChild(new ActivityIndicator
                {
                    IsRunning = true,
                    Scale = Device.RuntimePlatform == Device.Android ? 0.8 : 1.6,
                    Color = PresentationTheme.CustomAppTheme.AccentColor
                },
                null,
                null,
                Constraint.RelativeToParent(p => p.Width),
                Constraint.RelativeToParent(p => p.Height))
                .AddSeparator(PresentationTheme.CustomAppTheme.SeparatorLineColor, out separator);
        }
    }
}
