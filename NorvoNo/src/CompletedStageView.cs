/*
 * Shows a white 24 by 24 check icon from an SVG source, with 15 units of horizontal padding and no
 * vertical padding.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NorvoNo
{
    public class CompletedStageView : ContentView
    {
        public CompletedStageView()
        {
            Padding = new Thickness(15, 0);
            Content = new Xamarin.Forms.Image
            {
                Source = SvgImageSource.FromSvgIcon("check", new Size(24, 24), tint: Xamarin.Forms.Color.White)
            };

        }
    }
}
