/*
 * Activity contract covering an audio recording popup, per-object record visibility, and an active
 * flag.
 */
using NorvoNo.Reference;

namespace NorvoNo.Shared.Droid
{
    public interface IActivityWithRecording
    {
        AudioRecordingMinimizedPopup RecordingPopup { get; set; }

        bool IsRecordVisible(ObjectType objectType, long id);

        bool IsActive { get; }
    }
}
