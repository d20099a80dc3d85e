/*
 * Audio recording contract with bind and unbind, start, pause, cancel and minimize controls, and
 * amplitude events for single values or lists. It also raises property-change notifications, flags
 * when the maximum length is reached, and saves asynchronously, returning navigation options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using NorvoNo.Presentation;

namespace NorvoNo
{
    public interface IAudioRecordingService : INotifyPropertyChanged
    {
        event Action<int> AmplitudeChanged;
        event Action<IList<int>> AmplitudesChanged;

        bool IsRecording { get; }
        bool IsMaximumLengthReached { get; }
        void Bind();
        void Unbind();
        void StartRecording(FullObjectType recordingFullObjectType, RelatedObject related);
        void PauseRecording();
        void CancelRecording();
        void Minimize();
        string RecordingName { get; set; }

        string DurationText { get; }

        Task<NavigateToEditOptions> SaveAudioNote();
    }
}
