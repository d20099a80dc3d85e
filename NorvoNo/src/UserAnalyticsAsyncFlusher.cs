using System;
using System.Collections.Concurrent;
using System.Threading;
using NorvoNo.BL;

namespace NorvoNo
{
    /// <summary>
    /// Setting a course of action and and expectations: Error handling, lifecycle - when are things happening and removed, e.g.
    /// - We queue events in memory. They are not persisted outside of one app session.
    /// - We catch up to attempting to deliver 10,000 events
    /// - 10 second timeout
    /// - Background queue flushes / attempts to deliver every 3 seconds
    /// - Should this error be reported to us?
    ///     - Analytics failing should not have any noticeable affect on functionality
    ///     - Catch, track locally and report exceptions but don't intervene - try again shortly
    /// </summary>
    public class UserAnalyticsAsyncFlusher
    {
        /// <summary>
        /// The loop sleeps this long after every attempt, successful or not, so at most one batch
        /// is sent every 3 seconds plus request time.
        /// </summary>
        private static readonly TimeSpan MinimumDelayBetweenBatches = TimeSpan.FromSeconds(3);
        
        private ConcurrentQueue<UserAnalyticsEventBatch> queue;
        private int MaxQueueSize { get; set; }

        private UserAnalyticsRequestHandler requestHandler;

        private Thread flushingThread;
        private volatile bool shouldContinue;

        public UserAnalyticsAsyncFlusher(UserAnalyticsRequestHandler requestHandler, int maxQueueSize)
        {
            queue = new ConcurrentQueue<UserAnalyticsEventBatch>();
            
            this.requestHandler = requestHandler;

            MaxQueueSize = maxQueueSize;
            shouldContinue = true;
            // The constructor starts a background thread that runs for as long as shouldContinue
            // stays true.
            flushingThread = new Thread(Loop);
            flushingThread.IsBackground = true;
            flushingThread.Start();
        }

        public void Process(UserAnalyticsEvent action)
        {
            // The count is read before the checks, so concurrent callers can push the queue
            // slightly past MaxQueueSize.
            var queueSize = queue.Count;
            
            // An event without an ApiKey can never form a valid batch, because the request handler
            // requires exactly one key per batch. It is reported and dropped here.
            if (action.ApiKey == default(Guid))
            {
                var reportingDictionary = new System.Collections.Generic.Dictionary<string, string> {
                    { "EVENT_NAME", action.EVENT_NAME },
                };
                try
                {
                    // The exception is thrown and caught so that it carries a stack trace when
                    // reported.
                    throw new UserAnalyticsQueueException($"Dropped event '{action?.EVENT_NAME}' because {nameof(UserAnalyticsEvent.ApiKey)} is {default(Guid)}");
                }
                catch (Exception ex)
                {
                    AlrivanServices.CrashReporter.ReportWarning(ex, reportingDictionary);
                    return;
                }
            }
    
            // Uses a strict greater-than, so the queue can hold MaxQueueSize + 1 batches before
            // events are dropped.
            if (queueSize > MaxQueueSize)
            {
                // Queue is too full.
                var reportingDictionary = new System.Collections.Generic.Dictionary<string, string> {
                    { "QueueSize", queue.Count.ToString() },
                    { "MaxQueueSize", MaxQueueSize.ToString() },
                };

                try
                {
                    throw new UserAnalyticsQueueException("Dropped event because queue is too full");
                }
                catch (Exception ex)
                {
                    AlrivanServices.CrashReporter.ReportWarning(ex, reportingDictionary);
                }
                return;
            }

            EnqueueAction(action);
        }

        private void EnqueueAction(UserAnalyticsEvent userAnalyticsEvent)
        {
            if (!(userAnalyticsEvent is null))
            {
                // Each event becomes its own one-event batch, which keeps it inside the handler's
                // 1 to BatchIncrement range and its single ApiKey rule.
                var batch = new UserAnalyticsEventBatch
                {
                    BATCH_ID = Guid.NewGuid(),
                    EVENTS = new System.Collections.Generic.List<UserAnalyticsEvent>
                    {
                        userAnalyticsEvent
                    }
                };
                queue.Enqueue(batch);
            }
        }

        /// <summary>
        /// Send events in the order they were logged
        /// - Batches cannot have events from multiple API Keys
        /// </summary>
        private void Loop()
        {
            while (shouldContinue)
            {
                UserAnalyticsEventBatch batch;
                        
                // The batch is only peeked and is removed after a successful send, so a failed
                // batch stays at the head and is retried, which keeps events in order. A batch
                // with null or empty EVENTS is never removed and blocks the queue.
                if (queue.TryPeek(out batch) && 
                    batch.EVENTS?.Count > 0 &&
                    requestHandler.MakeRequest(batch))
                {
                    queue.TryDequeue(out batch); // just throw the result away
                }
                
                Thread.Sleep(MinimumDelayBetweenBatches);
            }
        }
    }
}
