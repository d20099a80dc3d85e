/*
 * WorkManager job that finishes push registration with a token passed in its input data and
 * reports success or failure back to WorkManager.
 */
using System;
using System.Text;
using AndroidX.Work;
using NorvoNo.Notifications;

namespace NorvoNo.App.Crm.Droid
{
	public class RegistrationWorker : AndroidX.Work.Worker
	{
		public const string TokenKey = "TokenKey";

		private WorkerParameters workerParams;

		public RegistrationWorker(Android.Content.Context context, WorkerParameters workerParams) : base(context, workerParams)
		{
			this.workerParams = workerParams;
		}

		public override ListenableWorker.Result DoWork()
		{
			try
			{
				// The static locker is shared by every instance, so two registrations never run at
				// once within the process.
				lock (locker) // lock or this work might run at the same time as other instances
				{
					// A missing key yields a null token, which is handed on unchecked.
					string token = workerParams.InputData.GetString(TokenKey);
					AlrivanServices.PushRegistrationService.CompleteRegistrationWithToken(token);
				}
				return Result.InvokeSuccess();
			}
			catch (Exception ex)
			{
				// On any exception the warning is reported, the registration service gets a
				// localized failure message, and the work ends as failed rather than retried.
				AlrivanServices.CrashReporter.ReportWarning(ex);
				AlrivanServices.PushRegistrationService.CompleteRegistrationWithError(ResourceName.Message_NotificationServerRegistrationFailure.ToLocalized());
				return Result.InvokeFailure();
			}
		}

		private static object locker = new object();
	}
}
