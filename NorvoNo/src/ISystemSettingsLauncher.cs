namespace NorvoNo
{
    public interface ISystemSettingsLauncher
    {
        /// <summary>
        /// Opens the settings app of the device.
        /// On Android, it opens the ACTION_APPLICATION_DETAILS_SETTINGS screen of the app.
        /// On iOS, it doesn't navigate deep inside the settings app, it just launches it.
        /// </summary>
        void OpenSettings();
    }
}
