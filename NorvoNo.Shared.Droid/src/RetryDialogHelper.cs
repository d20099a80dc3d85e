/*
 * Runs a save, delete or import operation behind a progress dialog, with the screen orientation
 * frozen, and turns failures into alert dialogs that let the user retry. The private Perform
 * loops: each pass shows progress and awaits the operation. On failure it picks a message from the
 * exception type and awaits a dialog task that completes on Retry and is cancelled otherwise.
 * PerformWithActivityClose adds a final step on the captured synchronization context: it sets the
 * activity result, using the item ID given through SetCompletedActionItemId, and finishes the
 * activity. The constructor picks every text from resources according to the action type.
 */
using Android.App;
using Android.Content.PM;
using Android.Widget;
using NorvoNo.SAL;
using NorvoNo.ViewModels;
using AndroidX.Fragment.App;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Environment = System.Environment;

namespace NorvoNo.Shared.Droid
{
    public class RetryDialogHelper
    {
        /// <summary>
        /// Tells PerformWithActivityClose whether a Save should report the item ID back. Only Save
        /// together with ItemIdChanged does; SaveNew reports the ID whenever it is non-zero.
        /// </summary>
        public enum CompletedActionOptions
        {
            /// <summary>
            /// Default. The user did not modify the item ID
            /// </summary>
            None = 0,
            /// <summary>
            /// The item ID has been modified. This is most likely result of saving the record for the first time.
            /// </summary>
            ItemIdChanged
        }
        
        private FragmentActivity activity;
        private ActionType actionType;
        private string progressText;
        private string noConnectionMessage;
        private string connectionErrorMessage;
        private string timeoutMessage;
        private string genericErrorMessage;
        private string recordLimitReachedMessage;
        private string storageLimitReachedMessage;
        private string recordOrStorageLimitReachedMessage;
        private string recordNotFoundErrorMessage;
        /// <summary>
        /// Stays 0 until SetCompletedActionItemId is called. A value of 0 means no ID is put into
        /// the result intent.
        /// </summary>
        private long completedActionItemId;
        private CompletedActionOptions completedActionOptions;
        /// <summary>
        /// Holds the orientation request from before the operation. RestorePreviousOrientation puts
        /// it back on every return from Perform.
        /// </summary>
        private ScreenOrientation previousScreenOrientation;

        public RetryDialogHelper(FragmentActivity activity, ActionType actionType)
        {
            this.activity = activity;
            this.actionType = actionType;
            Initialize();
        }

        private void Initialize()
        {
            // This is the fallback message for Import and NotAvailable, which the switch below does
            // not override.
            genericErrorMessage = ResourceName.CommonError.ToLocalized();

            // SaveNew, Save and SaveQueued share the same progress, success and failure texts.
            // Delete has its own texts.
            switch (actionType)
            {
                case ActionType.SaveNew:
                case ActionType.Save:
                case ActionType.SaveQueued:
                    progressText = activity.Resources.GetText(Resource.String.Saving);
                    SuccessMessage = activity.Resources.GetText(Resource.String.Saved);
                    genericErrorMessage = activity.Resources.GetText(Resource.String.FailedToSaveRecord);
                    break;

                case ActionType.Delete:
                    progressText = activity.Resources.GetText(Resource.String.Deleting);
                    SuccessMessage = activity.Resources.GetText(Resource.String.Deleted);
                    genericErrorMessage = activity.Resources.GetText(Resource.String.FailedToDeleteRecord);
                    break;

                case ActionType.Import:
                    progressText = activity.Resources.GetText(Resource.String.Importing);
                    break;
            }

            noConnectionMessage = activity.Resources.GetText(Resource.String.NoNetworkResponse);
            connectionErrorMessage = activity.Resources.GetText(Resource.String.ConnectionErrorMessage);
            timeoutMessage = activity.Resources.GetText(Resource.String.NoNetworkResponse);
            recordLimitReachedMessage = activity.Resources.GetText(Resource.String.RecordLimitReached);
            storageLimitReachedMessage = activity.Resources.GetText(Resource.String.StorageLimitReached);
            recordOrStorageLimitReachedMessage = activity.Resources.GetText(Resource.String.RecordOrStorageLimitReached);
            recordNotFoundErrorMessage = activity.Resources.GetText(Resource.String.ThisItemNoLongerExists);

            completedActionItemId = 0;
            // No toast is shown for SaveQueued or Import, and none for NotAvailable, which has no
            // SuccessMessage.
            ShowToastOnSuccess = actionType != ActionType.NotAvailable && actionType != ActionType.SaveQueued && actionType != ActionType.Import;
        }

        /// <summary>
        /// Read again on every pass of the retry loop. A new value set before Perform therefore
        /// shows on the next progress dialog.
        /// </summary>
        public string ProgressText
        {
            get { return progressText; }
            set { progressText = value; }
        }

        public bool ShowToastOnSuccess { get; set; }

        public string SuccessMessage { get; set; }

        /// <summary>
        /// Used as the result intent when set. For SaveNew, Save and Delete, the extras are added
        /// to this same instance; otherwise it is passed through as it is, possibly null.
        /// </summary>
        public Android.Content.Intent SuccessResultData { get; set; }

        /// <summary>
        /// Runs func on the thread pool, so it must not touch views. Failure dialogs offered by
        /// this overload close the activity when the user cancels.
        /// </summary>
        public void PerformWithActivityClose(Func<bool> func)
        {
            PerformWithActivityClose(() => Task.Run(() => func()));
        }

        private void PerformWithActivityClose(Func<Task<bool>> func)
        {
            var performTask = Perform(func, true);
            AttachLoggingContinueWiths(performTask);

            // Runs only when Perform finishes without faulting, and runs on the synchronization
            // context current at this call. It must therefore be called from the UI thread. A
            // false result, or an activity that is already finishing, leaves the result and the
            // activity unchanged.
            performTask.ContinueWith(t =>
            {
                bool oked = t.Result;
                if (oked && !activity.IsFinishing)
                {
                    // For example, SaveNew with an item ID of 42 returns Ok with an "ID" extra of
                    // 42. SetCompletedActionItemId must be called before func completes for this
                    // branch to be taken.
                    if (actionType == ActionType.SaveNew && completedActionItemId != 0)
                    {
                        // Return the completed action item ID
                        var intent = SuccessResultData ?? new Android.Content.Intent();
                        intent.PutExtra("ID", completedActionItemId);
                        activity.SetResult(Result.Ok, intent);
                    }
                    else if (actionType == ActionType.Save && completedActionItemId != 0 && completedActionOptions == CompletedActionOptions.ItemIdChanged)
                    {
                        // Return the completed action item ID
                        var intent = SuccessResultData ?? new Android.Content.Intent();
                        intent.PutExtra("ID", completedActionItemId);
                        intent.PutExtra("ACTION_TYPE", ActionType.Save.ToString());
                        activity.SetResult(Result.Ok, intent);
                    }
                    else if (actionType == ActionType.Delete)
                    {
                        // Return the action type as data so consumed activity would have context of the return data
                        var intent = SuccessResultData ?? new Android.Content.Intent();
                        intent.PutExtra("ACTION_TYPE", ActionType.Delete.ToString());
                        activity.SetResult(Result.Ok, intent);
                    }
                    else
                    {
                        // This branch also covers SaveNew and Save when no ID was set, and Save
                        // when the ID did not change.
                        activity.SetResult(Result.Ok, SuccessResultData);
                    }

                    activity.Finish();
                }
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Runs func on the thread pool and returns true on success or false once the user stops
        /// retrying. Cancelling a failure dialog here does not close the activity.
        /// </summary>
        public Task<bool> Perform(Func<bool> func)
        {
            var performTask = Perform(() => Task.Run(func));
            AttachLoggingContinueWiths(performTask);
            return performTask;
        }

        private void FreezeCurrentOrientation()
        {
            previousScreenOrientation = activity.RequestedOrientation;

            // Freeze the screen orientation to the current one while saving
            var requestedOrientation = UIUtil.GetCurrentOrientation(activity);
            // Pins the orientation to the current one, so the screen does not rotate while the
            // operation runs.
            activity.RequestedOrientation = requestedOrientation;
        }

        private void RestorePreviousOrientation()
        {
            // Restore the user's preferences after saving
            activity.RequestedOrientation = previousScreenOrientation;
        }

        /// <summary>
        /// Each pass shows the progress dialog and awaits func. A true result hides the dialog,
        /// optionally shows a toast, and returns true. A false result or an exception leads to an
        /// error dialog. Completing that dialog sets retry and starts another pass; cancelling it
        /// ends the loop and returns false.
        /// </summary>
        private async Task<bool> Perform(Func<Task<bool>> func, bool closeActivityOnCancel = false)
        {
            FreezeCurrentOrientation();

            bool retry;
            do
            {
                retry = false;
                // Starts as true so that a throwing func reaches the failure branch through
                // caughtException rather than through success.
                var success = true;
                activity.ShowProgressDialog(progressText, false);

                Exception caughtException = null;
                try
                {
                    success = await func();
                    if (success)
                    {
                        // Record updated successfully
                        activity.HideProgressDialog();
                        if (ShowToastOnSuccess)
                        {
                            Toast.MakeText(activity, SuccessMessage, ToastLength.Long).Show();
                        }

                        RestorePreviousOrientation();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // Validation failures are expected user errors, so only the other exceptions
                    // are sent to the crash reporter.
                    caughtException = ex.Unwrap();

                    if (!(caughtException is ValidationException))
                    {
                        AlrivanServices.CrashReporter.ReportWarning(caughtException);
                    }
                }

                if (!success || caughtException != null)
                {
                    // Hide the progress dialog or else the validation popup will show Hard coded
                    activity.HideProgressDialog();

                    // Retry is offered for a false result and for every failure except limit
                    // errors. For example, a NoConnectionException shows the no-network text with
                    // Retry and Cancel buttons.
                    bool allowRetry = true;

                    string title = null;
                    // A false result from func, or an exception type not matched below, keeps the
                    // generic text for the action type.
                    string message = genericErrorMessage;

                    if (caughtException != null)
                    {
                        if (caughtException is NoConnectionException)
                        {
                            message = noConnectionMessage;
                        }
                        else if (caughtException is ConnectionTimeoutException)
                        {
                            message = timeoutMessage;
                        }
                        else if (caughtException is AlrivanConnectException)
                        {
                            message = connectionErrorMessage;
                        }
                        else if (caughtException is LimitReachedException)
                        {
                            // Limits do not go away on a retry, so the dialog shows only OK under
                            // a subscription title. OK cancels the task, which ends the loop.
                            allowRetry = false;
                            title = activity.Resources.GetText(Resource.String.SubscriptionProblem);
                            var limitReachedException = (LimitReachedException)caughtException;
                            switch (limitReachedException.LimitType)
                            {
                                case ApiLimitType.Record:
                                    message = recordLimitReachedMessage;
                                    break;

                                case ApiLimitType.Storage:
                                    message = storageLimitReachedMessage;
                                    break;

                                case ApiLimitType.RecordOrStorage:
                                    message = recordOrStorageLimitReachedMessage;
                                    break;
                            }
                        }
                        else if (caughtException is RecordNotFoundException)
                        {
                            message = recordNotFoundErrorMessage;
                        }
                        else if (caughtException is ValidationException)
                        {
                            // Validation errors never loop. The distinct messages, one per line,
                            // are shown once, and the method returns false whether the popup
                            // completes or is cancelled.
                            var caughtValidationException = (ValidationException)caughtException;
                            if (caughtValidationException.ValidationResults.Any())
                            {
                                try
                                {
                                    await ShowPopup(null, String.Join(Environment.NewLine, caughtValidationException.ValidationResults.Select(x => x.MESSAGE).Distinct().ToArray()), false, false);
                                }
                                catch (TaskCanceledException)
                                {
                                    // OK - canceled
                                }
                            }
                            else
                            {
                                try
                                {
                                    // With no individual results, the summary title is shown as
                                    // the message.
                                    await ShowPopup(null, ResourceName.ValidationSummaryTitle.ToLocalized(), false, false);
                                }
                                catch (TaskCanceledException)
                                {
                                    // OK - canceled
                                }
                            }
                            RestorePreviousOrientation();
                            return false;
                        }
                    }

                    try
                    {
                        // The task completes only from the Retry button. Every other ending throws
                        // TaskCanceledException, which skips setting retry and lets the loop end.
                        await ShowPopup(title, message, closeActivityOnCancel, allowRetry);
                        retry = true;
                    }
                    catch (TaskCanceledException)
                    {
                        // OK - canceled
                    }
                }

                caughtException = null;
            } while (retry);

            RestorePreviousOrientation();
            return false;
        }

        private void AttachLoggingContinueWiths(Task<bool> performTask)
        {
            // The first continuation runs only after a successful completion and the second only
            // after a fault, both on the default scheduler. Neither changes the task's result.
            performTask.ContinueWith(t =>
            {
                bool oked = t.Result;
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
            performTask.ContinueWith(t =>
            {
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.Default);
        }

        private Task ShowPopup(string title, string message, bool closeActivityOnCancel, bool allowRetry)
        {
            // When the activity is inactive, the task is cancelled at once with no dialog. The caller
            // then ends the loop without retrying.
            if (!activity.IsActive())
            {
                return Task.FromCanceled(new CancellationToken(true));
            }

            // The task completes with true on Retry and is cancelled on Cancel, OK or destroy. The
            // TrySetCanceled calls are no-ops when a button has already finished the task.
            var retryTcs = new TaskCompletionSource<bool>();

            if (allowRetry)
            {
                // Passes OK, the Retry label and Cancel. With both callbacks present,
                // ShowAlertDialog picks the OK/Cancel button layout.
                ShowAlertDialog(title, message,
                    () =>
                    {
                        retryTcs.SetResult(true);
                    },
                    activity.Resources.GetText(Resource.String.Retry),
                    () =>
                    {
                        retryTcs.TrySetCanceled();
                        if (closeActivityOnCancel)
                        {
                            this.activity.Finish();
                        }
                    },
                    () =>
                    {
                        retryTcs.TrySetCanceled();
                    });
            }
            else
            {
                // With no cancel callback, ShowAlertDialog picks a single OK button, and that
                // button ends the operation.
                ShowAlertDialog(title, message,
                    () =>
                    {
                        retryTcs.SetCanceled();
                        if (closeActivityOnCancel)
                        {
                            this.activity.Finish();
                        }
                    }, null, null,
                    () =>
                    {
                        retryTcs.TrySetCanceled();
                    });
            }

            return retryTcs.Task;
        }

        /// <summary>
        /// Call this from within the operation so the ID is in place before
        /// PerformWithActivityClose builds the result. The options argument affects only Save.
        /// </summary>
        public void SetCompletedActionItemId(long itemId, CompletedActionOptions options = CompletedActionOptions.None)
        {
            completedActionItemId = itemId;
            completedActionOptions = options;
        }

        private void ShowAlertDialog(string title, string message, Action onOk, string okText, Action onCancel, Action onDestroy)
        {
            var manager = activity.SupportFragmentManager;
            var opts = new AlertDialogOptions
            {
                Title = title, Message = message, OnOk = onOk, OkText = okText, OnCancel = onCancel,
                ButtonOptions = (onOk != null && onCancel != null) ? AlertDialogButtonOptions.OkCancel : AlertDialogButtonOptions.Ok,
                OnDestroy = onDestroy
            };
            try
            {
                new AlertDialogFragment(opts).Show(manager, "retry_alert_dialog");
            }
            catch (Exception ex)
            {
                // Attaches the dialog's inputs to the exception before rethrowing it. The callback
                // entries hold "True" when that callback was null.
                ex.Data["title"] = title;
                ex.Data["message"] = message;
                ex.Data["onOk"] = (onOk == null).ToString();
                ex.Data["okText"] = okText;
                ex.Data["onCancel"] = (onCancel == null).ToString();
                ex.Data["onDestroy"] = (onDestroy == null).ToString();
                throw;
            }
        }
    }
}
