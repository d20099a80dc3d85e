/*
 * Declares two callbacks that act on Android views: one switches editing mode with a toolbar view,
 * and one takes a vertical cursor position with the editor view.
 */
using Android.Views;

namespace NorvoNo.Shared.Droid
{
    public interface IRichTextToolbarContext
    {
        void SetEditorMode(bool editing, View richTextToolbar);

        void ScrollToCursorPosition(int yCursor, View editorView);
    }
}
