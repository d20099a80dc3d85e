/*
 * View holding both an image source and an image resource identifier.
 */
using NorvoNo.Presentation;
using Xamarin.Forms;

namespace NorvoNo
{
    public interface IImageResourceIdView
    {
        ImageSource Source { get; set; }

        IImageResourceId ImageResourceId { get; set; }
    }
}
