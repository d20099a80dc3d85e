/*
 * Receives editor focus mode changes and toolbar item strings from a sender.
 */
namespace NorvoNo
{
    public interface IWebviewEditorController
    {
        void SetEditorMode(object sender, bool hasFocus);
        void UpdateToolbar(object sender, string items);
    }
}
