/*
 * Callers obtain an opaque task identifier, then pass it back when the task ends.
 */
namespace NorvoNo.Backgrounding
{
    public interface IBackgroundTaskProvider
    {
        object GetIdentifierForNewBackgroundTask();

        void BackgroundTaskDidEnd(object taskIdentifier);
    }
}
