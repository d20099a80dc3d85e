/*
 * Keeps the signed-in user's identity, the API environment and assorted preferences, holding some
 * in memory and persisting them through the settings repository taken at construction. Saved
 * logins come in through TryLoginFromPreferences (LoadLogin, then LoadEnvironment, then Login,
 * which runs LoadSettings) or through TrySaveLoginFromQueryString (SaveLogin, then optionally
 * UpdateEnvironmentFromPodHost). Logout reverses this by clearing the in-memory identity, the
 * saved credentials, the environment and cached data. The environment lives in one field, is
 * mirrored to four settings keys by SaveCurrentEnvironment, and is published as the active
 * operating environment by SwitchEnvironment. Account-derived properties read
 * AuthorizationService.AccountInfo, so they reflect whatever account info was last loaded.
 */
using System;
using NorvoNo.BL;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using NorvoNo.Notifications;
using NorvoNo.UI;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorvoNo.Reference;

namespace NorvoNo.ViewModels
{
    /// <summary>
    /// Caches (and Saves) settings of user across app
    /// </summary>
    public class UserSettingsViewModel : IUserSettings
    {
        /// <summary>
        /// Assigned once in the constructor. Every persisted value in this class is read and
        /// written through it.
        /// </summary>
        readonly ISettingsRepository settings;

        /// <summary>
        /// Written only when no value exists yet, so the stored date is the first launch on which
        /// this class was constructed.
        /// </summary>
        private const string InstallationDateKey = "UserSettings.InstallationDate";
        /// <summary>
        /// Credentials are stored as strings. RemoveLogin blanks them to empty strings, and
        /// LoadLogin and HasLoginSaved treat an empty string as "no saved login".
        /// </summary>
        private const string ApiKeySetting = "ApiKey";
        private const string UserIdSetting = "UserID";
        private const string InstanceIdSetting = "InstanceID";
        /// <summary>
        /// Holds the app's numeric version code as of the last SaveLogin.
        /// CheckVersionRequiresLogOut compares it against ForceLogoutVersion.
        /// </summary>
        private const string LastSignedInVersionSetting = "LastSignedInVersion";

        /// <summary>
        /// These four keys mirror the environment fields. The stored key string for the original
        /// URL is "Environment.BaseApiUrl", so renaming that string would orphan values saved
        /// earlier.
        /// </summary>
        private const string Environment_Name = "Environment.Name";
        private const string Environment_OriginalBaseApiUrl = "Environment.BaseApiUrl";
        private const string Environment_PodSpecificBaseApiUrl = "Environment.PodSpecificBaseApiUrl";
        private const string Environment_DigestAuthPassword = "Environment.DigestAuthPassword";
        /// <summary>
        /// Null means no environment is selected. It is only assigned through SwitchEnvironment.
        /// </summary>
        private EnvironmentSettings environment;

        private const string FullNameDisplaySettingsKey = "UserSettingsViewModel.FullNameDisplay";
        /// <summary>
        /// Lazy cache for FullNameDisplay. It stays null until the property is first read or set.
        /// </summary>
        private FullNameDisplay? fullNameDisplay;

        /// <summary>
        /// Holds "true" once the drawer has been shown. Any other value, including empty, counts as
        /// never shown.
        /// </summary>
        private const string MainNavDrawerSetting = "MainNavDrawer";

        private const string DEFAULT_HOME_VIEW_KEY = "Dashboards.DefaultHomeView";

        /// <summary>
        /// Keys are compared ignoring case, so "qa" or "production" passed from a test resolve to
        /// the entries below.
        /// </summary>
        [FunctionalTest]
        static Dictionary<string, EnvironmentSettings> SupportedUITestEnvironments = new Dictionary<string, EnvironmentSettings>(StringComparer.OrdinalIgnoreCase)
        {
            { "Production", StandardEnvironmentSettings.Production },
            { "QA", StandardEnvironmentSettings.QA },
        };

        /// <summary>
        /// Records the installation date on first run. Under UI tests it also blanks the drawer
        /// flag, so every test run starts as if the drawer had never been shown.
        /// </summary>
        public UserSettingsViewModel()
        {
            settings = AlrivanServices.Settings;
            InitInstallationDate();

            if (AlrivanServices.PlatformResolver.IsUITest)
            {
                ClearNavigationDrawerShown();
            }
        }

        /// <summary>
        /// Checks before writing so that later launches keep the original date rather than
        /// overwriting it.
        /// </summary>
        private void InitInstallationDate()
        {
            var date = settings.GetDateTimeUTC(InstallationDateKey);
            if (date.HasValue == false)
            {
                settings.PutAndSave(InstallationDateKey, DateTime.UtcNow);
            }
        }

        /// <summary>
        /// Falls back to the current time when nothing is stored, so the property never returns
        /// null.
        /// </summary>
        public DateTime InstallationDateUTC
        {
            get
            {
                var date = settings.GetDateTimeUTC(InstallationDateKey);
                return date ?? DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Indicates that the user is in the process of logging out. One place this is used
        /// is to ensure we don't perform authentication checks while the log out is performed.
        /// </summary>
        public bool IsLoggingOut { get; set; }

        /// <summary>
        /// Return true if currently logged in
        /// </summary>
        public bool LoggedIn { get; set; }

        /// <summary>
        /// Returns the current signed in users API key
        /// </summary>
        public Guid ApiKey { get; set; }

        /// <summary>
        /// Returns the current signed in users User ID
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// Returns the instance ID that the account information was fetched for.
        /// </summary>
        public int InstanceID { get; set; }

        /// <summary>
        /// True = run an initial full sync on next sync call
        /// </summary>
        public bool IsFullSyncRequired
        {
            // True only when not logging out and no initial sync date is recorded. ClearSettings
            // wipes that date on logout, so the next login triggers a full sync.
            get { return !IsLoggingOut && !AppInitalizedDateTime.HasValue; }
        }

        /// <summary>
        /// Maps the boolean from DefaultVisibilityIsPublic to the two visibility strings used for
        /// new items.
        /// </summary>
        public string DefaultVisibleToValue(ObjectType objectType)
        {
            return DefaultVisibilityIsPublic(objectType) ? "EVERYONE" : "OWNER";
        }

        /// <summary>
        /// When account info or its visibility settings are missing, the result is false, so new
        /// items default to "OWNER". An ObjectType without a case here throws
        /// NotImplementedException, so every new type needs its own case.
        /// </summary>
        public bool DefaultVisibilityIsPublic(ObjectType objectType)
        {
            var itemVisSettings = AuthorizationService.AccountInfo?.DEFAULT_ITEM_VISIBILITY_SETTINGS;
            if (itemVisSettings == null) return false;
            bool ownerOnly;

            switch (objectType)
            {
                case ObjectType.Task:
                    ownerOnly = itemVisSettings.TASKS_VISIBLE_OWNER_ONLY;
                    break;
                case ObjectType.Contact:
                    ownerOnly = itemVisSettings.CONTACTS_VISIBLE_OWNER_ONLY;
                    break;
                case ObjectType.Organisation:
                    ownerOnly = itemVisSettings.ORGANIZATIONS_VISIBLE_OWNER_ONLY;
                    break;
                case ObjectType.Project:
                    ownerOnly = itemVisSettings.PROJECTS_VISIBLE_OWNER_ONLY;
                    break;
                case ObjectType.Opportunity:
                    ownerOnly = itemVisSettings.OPPORTUNITIES_VISIBLE_OWNER_ONLY;
                    break;
                case ObjectType.Note:
                    ownerOnly = itemVisSettings.NOTES_VISIBLE_OWNER_ONLY;
                    break;
                case ObjectType.Lead:
                    ownerOnly = itemVisSettings.LEADS_VISIBLE_OWNER_ONLY;
                    break;
                case ObjectType.Event:
                    ownerOnly = itemVisSettings.EVENTS_VISIBLE_OWNER_ONLY;
                    break;
                default:
                    throw new NotImplementedException();
            }

            // The flags mean "owner only", so true becomes not public. For example,
            // TASKS_VISIBLE_OWNER_ONLY = false yields "EVERYONE" for tasks.
            return !ownerOnly;
        }

        /// <summary>
        /// Null whenever account info has not been loaded or was cleared by logout.
        /// </summary>
        public User User => AuthorizationService.AccountInfo?.USER;

        /// <summary>
        /// 0-Indexed day of the week representing the first day of the week for the user. This is a numeric (zero based) value between 0 and 6
        /// where 0 is Sunday and 6 is Saturday.
        /// </summary>
        public int FirstDayOfWeek => User == null ? 0 : User.TASK_WEEK_START - 1;

        /// <summary>
        /// Both name and email fall back to an empty string rather than null when there is no user.
        /// </summary>
        public string UserName => User == null ? "" : User.ToString();
        public string UserEmail
        {
            get
            {
                if (User == null) return "";
                if (String.IsNullOrEmpty(User.EMAIL_ADDRESS)) return "";
                return User.EMAIL_ADDRESS.ToString();
            }
        }

        /// <summary>
        /// Requires a non-blank plan that is not "gratis" in any letter case. "Gratis" gives false,
        /// "Professional" gives true, and missing account info or a missing plan gives false.
        /// </summary>
        public bool IsPaidCustomer
        {
            get
            {
                var accountInfo = AuthorizationService.AccountInfo;

                return accountInfo != null
                    && string.IsNullOrWhiteSpace(accountInfo.PLAN) == false
                    && accountInfo.PLAN.ToLower() != "gratis";
            }
        }

        /// <summary>
        /// Reads the SMTP flag with no null checks, so account info and its SETTINGS must be loaded
        /// before this is read.
        /// </summary>
        public bool IsSendEmailEnabled
        {
            get
            {
                return AuthorizationService.AccountInfo.SETTINGS.HAS_ENABLED_SMTP_SETTINGS;
            }
        }

        public bool IsLeadsFeatureEnabled => AuthorizationService.AccountInfo.IsLeadsFeatureEnabled();

        /// <summary>
        /// Returns if User has finished an initial sync
        /// </summary>
        public DateTime? AppInitalizedDateTime { get; private set; }
        /// <summary>
        /// Populated only by LoadSettings from the stored string. Nothing in this class writes it
        /// back.
        /// </summary>
        public DateTime? LastSyncDateTime { get; private set; }

        public bool googleAppsDomainLogin { get; set; }

        /// <summary>
        /// Runs the whole synchronous Logout on the thread pool. The returned task completes only
        /// after every logout step has finished.
        /// </summary>
        public async Task LogoutAsync()
        {
            // Because we clear cached data and remove preferences don't do in UI thread
            await Task.Run(() => Logout());
        }

        /// <summary>
        /// Steps in order: unregister push notifications, record analytics, reset in-memory
        /// identity, stop the socket, clear saved login and cached data, remove instance keys, then
        /// clear crash-report identity.
        /// </summary>
        public void Logout()
        {
            var pushRegService = ServiceContainer.Resolve<PushRegistrationService>(true);
            pushRegService.Unregister();

            // Posts the analytics action only when a user was logged in, so calling Logout while
            // already logged out records nothing.
            if (LoggedIn)
            {
                AlrivanServices.UserAnalytics.PostAction(UserAction.Logout);
            }

            // IsLoggingOut stays true after Logout returns, and only Login resets it. Until then
            // CheckLogin returns true, IsFullSyncRequired is false and RunAuthorizationAndSync
            // short-circuits.
            IsLoggingOut = true;
            LoggedIn = false;
            ApiKey = Guid.Empty;
            UserID = 0;
            InstanceID = 0;

            // The socket service may be absent, and the null-conditional call skips the stop in
            // that case.
            AlrivanServices.WebSocket?.Stop();

            ResetCachedData();

            // We always want these removed
            settings.RemoveInstanceKeys();

            AlrivanServices.CrashReporter.ClearUserIdentifyingInformation();
        }

        /// <summary>
        /// RemoveLogin(true) also switches the environment to null. After logout, Environment is
        /// therefore null, and a later pod host builds a fresh environment.
        /// </summary>
        private void ResetCachedData()
        {
            RemoveLogin(true);
            ClearSettings();
            AlrivanServices.DataRing.InvalidateCache();
        }

        /// <summary>
        /// Sets identity in memory only and does not persist anything; SaveLogin does that.
        /// LoadSettings runs last, so sync dates and account info are loaded for the new identity.
        /// </summary>
        public void Login(Guid apikey, int userid, int instanceId)
        {
            IsLoggingOut = false;
            ApiKey = apikey;
            UserID = userid;
            InstanceID = instanceId;
            LoggedIn = true;
            LoadSettings();
        }

        /// <summary>
        /// Checks only the API key entry. After RemoveLogin it holds an empty string, so this
        /// returns false.
        /// </summary>
        public bool HasLoginSaved => !string.IsNullOrEmpty(settings.Get(ApiKeySetting));

        public EnvironmentSettings Environment => environment;

        /// <summary>
        /// A null environment is persisted as four empty strings and also published as the active
        /// environment.
        /// </summary>
        public void SwitchEnvironment(EnvironmentSettings newEnvironment)
        {
            environment = newEnvironment;
            SaveCurrentEnvironment();
            OperatingEnvironment.Active = Environment;
        }

        /// <summary>
        /// Expects a bare host such as "pod1.example.com". A value with an http or https scheme is
        /// reported as a warning and ignored, leaving the environment unchanged.
        /// </summary>
        public void UpdateEnvironmentFromPodHost(string podHost)
        {
            if (podHost.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                || podHost.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                // The exception is thrown and caught locally so the crash reporter receives it as
                // a warning. Nothing propagates to the caller.
                try
                {
                    throw new ArgumentException("Only the host should be provided, not the scheme", nameof(podHost));
                }
                catch (ArgumentException ex)
                {
                    AlrivanServices.CrashReporter.ReportWarning(ex, nameof(podHost), podHost);
                }

                return;
            }

            string podSpecificUrl = $"https://{podHost}";

            // With no environment, a new one is built whose original and pod-specific URLs are
            // both the pod URL. Otherwise only the pod-specific URL changes and the original is
            // kept.
            if (Environment == null)
            {
                var settings = new EnvironmentSettings
                {
                    Name = "ReverseProxyEnv-" + podSpecificUrl,
                    OriginalBaseApiUrl = podSpecificUrl,
                    PodSpecificBaseApiUrl = podSpecificUrl,
                };

                // The password is chosen from the new settings' own IsProduction result, which is
                // evaluated after the URLs are set.
                settings.DigestAuthPassword = settings.IsProduction ? "<production-digest-auth-password>" : "<qa-digest-auth-password>";
                SwitchEnvironment(settings);
            }
            else
            {
                // Mutates the current environment object in place and persists it, without calling
                // SwitchEnvironment.
                Environment.PodSpecificBaseApiUrl = podSpecificUrl;
                SaveCurrentEnvironment();
            }
        }

        /// <summary>
        /// Does nothing when no environment is set. The null is stored as an empty string, which
        /// LoadEnvironment turns back into null.
        /// </summary>
        public void ClearPodSpecificUrl()
        {
            if (Environment != null)
            {
                Environment.PodSpecificBaseApiUrl = null;
                SaveCurrentEnvironment();
            }
        }

        /// <summary>
        /// Persists the environment, the credentials and the current version code, finishing with a
        /// single Save. It does not mark the user logged in, so callers follow it with Login or
        /// TryLoginFromPreferences.
        /// </summary>
        public void SaveLogin(Guid apikey, int userid, int instanceId)
        {
            SaveCurrentEnvironment();
            settings.Put(ApiKeySetting, apikey.ToString());
            settings.Put(UserIdSetting, userid.ToString());
            settings.Put(InstanceIdSetting, instanceId.ToString());
            // Recording the current version here is what lets CheckVersionRequiresLogOut pass on
            // later launches.
            settings.Put(LastSignedInVersionSetting, AlrivanServices.PlatformResolver.VersionInfo.ToNumericVersionCode().ToString());

            settings.Save();
        }

        /// <summary>
        /// Every field falls back to an empty string when the environment or a field is null.
        /// LoadEnvironment treats empty name, URL or password as no environment.
        /// </summary>
        public void SaveCurrentEnvironment()
        {
            settings.Put(Environment_Name, Environment?.Name ?? string.Empty);
            settings.Put(Environment_OriginalBaseApiUrl, Environment?.OriginalBaseApiUrl ?? string.Empty);
            settings.Put(Environment_PodSpecificBaseApiUrl, Environment?.PodSpecificBaseApiUrl ?? string.Empty);
            settings.Put(Environment_DigestAuthPassword, Environment?.DigestAuthPassword ?? string.Empty);

            settings.Save();
        }

        /// <summary>
        /// Blanks the saved credentials and sets LoggedIn false, but leaves ApiKey, UserID and
        /// InstanceID in memory untouched. With clearEnvironment, the URLs and password are blanked
        /// first and SwitchEnvironment(null) then blanks the name too, which saves a second time.
        /// </summary>
        public void RemoveLogin(bool clearEnvironment = true)
        {
            if (clearEnvironment)
            {
                settings.Put(Environment_OriginalBaseApiUrl, string.Empty);
                settings.Put(Environment_PodSpecificBaseApiUrl, string.Empty);
                settings.Put(Environment_DigestAuthPassword, string.Empty);
            }

            settings.Put(ApiKeySetting, string.Empty);
            settings.Put(UserIdSetting, string.Empty);
            settings.Put(InstanceIdSetting, string.Empty);

            settings.Save();

            LoggedIn = false;

            if (clearEnvironment)
            {
                SwitchEnvironment(null);
            }
        }

        /// <summary>
        /// Try and login from saved preferences
        /// </summary>
        /// <returns>true if were able to login from saved information</returns>
        public bool TryLoginFromPreferences()
        {
            // The environment is restored before Login runs, so LoadSettings and account loading
            // happen with the saved environment active.
            Guid guid;
            int userId;
            int instanceId;
            if (LoadLogin(out guid, out userId, out instanceId))
            {
                LoadEnvironment();
                Login(guid, userId, instanceId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Name, original URL and password must all be non-empty, or the environment is set to
        /// null. The pod URL is optional, and a blank value becomes null.
        /// </summary>
        public void LoadEnvironment()
        {
            var name = settings.Get(Environment_Name);
            var originalUrl = settings.Get(Environment_OriginalBaseApiUrl);
            var passsword = settings.Get(Environment_DigestAuthPassword);

            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(originalUrl) && !string.IsNullOrEmpty(passsword))
            {
                var podUrl = settings.Get(Environment_PodSpecificBaseApiUrl);
                if (string.IsNullOrWhiteSpace(podUrl))
                {
                    podUrl = null;
                }

                var environment = new EnvironmentSettings
                {
                    Name = name,
                    OriginalBaseApiUrl = originalUrl,
                    PodSpecificBaseApiUrl = podUrl,
                    DigestAuthPassword = passsword
                };
                SwitchEnvironment(environment);
            }
            else
            {
                SwitchEnvironment(null);
            }
        }

        /// <summary>
        /// This check to ensure the user is logged in.
        /// </summary>
        /// <returns></returns>
        public (bool, AuthUserInfo) ValidateLocalData()
        {
            // Deletes the legacy database file on every call if it exists. It then forces a logout
            // when the version check fails; otherwise it reads saved credentials without logging
            // in.
            AuthUserInfo authUserInfo = null;

            var dbPath = Path.Combine(AlrivanServices.PlatformResolver.LibraryPath, "AlrivanDB.db3");

            // in case we ever chnaged the path where we store our db, let's remove the old file.
            if (File.Exists(dbPath))
            {
                File.Delete(dbPath);
            }

            // When a logout is forced, Logout wipes the saved credentials, so the result is always
            // (false, null).
            if (CheckVersionRequiresLogOut())
            {
                Logout();
                return (false, authUserInfo);
            }
            if (LoadLogin(out Guid apikey, out int userId, out int instanceId))
            {
                authUserInfo = new AuthUserInfo
                {
                    ApiKey = apikey.ToString(),
                    UserId = userId,
                    InstanceId = instanceId
                };
                return (true, authUserInfo);
            }
            return (false, authUserInfo);
        }

        private static VersionInformation ForceLogoutVersion
        {
            get
            {
                switch (AlrivanServices.PlatformResolver.StandardApp)
                {
                    case StandardApp.CRM:
                        return new VersionInformation(4, 0, 0, 0);
                    case StandardApp.Business:
                        return new VersionInformation(1, 0, 0, 0);
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The last version of the app this user signed in. Used to determine if a forced refresh is necessary.
        /// </summary>
        public int? LastSignedInVersion
        {
            // Null when nothing is stored. CheckVersionRequiresLogOut treats null as requiring
            // logout.
            get => settings.GetAsInteger(LastSignedInVersionSetting);
            set => settings.PutAndSave(LastSignedInVersionSetting, value, true, false);
        }

        /// <summary>
        /// Determine if the user needs to be logged out, based on dramatic changes in the app.
        /// </summary>
        /// <returns></returns>
        public bool CheckVersionRequiresLogOut()
        {
            if (LastSignedInVersion == null)
            {
                // We didn't write this setting before the presence of this check.
                return true;
            }

            // Both sides are numeric version codes. A stored code lower than the threshold's code,
            // such as one saved by a 3.x CRM build, forces logout.
            if (LastSignedInVersion.Value < ForceLogoutVersion.ToNumericVersionCode())
            {
                // Sign in at least one time with the specified version.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Load Login from preferences without logging in
        /// </summary>
        /// <returns>True if found login info</returns>
        public bool LoadLogin(out Guid apiKey, out int userId, out int instanceId)
        {
            // The outputs are defaulted first. A false result can still leave apiKey, or apiKey
            // and userId, holding values parsed before a later step failed.
            var apiKeyString = settings.Get(ApiKeySetting);
            apiKey = Guid.Empty;
            instanceId = 0;
            userId = 0;

            if (String.IsNullOrEmpty(apiKeyString) || !Guid.TryParse(apiKeyString, out apiKey))
                return false;

            if (!int.TryParse(settings.Get(UserIdSetting), out userId))
                return false;

            if (!int.TryParse(settings.Get(InstanceIdSetting), out instanceId))
                return false;

            // Values that parse but are zero or empty are still rejected. For example, a stored
            // user ID of "0" gives false.
            return !(apiKey == Guid.Empty || instanceId == 0 || userId == 0);
        }

        /// <summary>
        /// Check if currently logged in and try to login from preferences
        /// </summary>
        /// <returns>True if logged in</returns>
        public bool CheckLogin()
        {
            // Short-circuits in order: logging out counts as logged in, then the in-memory flag is
            // checked. Only when both are false is a login from saved preferences attempted.
            return IsLoggingOut || LoggedIn || TryLoginFromPreferences();
        }

        /// <summary>
        /// Runs the authorization and also starts inital sync if this user wasn't in sync prior. Must be logged in prior to this.
        /// </summary>
        /// <param name="allowCached">Allow using cached data</param>
        /// <returns></returns>
        public async Task<(bool IsAuthorized, string ErrorMessage)> RunAuthorizationAndSync(bool allowCached = true)
        {
            if (IsLoggingOut)
            {
                // Don't stop the workflow, because the user is on their way out.
                return (true, null);
            }

            (bool IsAuthorized, string ErrorMessage) authorizationResult = await AuthorizationService.IsUserAuthorized(allowCached);
            // Account info is read after the await, so it reflects whatever the authorization call
            // left in place.
            var accountInfo = AuthorizationService.AccountInfo;
            if (authorizationResult.IsAuthorized)
            {
                // A mismatch is detected only when both IDs are non-zero and differ. For example,
                // UserID 42 against account USER_ID 57 falls through to return false with the
                // service's error message.
                if (UserID == 0 || accountInfo == null || accountInfo.USER_ID == 0 || UserID == accountInfo.USER_ID)
                {
                    // Authorized
                    return (true, null);
                }
            }

            // Not authorized
            return (false, authorizationResult.ErrorMessage);
        }

        /// <summary>
        /// Loads last sync times and account info
        /// </summary>
        public void LoadSettings()
        {
            // In an extension, the sync dates stay as they were and account info is not loaded.
            if (AlrivanServices.PlatformResolver.IsExtension)
                return;

            // Load specific user settings
            DateTime dt = DateTime.MinValue;
            // SetAppInitalizedDateTime stores the date via ToString and this parses it back with
            // DateTime.TryParse. An empty stored value fails to parse and leaves the property
            // unchanged rather than setting it to null.
            if (DateTime.TryParse(settings.Get("AppInitalizedDateTime"), out dt))
            {
                AppInitalizedDateTime = dt;
            }

            dt = DateTime.MinValue;
            if (DateTime.TryParse(settings.Get("LastSyncDateTime"), out dt))
            {
                LastSyncDateTime = dt;
            }

            // Account info is loaded last, after both dates.
            AuthorizationService.LoadAccountInfo();
        }

        /// <summary>
        /// Clearing the init date persists an empty string, so IsFullSyncRequired becomes true
        /// after the next login. It also drops account info and resets the notification-alert flag.
        /// </summary>
        private void ClearSettings()
        {
            SetAppInitalizedDateTime(null);
            AuthorizationService.AccountInfo = null;
            PushNotificationCenter.DisabledNotificationsAlertSent = false;
        }

        /// <summary>
        /// Null is stored as an empty string. The in-memory property is updated only after the save
        /// completes.
        /// </summary>
        public void SetAppInitalizedDateTime(DateTime? date)
        {
            settings.Put("AppInitalizedDateTime", date.HasValue ? date.ToString() : string.Empty);
            settings.Save();

            AppInitalizedDateTime = date;
        }

        /// <summary>
        /// Parses login information from a query string and saves it to settings. This is used for email links to log into mobile app directly
        /// </summary>
        /// <returns>True if was able to save login from querystring</returns>
        public bool TrySaveLoginFromQueryString(string queryString)
        {
            // Any parse failure, missing key, unparseable value or zero value returns false before
            // anything is saved. Keys USER_API_GUID, USER_ID and INSTANCE_ID are matched ignoring
            // case, for example "?user_id=12&INSTANCE_ID=3&USER_API_GUID=…".
            List<KeyValuePair<string, string>> parmList;
            try
            {
                parmList = ParseQueryString(queryString);
            }
            catch (Exception)
            {
                return false;
            }

            Guid apiKey = Guid.Empty;
            int userId = 0;
            int instanceId = 0;
            try
            {
                // First throws when a key is absent, and Parse throws on bad text; both land in
                // the catch. With duplicate keys, the earliest occurrence wins.
                apiKey = Guid.Parse(parmList.First(x => x.Key.Equals("USER_API_GUID", StringComparison.OrdinalIgnoreCase)).Value);
                userId = Int32.Parse(parmList.First(x => x.Key.Equals("USER_ID", StringComparison.OrdinalIgnoreCase)).Value);
                instanceId = Int32.Parse(parmList.First(x => x.Key.Equals("INSTANCE_ID", StringComparison.OrdinalIgnoreCase)).Value);
            }
            catch (Exception)
            {
                return false;
            }

            if (apiKey == Guid.Empty || userId == 0 || instanceId == 0)
            {
                return false;
            }

            // Identity is set in memory and persisted, but LoggedIn is not changed here.
            ApiKey = apiKey;
            UserID = userId;
            InstanceID = instanceId;

            SaveLogin(ApiKey, UserID, InstanceID);

            // POD_HOST is optional. When absent, FirstOrDefault returns a default pair whose Value
            // is null.
            var podHost = parmList.FirstOrDefault(x => x.Key.Equals("POD_HOST", StringComparison.OrdinalIgnoreCase)).Value;

            if (!string.IsNullOrWhiteSpace(podHost))
            {
                // ParseQueryString has already unescaped the value once, and UrlDecode is applied
                // on top of that.
                var decodedPodHost = System.Net.WebUtility.UrlDecode(podHost);
                // A link may only move the app to a pod within the API's own domain.
                var apiUri = new Uri(OperatingEnvironment.APIEndpoint);
                // For a DNS host, the last two labels form the domain, so "api.example.com" gives
                // "example.com". An IP host is used whole.
                var apiDomain = apiUri.HostNameType == UriHostNameType.Dns ? string.Join(".", apiUri.Host.Split('.').TakeLast(2)) : apiUri.Host;
                // Accepts the domain itself or any subdomain. For example, "pod3.example.com"
                // passes, while "example.com.other.net" fails both checks and is ignored.
                if (Uri.TryCreate($"https://{decodedPodHost}", UriKind.Absolute, out var podUri)
                    && (podUri.Host == apiDomain || podUri.Host.EndsWith("." + apiDomain, StringComparison.OrdinalIgnoreCase)))
                {
                    // Goes through the shared user-settings service rather than this instance.
                    AlrivanServices.UserSettings.UpdateEnvironmentFromPodHost(decodedPodHost);
                }
            }

            // Returns true once credentials are saved, whether or not a pod host was present or
            // accepted.
            return true;
        }

        /// <summary>
        /// For example, a user ID of 5 and an instance ID of 2 give "apiKey: &lt;guid&gt;, userId:
        /// 5, instanceId: 2".
        /// </summary>
        private string CredentialsString(Guid apiKey, int userId, int instanceId)
        {
            return $"{nameof(apiKey)}: {apiKey}, {nameof(userId)}: {userId}, {nameof(instanceId)}: {instanceId}";
        }

        /// <summary>
        /// Split querystring into key value pairs (and decode them)
        /// </summary>
        /// <param name="queryString"></param>
        /// <returns></returns>
        private List<KeyValuePair<string, string>> ParseQueryString(string queryString)
        {
            // Null and blank input throw. Callers catch these exceptions and turn them into a
            // failure result.
            if (queryString == null)
            {
                throw new ArgumentNullException(nameof(queryString));
            }
            if (String.IsNullOrWhiteSpace(queryString))
            {
                throw new ArgumentException("No query string provided", nameof(queryString));
            }

            var stringList = new List<KeyValuePair<string, string>>();
            // TrimStart and TrimEnd remove every leading '?' and every trailing '#'. The remainder
            // is split on '&'.
            var qsParms = queryString.TrimStart('?').TrimEnd('#').Split('&');
            if (qsParms.Length == 0)
            {
                throw new ArgumentException("No parameters in query string.", nameof(queryString));
            }

            foreach (var curParm in qsParms)
            {
                // Each part must split into exactly two pieces on '='. "a=b=c", a bare "flag" or
                // the empty part left by a trailing '&' throw, which fails the whole parse.
                var parmParts = curParm.Split('=');
                if (parmParts.Count() != 2)
                {
                    throw new ArgumentException("One or more query string parameters are malformed.", nameof(queryString));
                }

                string field = parmParts[0];
                // Only the value is unescaped; the key is kept as written. Duplicate keys are all
                // kept, in order.
                string value = Uri.UnescapeDataString(parmParts[1]);
                stringList.Add(new KeyValuePair<string, string>(field, value));
            }

            return stringList;
        }

        /// <summary>
        /// Parses the AuthProvider and error details (encoded) from an auth query string sent on error.
        /// </summary>
        /// <returns></returns>
        public string ParseExternalAuthErrorFromQueryString(string queryString, out AuthProvider authProvider)
        {
            // Defaults to GoogleApps so that every failure path still reports a provider.
            authProvider = AuthProvider.GoogleApps;

            List<KeyValuePair<string, string>> parmList;
            try
            {
                parmList = ParseQueryString(queryString);
            }
            catch (Exception)
            {
                return this.GetExternalAuthErrorMessage(null, null);
            }

            string status = null;
            string data = null;
            // The lookups run in order, and a missing key stops the rest. For example, with Status
            // present and Data absent, status is set, data stays null and the provider keeps its
            // default. The exception is swallowed.
            try
            {
                status = parmList.First(x => x.Key.Equals("Status", StringComparison.OrdinalIgnoreCase)).Value;
                data = parmList.First(x => x.Key.Equals("Data", StringComparison.OrdinalIgnoreCase)).Value;
                authProvider = ParseAuthProvider(parmList.First(x => x.Key.Equals("AuthProvider", StringComparison.OrdinalIgnoreCase)).Value);
            }
            catch (Exception)
            {
            }

            return this.GetExternalAuthErrorMessage(status, data);
        }

        /// <summary>
        /// Enum.TryParse here is case-sensitive and also accepts numeric strings. Blank or
        /// unrecognised names fall back to GoogleApps.
        /// </summary>
        public AuthProvider ParseAuthProvider(string authProviderName)
        {
            if (!string.IsNullOrWhiteSpace(authProviderName)
                && Enum.TryParse(authProviderName, out AuthProvider parsedAuthProvider))
            {
                return parsedAuthProvider;
            }

            return AuthProvider.GoogleApps;
        }

        /// <summary>
        /// Selected display format for full name
        /// </summary>
        public FullNameDisplay FullNameDisplay
        {
            // The first read resolves the value in order: the stored integer, then the user's
            // CONTACT_DISPLAY, then FirstLast. The result is cached but only persisted by the
            // setter, so a default taken while User is null stays cached even after account info
            // loads.
            get
            {
                if (!fullNameDisplay.HasValue)
                {
                    var settingValue = settings.GetAsInteger(FullNameDisplaySettingsKey);
                    if (settingValue.HasValue)
                    {
                        fullNameDisplay = (FullNameDisplay)settingValue.Value;
                    }
                    else
                    {
                        // get user default from preferences
                        FullNameDisplay display;
                        fullNameDisplay = FullNameDisplay.FirstLast;
                        if (User != null && Enum.TryParse(User.CONTACT_DISPLAY, out display))
                        {
                            fullNameDisplay = display;
                        }
                    }
                }

                return fullNameDisplay.Value;
            }

            set
            {
                fullNameDisplay = value;
                // Stores the enum as its integer value, which the getter casts back.
                settings.PutAndSave(FullNameDisplaySettingsKey, (int)(fullNameDisplay.Value), false, false);
            }
        }

        /// <summary>
        /// Builds a full name from the passed in IName
        /// </summary>
        public string GetFullName(IName name)
        {
            return name.FullName(null, true);
        }

        /// <summary>
        /// Builds a full name with - separators from the passed in IName
        /// </summary>
        public string GetFormattedName(IName name)
        {
            return name.GetFormattedName("-");
        }

        /// <summary>
        /// Returns the BCC Email string for user
        /// </summary>
        public string BCCEmail
        {
            get
            {
                // At the time this was created, Android needed the Alrivan UserID. iOS needed your email address
                // As well, they wanted the email address prefix moved to suffix
                if (User == null || User.EMAIL_ADDRESS == null || User.EMAIL_DROPBOX_IDENTIFIER == null)
                {
                    return "";
                }

                // The prefix is the text before '@', joined to the dropbox identifier with '-'.
                // For example, prefix "jo" and identifier "abc" give "jo-abc" before the fixed
                // domain. An address starting with '@' gives an empty prefix.
                int indexAddress = User.EMAIL_ADDRESS.IndexOf("@");
                string emailPrefix = indexAddress == 0 ? "" : User.EMAIL_ADDRESS.Substring(0, indexAddress);
                return string.Format("{0}-{1}@mailbox.example", emailPrefix, User.EMAIL_DROPBOX_IDENTIFIER);
            }
        }

        /// <summary>
        /// Returns the Alrivan Abbreviation or Google Apps Domain for the current user, or an empty string
        /// if we don't have account information.
        /// </summary>
        public string AccountInstanceOrDomainName
        {
            get
            {
                // Returns empty only when account info is missing or both names are empty.
                // Otherwise the GOOGLE_APPS flag picks which name is returned, even if the chosen
                // one is empty.
                var accountInfo = AuthorizationService.AccountInfo;
                if (accountInfo == null || (String.IsNullOrEmpty(accountInfo.GOOGLE_APPS_DOMAIN_NAME) && String.IsNullOrEmpty(accountInfo.INSTANCE_NAME)))
                {
                    return String.Empty;
                }
                else
                {
                    return accountInfo.GOOGLE_APPS == false ? accountInfo.INSTANCE_NAME : accountInfo.GOOGLE_APPS_DOMAIN_NAME;
                }
            }
        }

        /// <summary>
        /// Returns if the user has ever viewed the navigation drawer
        /// </summary>
        public bool NavigationDrawerHasNeverBeenShown => settings.Get(MainNavDrawerSetting) != "true";

        /// <summary>
        /// Start showing the navigation drawer if not already
        /// </summary>
        public void MarkNavigationDrawerShown()
        {
            // NavigationDrawerHasNeverBeenShown compares against this exact string "true".
            settings.PutAndSave(MainNavDrawerSetting, "true", false, false);
        }

        /// <summary>
        /// What calendar mode they configured (month, week, agenda)
        /// </summary>
        public CalendarMode CalendarMode
        {
            // A missing value becomes 0 through GetValueOrDefault, which is then cast to
            // CalendarMode.
            get => (CalendarMode)settings.GetAsInteger("CalendarMode").GetValueOrDefault();
            set => settings.PutAndSave("CalendarMode", (int)value, true, true);
        }

        public AppMetadata ActiveAppMetadata
        {
            // When nothing is stored, the default is metadata derived from the platform's standard
            // app. CheckDeviceLocaleChanged resets the stored value to null.
            get => settings.GetAsObject("AppMetadata", AlrivanServices.PlatformResolver.StandardApp.ToAppMetadata());
            set => settings.PutAndSaveObject("AppMetadata", value, true, true);
        }

        public bool CanSyncNotifications
        {
            get
            {
                // Reads the init date through the shared user-settings service, not through this
                // instance's property.
                return LoggedIn && AlrivanServices.UserSettings.AppInitalizedDateTime.HasValue && WelcomePage.NeedsToShow == false;
            }
        }

        public bool CanHandleNotificationDeepLinks => CanSyncNotifications;

        /// <summary>
        /// Start off
        /// </summary>
        private void ClearNavigationDrawerShown()
        {
            // Any value other than "true" makes NavigationDrawerHasNeverBeenShown true.
            settings.PutAndSave(MainNavDrawerSetting, string.Empty, false, false);
        }

        /// <summary>
        /// Throws outside UI tests. The user name is parsed as a UITestUser ignoring case, and an
        /// unknown name throws NotImplementedException.
        /// </summary>
        [FunctionalTest]
        public void SkipLoginWithUser(string user, string environment = null)
        {
            if (!AlrivanServices.PlatformResolver.IsUITest)
            {
                throw new InvalidOperationException("This is only valid for UITests.");
            }

            if (!Enum.TryParse(user, ignoreCase: true, out UITestUser selectedUser))
            {
                throw new NotImplementedException();
            }

            if (!string.IsNullOrEmpty(environment))
            {
                // The environment is switched before SaveLogin, so it is persisted with the
                // credentials and then restored by TryLoginFromPreferences.
                SetUITestEnvironment(environment);
            }

            var info = selectedUser.ToUITestUserInfo();

            SaveLogin(info.Guid, info.UserId, info.InstanceId);

            // The result is ignored. Listeners are then notified that the login was skipped.
            TryLoginFromPreferences();

            CoreReceiver<SkipLoginReceiver, object>.OnReceive();
        }

        [FunctionalTest]
        private void SetUITestEnvironment(string environment)
        {
            // The lookup ignores case. An unknown name throws, and the message lists the supported
            // names.
            if (SupportedUITestEnvironments.TryGetValue(environment, out var _environment))
            {
                SwitchEnvironment(_environment);
                return;
            }

            throw new InvalidOperationException("Environment not supported for UI Tests. Please use one of the following " + string.Join(", ", SupportedUITestEnvironments.Keys));
        }

        [FunctionalTest]
        public string GetLoggedInUITestUser()
        {
            // ApiKey is mapped back to a test user. When no user matches, the result is an empty
            // string.
            var user = ApiKey.ToUITestUser();
            return user?.ToString() ?? string.Empty;
        }

        public FilterView DefaultHomeView
        {
            // Returns null when nothing is stored.
            get => settings.GetAsObject<FilterView>(DEFAULT_HOME_VIEW_KEY, null);
            set => settings.PutAndSaveObject<FilterView>(DEFAULT_HOME_VIEW_KEY, value, true, false);
        }

        /// <summary>
        /// Compares against the last locale stored. The first call ever finds null and so reports a
        /// change, for example null versus "en-US".
        /// </summary>
        public bool CheckDeviceLocaleChanged(string currentLocale)
        {
            const string LocalePickerSettingKey = "CheckDeviceLocaleChanged";
            var locale = settings.Get(LocalePickerSettingKey);
            var changed = (locale != currentLocale);
            if (changed)
            {
                // On a change, the new locale is stored and the data cache is invalidated. Nulling
                // app metadata and the home view lets their getters fall back to defaults.
                settings.PutAndSave(LocalePickerSettingKey, currentLocale, false, false);
                AlrivanServices.DataRing.InvalidateCache();
                ActiveAppMetadata = null;
                DefaultHomeView = null;
            }
            return changed;
        }

        /// <summary>
        /// This property and the two below read account SETTINGS without null checks, so account
        /// info must be loaded first.
        /// </summary>
        public bool TicketDefaultCommentIsInternalNote => AuthorizationService.AccountInfo.SETTINGS.TICKET_DEFAULT_COMMENT_IS_INTERNAL_NOTE;

        public AppMetadata DefaultAppMetadata => AuthorizationService.AccountInfo.SETTINGS.DEFAULT_APP_METADATA;

        /// <summary>
        /// True only when two or more apps are available; a count of 1 gives false.
        /// </summary>
        public bool CanSelectApp => AuthorizationService.AccountInfo.SETTINGS.AVAILABLE_APP_COUNT > 1;
    }
}
