/*
 * Starts a background service for a given service type in a way that fits the running Android
 * version. Callers may fill in the intent through the optional callback. Below API 26 the intent
 * goes to StartService. From API 26 on, it is queued as a JobWorkItem on JobScheduler under a
 * fixed job id per service type.
 */
using System;
using Android.App.Job;
using Android.Content;
using Android.OS;

namespace NorvoNo.App.Crm.Droid
{
    public static class ContextExtensions
    {
        public static void EnqueueJob(this Context context, Type jobServiceType, Action<Intent> intentBuilder = null)
        {
            Intent intent = new Intent(context, jobServiceType);
            if (intentBuilder != null)
            {
                intentBuilder(intent);
            }

            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                context.StartService(intent);
            }
            else
            {
                // From API 26 on, the intent travels as a JobWorkItem. The 1000 ms override
                // deadline makes the job run within about a second, whatever its constraints.
                var jobScheduler = (JobScheduler)context.GetSystemService("jobscheduler");
                var jobId = GetJobId(jobServiceType);
                var builder = new JobInfo.Builder(jobId, new Android.Content.ComponentName(context, Java.Lang.Class.FromType(jobServiceType)));
                jobScheduler.Enqueue(builder.SetOverrideDeadline(1000).Build(), new JobWorkItem(intent));
            }
        }

        /// <summary>
        /// Each supported service type, keyed by its class name, has a fixed job id. A null type
        /// throws ArgumentNullException, and any type missing from the switch throws
        /// NotImplementedException.
        /// </summary>
        private static int GetJobId(Type jobServiceType)
        {
            if (jobServiceType == null)
            {
                throw new ArgumentNullException(nameof(jobServiceType));
            }

            switch (jobServiceType.Name)
            {
                case "AndroidBackgroundActionWorker":
                    return 1340576521;
                case "RegistrationWorker":
                    return 652933190;
                case "AudioRecordingService":
                    return 210759108;
                default:
                    // If you got to here, you didn't add the job services to the map above when you added a new job service
                    throw new NotImplementedException();
            }
        }
    }
}
