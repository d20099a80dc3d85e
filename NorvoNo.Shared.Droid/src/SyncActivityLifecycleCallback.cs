/*
 * Tracks the foreground activity in a static property, using the application's activity lifecycle
 * callbacks once they are registered. Only creation and resume update the property, and the other
 * callbacks leave it unchanged.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.App;

namespace NorvoNo.Shared.Droid
{
    public class SyncActivityLifecycleCallback : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Holds the most recently created or resumed activity. Because nothing clears it, it can
        /// still refer to an activity that has since paused or been destroyed.
        /// </summary>
        public static Activity	 CurrentActivity
        {
            get;
            set;
        }

        public SyncActivityLifecycleCallback ()
        {
        }

        public void OnActivityCreated (Activity activity, Bundle savedInstanceState)
        {
            CurrentActivity = activity;
        }

        public void OnActivityDestroyed (Activity activity)
        {
        }

        public void OnActivityPaused (Activity activity)
        {
        }

        public void OnActivityResumed (Activity activity)
        {
            CurrentActivity = activity;
        }

        public void OnActivitySaveInstanceState (Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted (Activity activity)
        {
        }

        public void OnActivityStopped (Activity activity)
        {
        }
    }
}
