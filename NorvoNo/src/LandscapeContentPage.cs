/*
 * Declares an empty ContentPage subclass with only a parameterless constructor.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class LandscapeContentPage : ContentPage
    {
        public LandscapeContentPage ()
        {
        }
    }
}
