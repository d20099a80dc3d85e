using NorvoNo.ViewModels;

namespace NorvoNo.Shared.Droid
{
    public static class LifecycleHelper
    {
        static UserSettingsViewModel userViewModel = AlrivanServices.UserSettings;

        /// <summary>
        /// This properly handles Xamarin's issue of restarting the whole process.
        /// Assumes that a <see cref="AndroidX.Fragment.App.FragmentActivity"/> is being newly created.
        /// </summary>
        public static void EnsureUserInfoLoaded()
        {
            // A user id of 0 means the in-memory session was lost, so login is restored from
            // stored preferences.
            if (userViewModel.UserID == 0)
            {
                // The process is restarting
                userViewModel.TryLoginFromPreferences();
            }
        }
    }
}
