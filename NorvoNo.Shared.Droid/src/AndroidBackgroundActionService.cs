/*
 * Android background action service: Resume schedules one run of AndroidBackgroundActionWorker
 * through WorkManager.
 */
using System;
using AndroidX.Work;
using NorvoNo.Backgrounding;

namespace NorvoNo.Shared.Droid
{
    public class AndroidBackgroundActionService : IBackgroundActionService
    {
        public AndroidBackgroundActionService()
        {
        }

        /// <summary>
        /// Each call enqueues a new one-time request with no uniqueness, so repeated calls can
        /// start several workers.
        /// </summary>
        public void Resume()
        {
            var context = Android.App.Application.Context;
            var workRequest = OneTimeWorkRequest.Builder.From<AndroidBackgroundActionWorker>().Build();
            WorkManager.GetInstance(context).Enqueue(workRequest);
        }

        /// <summary>
        /// The icon, color and activity type are read by the worker when it builds its progress
        /// notification.
        /// </summary>
        public int NotificationIconResourceId { get; set; }
        public int NotificationIconColor { get; set; }
        public Type MainActivityType { get; set; }
    }
}
