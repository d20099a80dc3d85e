/*
 * Immutable progress report carrying a percentage, a message and an optional sub-status, which the
 * two-argument constructor leaves null.
 */
namespace NorvoNo
{
    public class ProgressUpdate
    {
        public ProgressUpdate(int percentDone, string message)
        {
            PercentDone = percentDone;
            Message = message;
        }

        public ProgressUpdate(int percentDone, string message, string subStatus)
        {
            PercentDone = percentDone;
            Message = message;
            SubStatus = subStatus;
        }

        /// <summary>
        /// Stored as given; no range check is made.
        /// </summary>
        public int PercentDone { get; private set; }
        public string Message { get; private set; }
        public string SubStatus { get; private set; }
    }
}
