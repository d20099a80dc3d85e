/*
 * Stores batches of deferred actions in BackgroundActionQueueStorage and runs them one at a time,
 * calling each action's method by its stored full name with no target object and passing its
 * stored parameters plus a progress callback. Callers create a batch with StartBatch and add
 * actions with Post. Continue signals postEvent and asks the resolved IBackgroundActionService to
 * resume. RunBatch then works through the batch's pending actions, marking each Completed, Failed,
 * FailedCompleted or InProgressAsync. An action left InProgressAsync holds up every batch until
 * CompleteAsyncAction or CompleteAsyncActionWithError settles it. Progress goes out through
 * ProgressChange and a notification center post, and BatchCompleted fires when a batch has no
 * pending actions left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.SAL;
using Xamarin.Essentials;

namespace NorvoNo.Backgrounding
{
    public class BackgroundActionQueue
    {
        /// <summary>
        /// Shape every queued method must have: typed parameters and a progress callback in, and a
        /// result out, where InProgress means the work finishes later.
        /// </summary>
        public delegate BackgroundActionResult BackgroundActionDelegate<T>(T parameters, API.ProgressUpdateDelegate progressUpdate);

        /// <summary>
        /// Action RunBatch is running. OnBackgroundActionProgress reads it to tag progress with a
        /// batch, and it is cleared after each action and by CancelAll.
        /// </summary>
        volatile BackgroundAction currentAction = null;
        /// <summary>
        /// Guards batch creation, removal, posting and completion bookkeeping.
        /// UpdateBatchCompletionStatus takes it and then calls IsBatchCompleted, which takes it
        /// again; this nesting works because Monitor locks are re-entrant.
        /// </summary>
        object cleanupLock = new object();
        /// <summary>
        /// Manual-reset event that Post and Continue set and RunBatch resets. A delayed retry waits
        /// on it, so a new post or Continue ends that wait early.
        /// </summary>
        EventWaitHandle postEvent = new EventWaitHandle(initialState: false, mode: EventResetMode.ManualReset);
        /// <summary>
        /// Makes the pause re-check and the switch to InProgress a single step, and
        /// HasActionsInProgress takes it so it never reads a half-started action.
        /// </summary>
        object actionStartingLock = new object();
        /// <summary>
        /// Held while an action method runs and while CompleteAction writes a status, so these two
        /// kinds of status write never interleave.
        /// </summary>
        object actionStatusLock = new object();
        /// <summary>
        /// Snapshot of the running batch's pending actions keyed by ID, rebuilt by each RunBatch
        /// and null before the first run. CancelAction marks entries here so the loop skips them.
        /// </summary>
        Dictionary<long, BackgroundAction> actions;
        volatile bool isPaused = false;
        /// <summary>
        /// Milliseconds that a delayed retry waits on postEvent, which is 20 seconds.
        /// </summary>
        const int ActionRetryTimeout = 20000;

        public class ProgressChangeEventArgs : EventArgs
        {
            /// <summary>
            /// Progress of the current action and of the whole batch, both as percentages.
            /// CancelAction raises an instance with every field left at its default.
            /// </summary>
            public float? Progress { get; set; }
            public float? TotalProgress { get; set; }
            public long BatchID { get; set; }
            public BackgroundAction BackgroundAction { get; set; }
            public bool HasFailed { get; set; }
            public bool NoConnection { get; set; }
        }

        public class BatchCompletedEventArgs : EventArgs
        {
            public BackgroundActionBatch Batch { get; set; }
        }

        public event EventHandler<ProgressChangeEventArgs> ProgressChange;
        public event EventHandler<BatchCompletedEventArgs> BatchCompleted;

        BackgroundActionQueueStorage BackgroundActionQueueStorage => AlrivanServices.BackgroundActionQueueStorage;

        /// <summary>
        /// With reuseBatchOfSameKind, any existing batch of that kind is returned as is, even if it
        /// is completed or has a different priority. Otherwise a new batch is saved and the ID read
        /// back after saving is returned.
        /// </summary>
        public long StartBatch(BackgroundActionContext context, int kind, int priority, bool removeWhenCompleted = true, bool reuseBatchOfSameKind = false)
        {
            lock (cleanupLock)
            {
                BackgroundActionBatch backgroundBacth;

                if (reuseBatchOfSameKind)
                {
                    backgroundBacth = GetBatchOfKind(kind);
                    if (backgroundBacth != null)
                        return backgroundBacth.ID;
                }

                backgroundBacth = new BackgroundActionBatch
                {
                    Context = context,
                    Kind = kind,
                    Priority = priority,
                    RemoveWhenCompleted = removeWhenCompleted,
                    IsCompleted = false
                };

                BackgroundActionQueueStorage.BackgroundActionBatches.Save(backgroundBacth);

                return backgroundBacth.ID;
            }
        }

        public void RemoveBatch(long batchID)
        {
            lock (cleanupLock)
            {
                BackgroundActionBatch batch = BackgroundActionQueueStorage.BackgroundActionBatches.Get(batchID);

                // Deletes every action of the batch, whatever its status, before the batch itself.
                List<BackgroundAction> actions = BackgroundActionQueueStorage.BackgroundActions.GetAll().Where(x => x.BatchID == batchID).ToList();
                BackgroundActionQueueStorage.BackgroundActions.Delete(actions);
                BackgroundActionQueueStorage.BackgroundActionBatches.Delete(batch);

                // BatchCompleted is raised only when the batch actually existed.
                if (batch != null)
                    BatchCompleted?.Invoke(this, new BatchCompletedEventArgs {  Batch = batch});
            }
        }

        public bool HasBatchOfKind(int kind)
        {
            return GetBatchOfKind(kind) != null;
        }

        public BackgroundActionBatch GetBatchOfKind(int kind)
        {
            // Returns the first match in storage order, which may be a completed batch.
            return BackgroundActionQueueStorage.BackgroundActionBatches.GetAll().Where(batch => batch.Kind == kind).FirstOrDefault();
        }

        public bool HasAction<T>(long batchID, BackgroundActionDelegate<T> method) where T : class
        {
            // Matches on method name among pending actions only. Parameters are not compared, so
            // two posts of the same method count as one match.
            var methodName = method.FullName();
            return GetBatchActions(batchID).FirstOrDefault(x => x.ActionMethod == methodName) != null;
        }

        /// <summary>
        /// The queued action can originate in any thread, queuing of background actions will take care of any necessary syncronization
        /// </summary>
        public long Post<T>(long batchID, BackgroundActionDelegate<T> method, T parameters, bool needsNetwork, string info = null, int maxRetries = 3, bool shouldStartImmediately = true) where T : class
        {
            lock (cleanupLock)
            {
                var batch = BackgroundActionQueueStorage.BackgroundActionBatches.Get(batchID);
                // An unknown batch ID posts nothing and returns 0.
                if (batch == null)
                    return 0;

                // Clears the completed flag so GetNextBatch offers this batch again.
                batch.IsCompleted = false;
                BackgroundActionQueueStorage.BackgroundActionBatches.Save(batch);

                var methodName = method.FullName();

                var backgroundAction = new BackgroundAction
                {
                    BatchID = batchID,
                    Status = BackgroundActionStatus.Posted,
                    ActionMethod = methodName,
                    CreatedUTC = DateTime.UtcNow,
                    UpdatedUTC = DateTime.UtcNow,
                    NeedsNetwork = needsNetwork,
                    CurrentNumberOfRetries = 0,
                    MaxNumberOfRetries = maxRetries,
                    Info = info,
                };

                backgroundAction.SetParameters(parameters);
                BackgroundActionQueueStorage.BackgroundActions.Save(backgroundAction);
                // The action needs a saved ID first, so parameters that carry their own action ID
                // are written with that ID and the action is saved a second time.
                if (parameters is IBackgroundActionParameters parameterWithId)
                {
                    parameterWithId.ActionId = backgroundAction.ID;
                    backgroundAction.SetParameters(parameters);
                    BackgroundActionQueueStorage.BackgroundActions.Save(backgroundAction);
                }

                // Wakes any delayed retry wait even when the queue is paused or
                // shouldStartImmediately is false.
                postEvent.Set();
                if (shouldStartImmediately)
                    Continue();

                return backgroundAction.ID;
            }
        }

        public bool IsBatchCompleted(long batchID)
        {
            lock (cleanupLock)
            {
                // A batch counts as completed when it has no Posted, Failed, InProgress or
                // InProgressAsync actions, which includes a batch with no actions at all.
                return GetBatchActions(batchID).Count == 0;
            }
        }

        public void Continue()
        {
            // While paused this does nothing, so postEvent stays as it was and the service is not
            // resumed.
            if (isPaused)
            {
                return;
            }

            postEvent.Set();
            ServiceContainer.Resolve<IBackgroundActionService>(true).Resume();
        }

        public void Pause()
        {
            // Only sets the flag. RunBatch checks it before each action and again under
            // actionStartingLock, so the action already running finishes but no new one starts,
            // and GetNextBatch returns null.
            isPaused = true;
        }

        public void Resume()
        {
            isPaused = false;
            Continue();
        }

        public void CancelAll()
        {
            // Clears storage without raising BatchCompleted or ProgressChange.
            BackgroundActionQueueStorage.BackgroundActions.DeleteAll();
            BackgroundActionQueueStorage.BackgroundActionBatches.DeleteAll();
            currentAction = null;
        }

        public void CancelAction(long backgroundId)
        {
            BackgroundAction action;
            BackgroundActionBatch batch = null;
            // Only an action in the current RunBatch snapshot is marked Cancelled, and only then
            // is its batch completion rechecked. The stored record is deleted in every case.
            if (actions != null && actions.TryGetValue(backgroundId, out action))
            {
                action.Status = BackgroundActionStatus.Cancelled;
                batch = BackgroundActionQueueStorage.BackgroundActionBatches.Get(action.BatchID);
            }
            BackgroundActionQueueStorage.BackgroundActions.Delete(backgroundId);

            if (batch != null)
                UpdateBatchCompletionStatus(batch);
            
            ProgressChange?.Invoke(this, new ProgressChangeEventArgs());
        }

        public void CancelActions(IEnumerable<BackgroundAction> actions)
        {
            // An empty sequence does nothing. A mixed-batch input throws before anything is
            // deleted, and the completion update here does not raise BatchCompleted.
            if (actions.Any())
            {
                var batchId = actions.First().BatchID;
                if (actions.FirstOrDefault(x => x.BatchID != batchId) != null)
                    throw new InvalidOperationException("Can only cancel multiple actions from the same batch");

                var batch = BackgroundActionQueueStorage.BackgroundActionBatches.Get(batchId);
                BackgroundActionQueueStorage.BackgroundActions.Delete(actions.ToList());
                if (batch != null)
                    UpdateBatchCompletionStatus(batch);

            }
        }

        public BackgroundActionBatch GetNextBatch()
        {
            if (isPaused)
                return null;

            // Picks the highest-priority incomplete batch. OrderByDescending is stable, so ties go
            // to the batch that comes first in storage order.
            return BackgroundActionQueueStorage.BackgroundActionBatches.GetAll().Where(batch => !batch.IsCompleted).OrderByDescending(batch => batch.Priority).FirstOrDefault();
        }

        /// <summary>
        /// Returns true when no batch exists.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Batches kept after completion (RemoveWhenCompleted false) still make this false.
                return !BackgroundActionQueueStorage.BackgroundActionBatches.GetAll().Any();
            }
        }

        public List<BackgroundAction> GetBatchActions(long batchID)
        {
            // Failed actions count as pending so they are retried until CompleteAction turns them
            // into FailedCompleted.
            return BackgroundActionQueueStorage.BackgroundActions.GetAll().Where(action => (action.BatchID == batchID)
                    && (
                        (action.Status == BackgroundActionStatus.Posted)
                        || (action.Status == BackgroundActionStatus.Failed)
                        || (action.Status == BackgroundActionStatus.InProgress)
                        || (action.Status == BackgroundActionStatus.InProgressAsync)
                       )
                ).ToList();
        }

        public BackgroundAction GetAction(long actionId)
        {
            return BackgroundActionQueueStorage.BackgroundActions.Get(actionId);
        }

        public bool IsAwaitingCompletion
        {
            get
            {
                // Looks across all batches, not just one.
                return BackgroundActionQueueStorage.BackgroundActions.GetAll().Where(action => (action.Status == BackgroundActionStatus.InProgressAsync)).Any();
            }
        }

        /// <summary>
        /// Checks if there are actions in progress
        /// </summary>
        public bool HasActionsInProgress()
        {
            lock (actionStartingLock)
            {
                return BackgroundActionQueueStorage.BackgroundActions.GetAll().Where(action => (action.Status == BackgroundActionStatus.InProgressAsync)
                        || (action.Status == BackgroundActionStatus.InProgress)).Any();
            }
        }

        public void RunBatch(long batchID, bool handleExceptions = true)
        {
            // A single InProgressAsync action anywhere stops every batch from running until it is
            // completed.
            if (IsAwaitingCompletion)
                return;

            // Reset before taking the snapshot so a Post that arrives during the run sets the
            // event again and cuts the retry wait short.
            postEvent.Reset();
            actions = GetBatchActions(batchID).ToDictionary(v => v.ID);
            UpdateTotalProgress(batchID, null);

            // Set when an action is deferred for lack of network or fails. The batch completion
            // check is then skipped and Continue asks for another pass.
            bool shouldWaitForHttp = false;

            foreach (var action in actions.Values)
            {
                if (action.Status != BackgroundActionStatus.InProgressAsync)
                {
                    // Action was cancelled while running previous actions from batch
                    if (action.Status == BackgroundActionStatus.Cancelled)
                    {
                        ProgressChange?.Invoke(this, new ProgressChangeEventArgs
                        {
                            BackgroundAction = action,
                        });
                        continue;
                    }

                    // don't bother with other actions, just stop.
                    if (isPaused)
                        break;

                    Exception error = null;
                    bool isNextAttemptDelayed = false;
                    try
                    {
                        if (action.IsNextAttemptDelayed)
                        {
                            // Blocks this thread for up to 20 seconds unless postEvent is set in
                            // the meantime.
                            postEvent.WaitOne(ActionRetryTimeout);
                        }

                        if (action.NeedsNetwork)
                        {
                            // With no network, the action is only flagged for a delayed attempt.
                            // Its retry count does not rise and it is not marked Failed.
                            if (!Connectivity.NetworkAccess.HasNetworkAccess())
                            {
                                action.IsNextAttemptDelayed = true;
                                UpdateAction(action);
                                shouldWaitForHttp = true;

                                ProgressChange?.Invoke(this, new ProgressChangeEventArgs
                                {
                                    BackgroundAction = action,
                                    NoConnection = true,
                                });
                                continue;
                            }
                        }

                        lock (actionStartingLock)
                        {
                            // The wait above may have lasted up to 20 seconds, so the pause flag
                            // is checked again here. Breaking leaves the loop and goes straight to
                            // the final check.
                            if (isPaused)
                                break;

                            action.Status = BackgroundActionStatus.InProgress;
                            currentAction = action;
                            UpdateAction(action);
                        }

                        lock (actionStatusLock)
                        {
                            // The method is looked up by its stored full name and invoked with no
                            // target object. If it returns InProgress, RunBatch saves the action
                            // as InProgressAsync and returns at once, leaving the rest of the
                            // batch and the completion check for CompleteAsyncAction.
                            if ((BackgroundActionResult)action.ActionMethod.FullNameToMethodInfo(null).Invoke(null, new object[]
                                    {
                                        action.Parameters, new API.ProgressUpdateDelegate(OnBackgroundActionProgress)
                                    }) == BackgroundActionResult.InProgress)
                            {
                                action.Status = BackgroundActionStatus.InProgressAsync;
                                UpdateAction(action);
                                return;
                            }
                        }

                        action.Status = BackgroundActionStatus.Completed;
                    }
                    catch (Exception e)
                    {
                        if (!handleExceptions)
                            throw;

                        // Only the first failure in a run that has not already deferred an action
                        // gets a delayed next attempt. For example, if A and B both fail, A is
                        // delayed and B is not, since A's 20-second wait on the next pass already
                        // spaces out B's retry.
                        isNextAttemptDelayed = !shouldWaitForHttp;
                        shouldWaitForHttp = true;
                        error = e;
                    }

                    if (error != null)
                    {
                        CompleteAction(action, BackgroundActionStatus.Failed, error, isNextAttemptDelayed);
                    }
                    else
                    {
                        CompleteAction(action, BackgroundActionStatus.Completed);
                    }

                    currentAction = null;
                }

            }

            // A clean pass checks whether the batch is done; a pass with deferrals or failures
            // calls Continue so the batch runs again.
            if (!shouldWaitForHttp)
                CheckBatchCompleted(batchID);
            else
                Continue();
        }

        public void CompleteAsyncAction(long actionId)
        {
            CompleteAsyncAction(actionId, BackgroundActionStatus.Completed, null);
        }

        public void CompleteAsyncActionWithError(long actionId, Exception error)
        {
            CompleteAsyncAction(actionId, BackgroundActionStatus.Failed, error);
        }

        void CompleteAsyncAction(long actionId, BackgroundActionStatus status, Exception error)
        {
            BackgroundAction backgroundAction = BackgroundActionQueueStorage.BackgroundActions.Get(actionId);
            // Ignored unless the stored action is still InProgressAsync, so repeated or late calls
            // do nothing.
            if (backgroundAction != null && backgroundAction.Status == BackgroundActionStatus.InProgressAsync)
            {
                CompleteAction(backgroundAction, status, error, status == BackgroundActionStatus.Failed);
                // Only success checks batch completion. Continue runs in both cases, so the rest
                // of the batch proceeds and a failed action is retried after a delay.
                if (status == BackgroundActionStatus.Completed)
                    CheckBatchCompleted(backgroundAction.BatchID);
                Continue();
            }
        }

        void CheckBatchCompleted(long batchID)
        {
            var batch = BackgroundActionQueueStorage.BackgroundActionBatches.Get(batchID);
            if (batch != null)
            {
                UpdateBatchCompletionStatus(batch);
                if (batch.IsCompleted)
                {
                    // The event carries the batch even when UpdateBatchCompletionStatus has just
                    // deleted it from storage.
                    BatchCompleted?.Invoke(this, new BatchCompletedEventArgs {  Batch = batch});
                }
            }
            CleanupCompleted();
        }

        void CompleteAction(BackgroundAction action, BackgroundActionStatus status, Exception error = null, bool isNextAttemptDelayed = false)
        {
            lock (actionStatusLock)
            {
                action.Status = status;
                action.IsNextAttemptDelayed = isNextAttemptDelayed;

                if (status == BackgroundActionStatus.Failed)
                {
                    var unwrapped = error.Unwrap();
                    action.ErrorMessage = unwrapped.Message;
                    // A limit error pushes the retry count past the maximum so the action goes
                    // straight to FailedCompleted with no further retries.
                    if (unwrapped is LimitReachedException)
                    {
                        action.ErrorCode = BackgroundActionErrorCode.Limit;
                        action.CurrentNumberOfRetries = action.MaxNumberOfRetries + 1;
                    }
                    else
                    {
                        action.ErrorCode = BackgroundActionErrorCode.Unknown;
                        action.CurrentNumberOfRetries++;
                    }

                    action.Status = BackgroundActionStatus.Failed;

                    // Raised while the status still reads Failed, including on the final failure.
                    ProgressChange?.Invoke(this, new ProgressChangeEventArgs
                    {
                        BackgroundAction = action,
                        HasFailed = true,
                    });

                    // With MaxNumberOfRetries 3, failures one to three leave the action Failed and
                    // the fourth failure moves it to FailedCompleted, giving at most four
                    // attempts.
                    if (action.CurrentNumberOfRetries > action.MaxNumberOfRetries)
                        action.Status = BackgroundActionStatus.FailedCompleted;
                }

                UpdateAction(action);

                UpdateTotalProgress(action.BatchID, null);
            }
        }

        void UpdateBatchCompletionStatus(BackgroundActionBatch batch)
        {
            lock (cleanupLock)
            {
                batch.IsCompleted = IsBatchCompleted(batch.ID);
                // A completed batch is either deleted or saved with its new flag, depending on
                // RemoveWhenCompleted.
                if (batch.IsCompleted && batch.RemoveWhenCompleted)
                {
                    BackgroundActionQueueStorage.BackgroundActionBatches.Delete(batch);
                }
                else
                BackgroundActionQueueStorage.BackgroundActionBatches.Save(batch);
            }
        }

        void UpdateAction(BackgroundAction action)
        {
            action.UpdatedUTC = DateTime.UtcNow;
            BackgroundActionQueueStorage.BackgroundActions.Save(action);            
        }

        void UpdateTotalProgress(long batchID, float? currentActionProgress)
        {
            BackgroundActionBatch batch = BackgroundActionQueueStorage.BackgroundActionBatches.Get(batchID);
            float? totalProgress = 0f;

            // if the UI is sharing the same object with Runnigng action (in the same app session)
            // that will cause OnPropertyChanged of ProgressInfo for the loading progress bar which will become awful
            // (bar jumping forth and back with progress percentage)
            if (batch != null && batch.Progress != null)
            {
                totalProgress = batch.Progress;
            }
            else
            {
                var completed = BackgroundActionQueueStorage.BackgroundActions.GetAll().Count(action => (action.BatchID == batchID)
                                                                       &&
                                                                       (
                                                                           (action.Status == BackgroundActionStatus.Completed) ||
                                                                           (action.Status ==
                                                                            BackgroundActionStatus.FailedCompleted)
                                                                       )
                    );

                // Counts every stored action of the batch. For example, 1 finished action out of 4
                // gives 25. With a single action, a given current progress is used, otherwise 100
                // or 0; with no actions the result is 0.
                var actionsCount = GetBatchActionsCount(batchID);
                if (actionsCount == 1)
                {
                    if (currentActionProgress != null)
                        totalProgress = currentActionProgress.Value;
                    else
                        totalProgress = completed == 1 ? 100 : 0;
                }
                else if (actionsCount > 1)
                {
                    totalProgress = (100.0f)*completed / actionsCount;
                }
            }

            ReportProgress(batchID, totalProgress, currentActionProgress);
        }

        int IncompleteCount
        {
            get
            {
                // Counted across all batches.
                return
                    BackgroundActionQueueStorage.BackgroundActions.GetAll().Count(
                        action => (action.Status != BackgroundActionStatus.Completed) &&
                                  (action.Status != BackgroundActionStatus.FailedCompleted));
            }
        }

        public int GetBatchFailedCount(long batchID)
        {
            // Includes actions still waiting to retry as well as those that have given up.
            return
                BackgroundActionQueueStorage.BackgroundActions.GetAll().Count(
                    action => (action.BatchID == batchID) &&
                              ((action.Status == BackgroundActionStatus.Failed) ||
                               (action.Status == BackgroundActionStatus.FailedCompleted)));
        }

        public int GetBatchFailedCountWithErrorCode(long batchID, int code)
        {
            return
                BackgroundActionQueueStorage.BackgroundActions.GetAll().Count(
                    action => ((action.Status == BackgroundActionStatus.Failed) ||
                               (action.Status == BackgroundActionStatus.FailedCompleted)) &&
                              (action.ErrorCode == code) && (action.BatchID == batchID));
        }

        public int GetBatchActionsCount(long batchID)
        {
            return BackgroundActionQueueStorage.BackgroundActions.GetAll().Count(x => x.BatchID == batchID);
        }

        void CleanupCompleted()
        {
            lock (cleanupLock)
            {
                // Finished records are kept until no action in any batch is pending, then all of
                // them are deleted together, so failure counts stay readable until that point.
                if (IncompleteCount == 0)
                {
                    BackgroundActionQueueStorage.BackgroundActions.DeleteAll();
                }
            }
        }

        void OnBackgroundActionProgress(string status, float progress)
        {
            // Batch 0 is reported when no action is running.
            long currentBatch = currentAction != null ? currentAction.BatchID : 0;
            // The incoming fraction is scaled to a percentage, so 0.42 becomes 42. Total progress
            // is null here, so only ProgressChange fires and no notification is posted.
            ReportProgress(currentBatch, null, progress * 100);
        }

        void ReportProgress(long batchID, float? progress, float? currentActionProgress)
        {
            var parameters = new Dictionary<string, string>();
            if (currentActionProgress != null)
                parameters[NotificationParameter.CurrentProgress] = currentActionProgress.ToString();
            if (progress != null)
                parameters[NotificationParameter.TotalProgress] = progress.ToString();

            // The notification center hears only about updates that carry total progress, and its
            // values are the floats' ToString text.
            if (progress != null)
            {
                AlrivanServices.NotificationCenter.Post(NotificationName.BackgroundProgress, parameters);
            }
            ProgressChange?.Invoke(this, new ProgressChangeEventArgs
            {
                BatchID = batchID,
                BackgroundAction = currentAction,
                TotalProgress = progress,
                Progress = currentActionProgress
            });
        }
    }
}
