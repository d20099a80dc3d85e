using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using NorvoNo.ViewModels;

namespace NorvoNo
{
    /// <summary>
    /// Base for crash reporters. It attaches user details to reports and keeps a cached crash text
    /// and warning property list that are filled lazily from the current user settings.
    /// </summary>
    public abstract class CrashReporterBase : ICrashReporter
    {
        private static readonly TimeSpan GetCrashUserInfoTimeout = TimeSpan.FromSeconds(7);
        
        // Note this is set on a different thread than the static constructor so put a property around it to protect
        // against a null reference exception.
        private string crashUserInfo;
        private List<KeyValuePair<string, string>> warningUserInfo;
        
        /// <summary>
        /// Called with null when identifying information is cleared, so implementations must accept
        /// null.
        /// </summary>
        protected abstract void SetProactiveUserId(string proactiveUserId);
        public abstract void Initialize();
        protected abstract void Report(Exception ex, Dictionary<string, string> extraData = null);

        public void ClearUserIdentifyingInformation()
        {
            // Clearing both caches makes the next read rebuild them from whatever user is signed
            // in then.
            crashUserInfo = null;
            warningUserInfo = null;
            SetProactiveUserId(null);
        }

        public void SetUserIdentifyingInformation(string userId)
        {
            // Null, empty or whitespace ids are ignored, so a previously set id stays in place.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                // Trim the string to avoid hitting HockeyApp field limits (256 chars max).
                var trimmed = userId.FirstXCharacters(256);
                SetProactiveUserId(trimmed);
            }
        }

        // Sets both crash and warning user info together atomically
        private void SetCrashAndWarningUserInfo()
        {
            var userSettings = (UserSettingsViewModel)ServiceContainer.Resolve<IUserSettings>();
            // A UserID of 0 means no signed-in user, and both caches then stay null so a later
            // read tries again.
            if (userSettings != null && userSettings.UserID != 0)
            {
                var instanceId = userSettings.InstanceID;
                var userId = userSettings.UserID;
                var apiKey = userSettings.ApiKey;
                var emailAddress = userSettings.User?.EMAIL_ADDRESS;
                var name = userSettings.User?.FullName();
                var installationId = GetInstallationId();
                // Both values are built from the same snapshot so crash text and warning
                // properties describe the same user.
                this.crashUserInfo = GetCrashUserInfo(emailAddress, name, instanceId, userId, apiKey, installationId);
                this.warningUserInfo = GetWarningUserInfo(emailAddress, name, instanceId, userId, apiKey, installationId);
            }
        }
        
        private Guid GetInstallationId()
        {
            return ServiceContainer.Resolve<ISettingsRepository>()?.InstallationId ?? Guid.Empty;
        }
        
        protected string CrashUserInfo
        {
            get
            {
                // this.crashUserInfo might be null because it hasn't been set yet, because it's set in a non-blocking manner in a different thread
                // We would prefer to avoid blocking ourselves since this getter may be called from the main thread as a result of a crash, and
                // we already know we have a crash to report, so throwing a spinner at the user to retrieve this information might be unacceptable.
                // However, if the value takes longer than X to be generated, we block the current thread.

                // Grace period
                if (this.crashUserInfo == null)
                {
                    // The wait is bounded by GetCrashUserInfoTimeout (7 seconds), polling once per
                    // second, so a crash report is delayed by at most about 7 to 8 seconds.
                    var timeoutStartDateTime = DateTime.Now;
                    SetCrashAndWarningUserInfo();
                    
                    while (crashUserInfo == null && DateTime.Now - timeoutStartDateTime < GetCrashUserInfoTimeout)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(1));
                        SetCrashAndWarningUserInfo();
                    }
                }
                // Alternate text in the event that a response takes longer than the grace period, or if the user info is null or empty
                return this.crashUserInfo ?? $"InstallationId: {GetInstallationId()}";
            }
        }

        private string GetCrashUserInfo(string emailAddress, string name, int instanceId, int userId, Guid apiKey, Guid installationId)
        {
            var sb = new StringBuilder();
            sb.AppendLine("Email: " + emailAddress);
            sb.AppendLine("Name: " + name);
            // IsRooted is resolved on each build and reads "Unknown" when no detector is
            // registered.
            sb.AppendLine("IsRooted: " + IsRooted);
            sb.AppendLine($"InstanceId: {instanceId}");
            sb.AppendLine($"UserId: {userId}");
            sb.AppendLine($"InstallationId: {installationId}");
            return sb.ToString();
        }

        private List<KeyValuePair<string, string>> WarningUserInfo
        {
            get
            {
                if (warningUserInfo == null)
                {
                    SetCrashAndWarningUserInfo();
                }
                // The fallback is built fresh on each read and is never cached, so a user who
                // signs in later still gets picked up.
                return warningUserInfo ?? GetWarningUserInfo("unknown@unidentified.com", "Unknown User", 0, 0, Guid.Empty, GetInstallationId());
            }
        }

        private List<KeyValuePair<string, string>> GetWarningUserInfo(string emailAddress, string name, int instanceId, int userId, Guid apiKey, Guid installationId)
        {
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("InstanceAndUserId", $"Instance: {instanceId}, User: {userId}"),
                new KeyValuePair<string, string>("InstallationId", installationId.ToString()),
                new KeyValuePair<string, string>("IsRooted", IsRooted),
                new KeyValuePair<string, string>("EmailAndName", emailAddress + ", " + name)
            };
        }

        private string IsRooted => ServiceContainer.Resolve<IRootAccessDetector>()?.IsRooted.ToString() ?? "Unknown";

        protected Dictionary<string, string> WithUserInfo(Dictionary<string, string> extraData)
        {
            // HockeyApp property limit
            const int propertyLimit = 20;
            // HockeyApp property length limit
            const int propertyLengthLimit = 2;
            
            // Warning user info is merged with the caller's extra data by CollectionSplicer under
            // the limits above. extraData may be null.
            return CollectionSplicer.CustomKvpSpliceToDictionary(WarningUserInfo, propertyLengthLimit, extraData?.ToList(), propertyLimit);
        }

        public void ReportWarning(Exception ex)
        {
            Report(ex, null);
        }
        
        public void ReportWarning(Exception ex, string message)
        {
            // The message goes in under the fixed key "Message".
            Report(ex, "Message", message);
        }
        
        public void ReportWarning(Exception ex, Dictionary<string, string> parameters)
        {
            Report(ex, parameters);
        }
        
        public void ReportWarning(Exception ex, string key, string value)
        {
            Report(ex, key, value);
        }
        
        public void ReportError(Exception exception)
        {
            Report(exception, null);
        }

        protected void Report(Exception ex, string key, string value)
        {
            // Builds a single-entry dictionary. A null key makes the Dictionary initializer throw.
            var extraData = new Dictionary<string, string> {{key, value}};
            Report(ex, extraData);
        }
    }
}
