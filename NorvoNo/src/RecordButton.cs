/*
 * An image button with a bindable IsRecording flag, false by default, so bindings and styles can
 * show recording state.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class RecordButton : ImageButton
	{
        public static readonly BindableProperty IsRecordingProperty = BindableProperty.Create(nameof(IsRecording), typeof(bool), typeof(RecordButton));

        public bool IsRecording
        {
            get => (bool)GetValue(IsRecordingProperty);
            set => SetValue(IsRecordingProperty, value);
        }
    }
}
