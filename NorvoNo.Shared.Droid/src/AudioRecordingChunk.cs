/*
 * Pairs a recorded audio file name with its duration, both set once by the constructor.
 */
namespace NorvoNo.Shared.Droid
{
    public class AudioRecordingChunk
    {
        public string FileName;
        public long Duration;

        public AudioRecordingChunk(string filename, long duration)
        {
            this.FileName = filename;
            this.Duration = duration;
        }
    }
}
