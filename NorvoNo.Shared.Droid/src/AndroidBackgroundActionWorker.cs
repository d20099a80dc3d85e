using AndroidX.Core.App;
using AndroidX.Work;
using NorvoNo.Backgrounding;
using System;

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// WorkManager job that runs queued background action batches and shows progress and completion
    /// notifications.
    /// </summary>
    public class AndroidBackgroundActionWorker : Worker
    {
        private const int ProgressNotificationId = 1;
        private const int CompleteNotificationId = 2;

        /// <summary>
        /// Static so every worker instance can see which batch is already running and skip it.
        /// </summary>
        private static long? foregroundBatchID;
        private static readonly object claimLock = new object();
        private NotificationCompat.Builder builder;                    // Reference to the currently building notification builder
        private BackgroundActionContext currentContext;                // Reference to the shared context to use for the notification
        private int currentProgress;                                   // Tracking variable to avoid spamming the notification with progress changes
        private long currentBatchID;                                   // Reference to the ID of the current batch
        private Android.Content.Context context;                       // Reference to the main application context

        public AndroidBackgroundActionWorker(Android.Content.Context context, WorkerParameters workerParams) :
            base(context, workerParams)
        {
            this.context = context;
        }

        public override Result DoWork()
        {
            // Get Dependencies
            IBackgroundActionService service = ServiceContainer.Resolve<IBackgroundActionService>(true);
            BackgroundActionQueue queue = ServiceContainer.Resolve<BackgroundActionQueue>(true);

            // Check the next batch
            var batch = queue.GetNextBatch();
            // Finishes at once with nothing to run or when another worker is already running the
            // same batch. The check and the claim are one step, so two workers started together
            // (a Post and a Continue) do not both run it.
            lock (claimLock)
            {
                if (batch == null || foregroundBatchID == batch.ID)
                    return Result.InvokeSuccess();
                foregroundBatchID = batch.ID;
            }

            // Setup the notification in the case that batch is the first available
            builder = null;
            currentBatchID = batch.ID;
            currentContext = batch.Context;
            if (currentContext?.ShouldShowNotification == true)
                CreateProgressNotification(batch.ID);

            // Suscribe to queue events while running actions in this thread.
            queue.ProgressChange += OnQueueProgressChange;
            // The handlers use the current fields, so the fields are set before subscribing.
            queue.BatchCompleted += OnBatchCompleted;
            bool isBatchCompleted = false;
            while (!isBatchCompleted)
            {
                // Create another notification if the previous batch was completed or if this worker was interrupted.
                if (builder == null && currentContext?.ShouldShowNotification == true)
                    CreateProgressNotification(batch.ID);

                // Run the batch with saving failed actions.
                queue.RunBatch(batch.ID, true);
                var nextBatch = queue.GetNextBatch();
                // The loop ends when the queue is empty, holds a different batch next, or reports
                // this batch complete.
                isBatchCompleted = nextBatch == null || batch.ID != nextBatch.ID || queue.IsBatchCompleted(batch.ID);
                if (isBatchCompleted == false)
                {
                    // If the batch is not completed, update the notification for the next batch before running it.
                    UpdateNotificationForBatch(nextBatch);
                }
            }

            // Unsubscribe from queue events and resume the service
            foregroundBatchID = null;
            queue.BatchCompleted -= OnBatchCompleted;
            queue.ProgressChange -= OnQueueProgressChange;
            // Queues a new worker so any batches added meanwhile get run.
            service.Resume();

            return Result.InvokeSuccess();
        }

        /// <summary>
        /// Builds the ongoing progress notification for a batch; returns null and leaves the
        /// builder unchanged when the batch has no actions.
        /// </summary>
        private Android.App.Notification CreateProgressNotification(long batchID)
        {
            // Build the notification
            var service = (AndroidBackgroundActionService)ServiceContainer.Resolve<IBackgroundActionService>(true);            
            int totalCount = ServiceContainer.Resolve<BackgroundActionQueue>(true).GetBatchActionsCount(batchID);

            if (totalCount == 0)
                return null;

            // Clear the previous completion notification
            this.Notifications.Cancel(CompleteNotificationId);

            builder = new AndroidX.Core.App.NotificationCompat.Builder(context, GetType().Name);

            // Default intent for opening the app; this can be custom in the future.
            var notificationIntent = new Android.Content.Intent(context, service.MainActivityType);
            var contentIntent = Android.App.PendingIntent.GetActivity(context, 0, notificationIntent,
                Android.App.PendingIntentFlags.Mutable);

            // Configure the main notification elements
            builder.SetContentTitle(currentContext.Title);
            builder.SetContentText(currentContext.Description);
            builder.SetSmallIcon(service.NotificationIconResourceId);
            builder.SetColor(service.NotificationIconColor);
            builder.SetContentIntent(contentIntent);
            // A when value of zero keeps the notification from showing a timestamp.
            builder.SetWhen(0);

            if (currentContext.ShouldShowTotal)
                builder.SetNumber(totalCount);

            // Notification is un-dismissable as a long-running job, and requires the progress field be available
            builder.SetOngoing(true);
            if(currentContext.ShouldShowProgress)
            {
                currentProgress = 0;
                // Progress runs from 0 to 100, so TotalProgress is read as a percentage.
                builder.SetProgress(100, 0, false);
            }
            
            return builder.Build();
        }

        /// <summary>
        /// Swaps the progress notification for a completion message formatted with successes, total
        /// and error code 1 failures.
        /// </summary>
        private void OnBatchCompleted(object sender, EventArgs e)
        {
            // Cancel the previous notification
            Notifications?.Cancel(ProgressNotificationId);

            // Mark the notification as complete
            NotificationCompat.Builder builder = this.builder;
            BackgroundActionQueue queue = sender as BackgroundActionQueue;
            if (queue != null && builder != null && currentContext != null)
            {
                int totalCount = queue.GetBatchActionsCount(currentBatchID);
                int failedCount = queue.GetBatchFailedCount(currentBatchID);
                // Counts failures with the Limit error code, which pick LimitErrorMessage.
                int failedCountErrorDetection = queue.GetBatchFailedCountWithErrorCode(currentBatchID, BackgroundActionErrorCode.Limit);
                
                string message = null;

                if (failedCount > 0)
                {
                    if (failedCountErrorDetection > 0)
                        message = currentContext.LimitErrorMessage;

                    // Use the ErrorMessage field as the default error if there is not a limit exception, or fallback
                    if (string.IsNullOrEmpty(message))
                        message = currentContext.ErrorMessage;
                }
                else
                {
                    message = currentContext.CompleteMessage;
                }

                // An empty error message falls back to CompleteMessage.
                if (string.IsNullOrEmpty(message))
                    message = currentContext.CompleteMessage;

                if (!string.IsNullOrEmpty(message))
                {
                    // Placeholders: {0} succeeded, {1} total, {2} code 1 failures; for example 10
                    // actions with 2 failed give 8, 10 and that count.
                    message = string.Format(message, totalCount - failedCount, totalCount, failedCountErrorDetection);
                    builder.SetContentText(message);
                    builder.SetProgress(0, 0, false);
                    builder.SetOngoing(false);
                    builder.SetNumber(0);
                    builder.SetStyle(new NotificationCompat.BigTextStyle().BigText(message));

                    // Show the notification
                    Notifications?.Notify(CompleteNotificationId, builder.Build());
                }
                
                // Dispose of the builder to allow other code to use the same Worker, as well as avoid memory leaks
                this.builder = null;
            }
        }

        private void OnQueueProgressChange(object sender, BackgroundActionQueue.ProgressChangeEventArgs e)
        {
            // Update the notification, ensure that the progress change is required and on a 1% basis.
            // NOTE: If the notification already exists, without the null check, we cannot determine if the 
            // associated worker was interrupted, and therefore we cannot update or dispose of the resources
            // related to it.
            if (builder != null && currentContext != null)
            {
                if (e.TotalProgress != null)
                {
                    bool isProgressChanged = false;
                    if (currentContext.ShouldShowProgress)
                    {
                        // Truncates to a whole percent, so the notification is only sent again
                        // when the whole number changes, such as 41.9 to 42.
                        int newProgress = (int)e.TotalProgress;
                        if (newProgress != currentProgress)
                        {
                            currentProgress = newProgress;
                            builder.SetProgress(100, newProgress, false);
                            isProgressChanged = true;
                        }
                    }

                    if (isProgressChanged)
                        UpdateProgressNotification();
                }
            }
        }

        /// <summary>
        /// Shows the next batch's title, text and progress in the same notification without
        /// rebuilding it.
        /// </summary>
        private void UpdateNotificationForBatch(BackgroundActionBatch batch)
        {
            if (builder != null)
            {
                // Update the context and counter to be the batch's context.
                BackgroundActionContext context = batch.Context;

                // Update the notification text, progress, and icon colors only
                // if the notification will be shown for this batch.
                if (context.ShouldShowNotification && context.ShouldShowProgress)
                {
                    builder.SetContentTitle(context.Title);
                    builder.SetContentText(context.Description);
                    if (batch.Progress != null)
                        builder.SetProgress(100, (int)batch.Progress, false);                                                                           

                    UpdateProgressNotification();
                }
            }
        }

        private void UpdateProgressNotification()
        {
            Notifications.Notify(ProgressNotificationId, builder.Build());
        }

        /// <summary>
        /// Fetched on each use from the stored application context.
        /// </summary>
        private Android.App.NotificationManager Notifications
        {
            get { return (Android.App.NotificationManager)context.GetSystemService(Android.Content.Context.NotificationService); }
        }
    }
}
