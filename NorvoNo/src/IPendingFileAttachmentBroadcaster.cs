/*
 * Broadcasts a status message for pending attachments, or clears it.
 */
namespace NorvoNo
{
    public interface IPendingFileAttachmentBroadcaster
    {
        void Broadcast(string message);
        void Clear();
    }
}
