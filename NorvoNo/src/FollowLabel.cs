/*
 * A label that shows one of two glyphs from the "alrivan" icon font to show a follow state.
 * Whether the state can be followed is mapped directly onto the label's visibility.
 */
using System.IO;
using Xamarin.Forms;

namespace NorvoNo
{
    public class FollowLabel : Label
    {
        public FollowLabel(string automationId = null)
        {
            FontSize = 18;
            VerticalTextAlignment = TextAlignment.Center;
            // Android addresses the font by its asset path plus a "#family" suffix, while other
            // platforms use the family name alone.
            FontFamily = Device.RuntimePlatform == Device.Android 
                ? Path.Combine("fonts", "alrivan.ttf#alrivan") 
                : "alrivan";
            TextColor = PresentationTheme.CustomAppTheme.AccentColor;
            AutomationId = automationId;
        }

        public bool Following
        {
            // The state is derived only from the current Text, so null or any other text reads as
            // not following.
            get => Text == "\ue90c"; //check icon
            set => Text = value ? "\ue90c" : "\ue90d"; //check icon : unchecked icon
        }

        public bool CanFollow
        {
            get => IsVisible;
            set => IsVisible = value;
        }
    }
}
