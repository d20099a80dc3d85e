/*
 * Holds a background image, title and subtitle for one welcome screen; all three stay settable
 * after construction.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class WelcomeViewModel
    {
        public WelcomeViewModel(ImageSource backgroundId, string title, string subtitle)
        {
            BackgroundImage = backgroundId;
            Title = title;
            Subtitle = subtitle;
        }

        public ImageSource BackgroundImage { get; set; }

        public string Title { get; set; }

        public string Subtitle { get; set; }
    }
}
