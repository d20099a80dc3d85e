/*
 * Builds a dialog with a bold centered title, an instructions text and two tappable labels below
 * them. Tapping the accent label raises OkTapped, and tapping the secondary label raises
 * CancelTapped. The two text properties read and write the top two labels directly, and Cleanup
 * detaches every subscriber from both events.
 */
using System;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class EnableSettingInstructionsPage : DialogPage, ICleanable
    {
        Label titleLabel;
        Label enableInstructionsLabel;

        /// <summary>
        /// Both events are raised with a null-conditional invoke, so a tap with no subscriber does
        /// nothing.
        /// </summary>
        public event Action OkTapped;
        public event Action CancelTapped;

        public EnableSettingInstructionsPage()
        {
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            // The order of Children sets the vertical order on screen. Spacing is 0, so only each
            // label's padding separates the rows.
            Content = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    ( new Label
                    {
                        Padding = 20,
                        FontAttributes =  FontAttributes.Bold,
                        FontSize =  14,
                        HorizontalTextAlignment = TextAlignment.Center,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,

                    }).Assign(out titleLabel),

                    (new Label
	                {
                        FontSize = 16,
                        Padding = 10,
	                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                    }).Assign(out enableInstructionsLabel),
                    
                    (new Label
                    {
                        Text = ResourceName.Enable_Baml.ToLocalized(),
                        FontSize = 14,
                        HorizontalTextAlignment = TextAlignment.Center,
                        TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                        Padding = 15
                    }).Tap(new Command(() => OkTapped?.Invoke())).FillExpandH(),

                    (new Label
                    {
                        Text = ResourceName.Not_Now_Baml.ToLocalized(),
                        FontSize = 14,
                        HorizontalTextAlignment = TextAlignment.Center,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        Padding = 15
                    }).Tap(new Command(() => CancelTapped?.Invoke())).FillExpandH(),
                }
            };
        }

        /// <summary>
        /// After this runs, taps still fire their commands but reach no handler until code
        /// subscribes again.
        /// </summary>
        public void Cleanup()
        {
            OkTapped = null;
            CancelTapped = null;
        }

        /// <summary>
        /// No separate field backs this property, so the value lives only in the title label's
        /// Text.
        /// </summary>
        public string Header
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public string EnableInstructions
        {
            get { return enableInstructionsLabel.Text; }
            set { enableInstructionsLabel.Text = value; }
        }
    }
}
