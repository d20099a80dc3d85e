using AndroidX.AppCompat.App;

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Applies the forced dark mode setting with the API each Android version supports.
    /// </summary>
    public class AndroidDarkModeHandler : IPlatformDarkModeHandler
    {
        public AndroidDarkModeHandler()
        {
        }

        public void Update(bool forceDarkModeEnabled)
        {
            // On Android 12 and later the system UiModeManager keeps the app night mode itself.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.S)
            {
                var uiModeManager = Android.App.Application.Context.GetSystemService(Android.Content.Context.UiModeService) as Android.App.UiModeManager;
                if (uiModeManager != null)
                {
                    // Not forced means Auto, so the app follows the system theme.
                    uiModeManager.SetApplicationNightMode(forceDarkModeEnabled ? (int)Android.App.UiNightMode.Yes : (int)Android.App.UiNightMode.Auto);
                }
            }
            else
            {
                // On API 29 and lower not forced means light.
                if (Android.OS.Build.VERSION.SdkInt <= Android.OS.BuildVersionCodes.Q) // For Android API 29 and lower AppCompat is required to set the theme
                    AppCompatDelegate.DefaultNightMode = forceDarkModeEnabled ? AppCompatDelegate.ModeNightYes : AppCompatDelegate.ModeNightNo;
                else // We are running Android API 30, which allows the app to run light, dark, or follow the system default
                    AppCompatDelegate.DefaultNightMode = forceDarkModeEnabled ? AppCompatDelegate.ModeNightYes : AppCompatDelegate.ModeNightFollowSystem;
            }
        }
    }
}
