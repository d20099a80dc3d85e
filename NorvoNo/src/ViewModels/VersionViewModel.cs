/*
 * Decides whether to show an update-available message by comparing the running app's short version
 * string with the app store's, caching a positive answer in a static field shared by all
 * instances. Versions are compared numerically part by part, padding the shorter one with zeros.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NorvoNo.ViewModels
{
    /// <summary>
    /// Models a view for a version
    /// </summary>
    public class VersionViewModel
    {
        /// <summary>
        /// Shared across instances: null until checked or after a failed check, false when up to
        /// date, true once an update is found.
        /// </summary>
        static bool? showDownloadMessage;

        public VersionViewModel()
        {
        }

        public async Task<bool?> GetShowDownloadMessageAsync()
        {
            // A true result is final for the process; false or null results trigger a fresh store
            // query on each call.
            if (showDownloadMessage == true)
            {
                return true;
            }

            showDownloadMessage = await HasUpdateAvailable();

            return showDownloadMessage;
        }

        private async Task<bool?> HasUpdateAvailable()
        {
            try
            {
                var appStoreVersion = await AlrivanServices.AppStoreCommunicator.GetAppStoreVersionString();
                var appVersion = AlrivanServices.PlatformResolver.VersionInfo.ToPrettyVersionShort();
                // True when the running version is below the store version; e.g. "4.2" against
                // "4.10" compares 2 with 10 and gives true.
                return CompareVersions(appVersion, appStoreVersion) < 0;
            }
            catch (Exception ex)
            {
                // Report the warning, but keep going - we want to present what we have.
                AlrivanServices.CrashReporter.ReportWarning(ex);
                // Null signals that the check could not be made, as opposed to false for no
                // update.
                return null;
            }
        }

        public static int CompareVersions(string version, string other)
        {
            return CompareVersions(ParseVersionString(version), ParseVersionString(other));
        }

        public static int[] ParseVersionString(string version)
        {
            try
            {
                // Any non-numeric part, such as in "4.2-beta", fails the whole parse and yields {
                // 0 }.
                return version.Split('.').Select(s => Int32.Parse(s)).ToArray();
            }
            catch
            {
                return new int[]{0};
            }
        }

        public static int CompareVersions(int[] version, int[] other)
        {
            // Runs to the longer array's length, reading missing parts as 0, so [1, 0] equals [1]
            // and [1, 0, 1] is greater than [1].
            for (int i = 0; i < version.Length || i < other.Length; i++)
            {
                int a = i < version.Length ? version[i] : 0;
                int b = i < other.Length ? other[i] : 0;
                if (a > b)
                {
                    return 1;
                }
                else if (a < b)
                {
                    return -1;
                }
            }
            // Equal in every part, including the padded ones.
            return 0;
        }
    }
}
