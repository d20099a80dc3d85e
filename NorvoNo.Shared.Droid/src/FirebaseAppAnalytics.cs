/*
 * Sends screen views and events to Firebase Analytics for the current activity.
 */
using System;
using Android.Content;
using Android.OS;
using Firebase.Analytics;

namespace NorvoNo.Shared.Droid;

public class FirebaseAppAnalytics : IAppAnalytics
{
    public FirebaseAppAnalytics()
    {
        
    }

    /// <summary>
    /// Fetched on every access from the current activity's application context, so that activity
    /// must be set first.
    /// </summary>
    FirebaseAnalytics Analytics => FirebaseAnalytics.GetInstance(((Context)SyncActivityLifecycleCallback.CurrentActivity).ApplicationContext);

    public void TrackScreen(string screenName)
    {
        // Strips Activity and Fragment and upper-cases the rest: MainActivity becomes MAIN, and a
        // null name stays null.
        screenName = screenName?.Replace("Activity", "")?.Replace("Fragment", "")?.ToUpperInvariant();
        this.Analytics.SetCurrentScreen(SyncActivityLifecycleCallback.CurrentActivity, screenName, null);
    }

    public void TrackEvent(string category, string action)
    {
        var bundle = new Bundle();
        bundle.PutString("action", action);
        this.Analytics.LogEvent(category?.ToUpperInvariant(), bundle);
    }
}
