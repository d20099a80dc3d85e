/*
 * Shows a 20 by 20 overflow icon with a 10-unit margin, tinted with the theme's secondary text
 * colour. It uses the horizontal dots SVG on iOS and the vertical dots on other platforms.
 * MoreOptions and MoreOptionSelectedCommand are plain settable properties, and Cleanup does
 * nothing.
 */
using System.Collections.Generic;
using System.Windows.Input;
using CSharpForMarkup;
using NorvoNo.ViewModels;
using Xamarin.Forms;

namespace NorvoNo
{
    public class  MoreOptionsView : ContentView, ICleanable
    {
        public MoreOptionsView()
        {
            Content =
                new Image
                {
                    Source = SvgImageSource.FromSvgFile("iOS" == Device.RuntimePlatform ? "more_horiz_black_24dp.svg" : "more_vert_black_24dp.svg",
                                                        new Size(24, 24),
                                                        false,
                                                        null,
                                                        PresentationTheme.CustomAppTheme.TextColorSecondary)
                }
                .Width(20).Height(20)
                .Margin(10);

            Padding = 0;
        }

        public void Cleanup()
        {
        }

        public List<ActionOption>   MoreOptions { get; set; }
        public ICommand MoreOptionSelectedCommand { get; set; }
    }
}
