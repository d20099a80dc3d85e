/*
 * Rich text editor surface: a size-change event, content and requested heights, actual height,
 * margin and an editor focus flag.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public interface IRichTextEditor
    {
        event System.EventHandler SizeChanged;

        double ContentHeight { get; set; }

        double HeightRequest { get; set; }

        double Height { get; }

        Xamarin.Forms.Thickness Margin { get; set; }

        bool EditorHasFocus { get; set; }
    }
}
