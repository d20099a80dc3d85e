/*
 * Content page holding cancel-button text and a cancelable flag that defaults to true.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class CancelableContentPage : ContentPage
    {
        public string CancelText { get; set; }

        public bool IsCancelable { get; set; } = true;
    }
}
