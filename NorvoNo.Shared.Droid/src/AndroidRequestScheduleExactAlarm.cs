/*
 * Opens the system screen where the user can allow this app to schedule exact alarms.
 */
using Android.Provider;
using Xamarin.Essentials;
using AContent = Android.Content;

namespace NorvoNo.Shared.Droid
{
    public class AndroidRequestScheduleExactAlarm : IRequestScheduleExactAlarm
    {
        public AndroidRequestScheduleExactAlarm()
        {
            
        }

        public void Request()
        {
            // Below API 33 (Tiramisu), the call returns without doing anything.
            if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.Tiramisu)
                return;

            AContent.Intent intent = new AContent.Intent();
            intent.SetAction(Settings.ActionRequestScheduleExactAlarm);
            // The package URI points the settings screen at this app rather than at a list of all
            // apps.
            intent.SetData(Android.Net.Uri.Parse("package:" + Platform.CurrentActivity.ApplicationContext.PackageName));
            Platform.CurrentActivity.StartActivity(intent);
        }
    }
}
