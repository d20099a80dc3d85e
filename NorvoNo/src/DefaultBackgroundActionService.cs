/*
 * Runs queued background action batches on one thread-pool worker that sleeps until Resume is
 * called. Each wake takes the next batch from the shared queue, runs it inside a platform
 * background task when a provider exists, reports any exception as a warning, and wakes itself
 * again unless the queue is awaiting completion.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

using NorvoNo.BL;

namespace NorvoNo {
    public class DefaultBackgroundActionService : NorvoNo.Backgrounding.IBackgroundActionService {
        /// <summary>
        /// AutoResetEvent releases one wait per signal, and several Resume calls made while a batch
        /// runs collapse into a single wake-up.
        /// </summary>
        AutoResetEvent resumeEvent;
        NorvoNo.Backgrounding.BackgroundActionQueue queue;

        public DefaultBackgroundActionService() {
            queue = AlrivanServices.BackgroundActionQueue;
            resumeEvent = new AutoResetEvent(false);
            Task.Run(Worker);
        }

        public void Resume() {
            resumeEvent.Set();
        }

        void Worker() {
            while (true) {
                ///Suspend the worker thread
                resumeEvent.WaitOne();

                NorvoNo.Backgrounding.BackgroundActionBatch nextBatch = queue.GetNextBatch();
                // A null batch sends the worker straight back to waiting.
                if (nextBatch != null) {
                    object taskId = AlrivanServices.BackgroundTaskProvider?.GetIdentifierForNewBackgroundTask();
                    try {
                        queue.RunBatch(nextBatch.ID, true);
                    } catch (Exception ex) {
                        AlrivanServices.CrashReporter.ReportWarning(ex);
                    } finally {
                        AlrivanServices.BackgroundTaskProvider?.BackgroundTaskDidEnd(taskId);

                        if (!queue.IsAwaitingCompletion) {
                            ///Keep processing batches until the queue is empty
                            Resume();
                        }
                    }
                }
            }
        }

    }
}
