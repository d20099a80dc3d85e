using System;

namespace NorvoNo
{
    /// <summary>
    /// MaxQueueCapacity is counted in batches by the flusher, and each batch holds one event.
    /// Backoff doubles from 2,000 ms while below 30,000 ms.
    /// </summary>
    public class UserAnalyticsDefaults
    {
        /// <summary>
        /// Maximum size of the queue in events
        /// </summary>
        public const int MaxQueueCapacity = 10_000;

        /// <summary>
        /// Maximum number of events that we send per API batch  
        /// </summary>
        public const int BatchIncrement = 20;
        
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        public const int StartingBackoffMilliseconds = 2_000;

        /// <summary>
        /// Maximum time to retry batches, in milliseconds
        /// </summary>
        public const int MaximumRetryDurationMilliseconds = 30_000;
    }
}
