/*
 * Runs the login-time step that fetches the account info and reports progress while it waits.
 * Login registers the handler in a static field, starts a slow-network timer, raises the scheduler
 * timeout when a callback exists and requests AccountInfo. The static callbacks find the running
 * handler through that field. CompleteSync restores the timeout, stops the timer, reports the
 * outcome and completes the task returned by Login. Each progress report restarts the timer, so
 * the slow-network notice appears only after a quiet period.
 */
using NorvoNo.BL;
using NorvoNo.ViewModels;
using System;
using System.Threading.Tasks;
using System.Timers;

namespace NorvoNo.Glider
{
    public class LoginSyncHandler
    {
        IProgress<ProgressUpdate> progressReporter;
        TaskCompletionSource<LoginSyncResult> taskCompletion;
        UserSettingsViewModel userSettings;
        ILoginSyncHandlerDelegate callback;
        /// <summary>
        /// The static scheduler callbacks reach the running handler only through this field, so one
        /// login runs at a time and a newer Login replaces it.
        /// </summary>
        private static LoginSyncHandler instance;

        public LoginSyncHandler(IProgress<ProgressUpdate> progressReporter, ILoginSyncHandlerDelegate callback = null)
        {
            this.userSettings = AlrivanServices.UserSettings;
            this.progressReporter = progressReporter;
            this.taskCompletion = new TaskCompletionSource<LoginSyncResult>();
            this.callback = callback;
        }

        public Task<LoginSyncResult> Login()
        {
            isCancelled = false;
            // Set before the request is issued, because with a synchronous scheduler the
            // completion callback runs inside SyncAccountInfo and needs instance already in place.
            instance = this;
            ResetSlowNetworkTimer();
            SetProgress(ResourceName.SynchronizingSystemTables.ToLocalized(), null, 0);
            if (this.callback != null)
            {
                // Only applies when a callback is present; LoginRequestTimeout is 600000, and CompleteSync
                // always sets the timeout back to 120000.
                ServiceContainer.Resolve<IAPICallScheduler>(true).DefaultRequestTimeout = Constants.LoginRequestTimeout;
            }
            // Recorded before the request so the tracked duration covers the whole account-info
            // fetch.
            this.loginSyncStartedUtc = DateTime.UtcNow;
            SyncAccountInfo();

            // With a synchronous scheduler this task is often already complete when returned.
            return taskCompletion.Task;
        }

        /// <summary>
        /// Clearing the start time means no duration event is tracked, and isCancelled stops a
        /// later success callback from completing the sync again.
        /// </summary>
        public void Cancel()
        {
            loginSyncStartedUtc = null;
            isCancelled = true;
            CompleteSync(false);
        }

        /// <summary>
        /// Request to retry the sync in slow network cases
        /// </summary>
        public void Retry()
        {
            // Only restarts the slow-network timer and hides the notice; no new request is issued.
            ResetSlowNetworkTimer();
        }

        Timer slowNetworkTimer;
        DateTime? loginSyncStartedUtc;
        bool isCancelled = false;

        /// <summary>
        /// Without a callback there is nobody to notify, so no timer is created. Stop then Start
        /// restarts the full interval, and AutoReset false makes the timer fire once per quiet
        /// period.
        /// </summary>
        void ResetSlowNetworkTimer()
        {
            if (this.callback != null)
            {
                this.callback.HideSlowNetworkNotification(this);

                if (slowNetworkTimer != null)
                {
                    slowNetworkTimer.Stop();
                    slowNetworkTimer.Start();
                } else {
                    slowNetworkTimer = new System.Timers.Timer(Constants.SlowNetworkTimeout);
                    slowNetworkTimer.Elapsed += OnSlowNetworkTimer;
                    slowNetworkTimer.AutoReset = false;
                    slowNetworkTimer.Start();
                }
            }
        }

        /// <summary>
        /// Unsubscribing and nulling the timer makes a later reset build a new one.
        /// </summary>
        void StopSlowNetworkTimer()
        {
            if (this.callback != null)
            {
                this.callback.HideSlowNetworkNotification(this);
            }
            if (slowNetworkTimer != null)
            {
                slowNetworkTimer.Stop();
                slowNetworkTimer.Elapsed -= OnSlowNetworkTimer;
                slowNetworkTimer = null;
            }
        }

        /// <summary>
        /// Elapsed is raised on a thread-pool thread, so ShowSlowNetworkNotification is called off
        /// the thread that started the login.
        /// </summary>
        void OnSlowNetworkTimer(object sender, EventArgs e)
        {
            if (this.callback != null)
            {
                this.callback.ShowSlowNetworkNotification(this);
            }
        }

        void SyncAccountInfo()
        {
            SetProgress(ResourceName.AuthenticatingUser.ToLocalized(), ResourceName.ConnectingToServer.ToLocalized(), 20);
            // Requests record 0 of AccountInfo with protocol buffers, routing the result to the
            // static callbacks below.
            ServiceContainer.Resolve<IAPICallScheduler>(true).GetRecord<AccountInfo, ApiCallParameters>(userSettings.ApiKey, 0, null, new ApiCallParameters(), true, OnGetAccountInfoComplete, OnGetRecordFailed);
        }

        /// <summary>
        /// The account info is stored even when no handler is running or the login was cancelled;
        /// only completing the sync depends on instance.
        /// </summary>
        public static void OnGetAccountInfoComplete(ApiCallParameters parameters, AccountInfo accountInfo, APIResponseHeaders headers)
        {
            // Save account info
            AuthorizationService.AccountInfo = accountInfo;

            if ( (instance != null) && (instance.isCancelled == false) )
            {
                instance.CompleteSync(true);
            }
        }

        void SetProgress(string message, string subStatus = null, int percentDone = 0)
        {
            ResetSlowNetworkTimer();

            if (progressReporter != null)
            {
                var progress = new ProgressUpdate(percentDone, message, subStatus);
                progressReporter.Report(progress);
            }
        }

        void CompleteSync(bool success, string errorCode = null)
        {
            // The normal timeout is restored on every outcome, even when Login never raised it.
            ServiceContainer.Resolve<IAPICallScheduler>(true).DefaultRequestTimeout = Constants.RequestTimeout;

            StopSlowNetworkTimer();
            // Clearing the callback first makes the ResetSlowNetworkTimer inside the SetProgress
            // below do nothing, so the timer stays stopped after completion.
            this.callback = null;

            if (success)
            {
                SetProgress(ResourceName.AuthenticatingUser.ToLocalized(), ResourceName.ConnectingToServer.ToLocalized(), 100);
                this.userSettings.SetAppInitalizedDateTime(DateTime.UtcNow); 

                if (this.loginSyncStartedUtc != null)
                {
                    var seconds = (DateTime.UtcNow - this.loginSyncStartedUtc.Value).ToSecondsGroup(30, 120, 10);
                    AlrivanServices.AppCenter.TrackEvent(AppCenterEvents.SystemTableSyncCompleted, "duration", seconds);
                }
            }
            else
            {
                this.loginSyncStartedUtc = null;
            }

            // TrySetResult keeps the first outcome and ignores later ones instead of throwing.
            taskCompletion.TrySetResult(new LoginSyncResult() { Success = success, ErrorCode = errorCode});
            // Cleared so late scheduler callbacks find no handler and do nothing.
            instance = null;
        }

        public class ApiCallParameters
        {
            public ApiCallParameters() { }
        }

        /// <summary>
        /// For an AlrivanWebException with ErrorCode set, that code is reported; for any other
        /// exception, or a null code, the exception message is used instead.
        /// </summary>
        public static void OnGetRecordFailed(ApiCallParameters parameters, Exception error)
        {
            if (instance != null)
            {
                AlrivanServices.CrashReporter.ReportWarning(error);
                var errorCode = (error as SAL.AlrivanWebException)?.ErrorCode ?? error.Message;
                instance.CompleteSync(false, errorCode);
            }
        }
    }
}
