/*
 * Holds the account info in memory and persists it as JSON in settings. It answers whether the
 * user is authorized by calling the API, keeping a positive answer for five minutes, and caches
 * the current user object under a lock. Setting AccountInfo saves it, updates push-notification
 * settings, broadcasts the old and new values through MessagingCenter and notifies the permissions
 * receiver. When the network is missing or the check throws, the user is treated as authorized.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Essentials;
using NorvoNo.Notifications;
using Xamarin.Forms;

namespace NorvoNo
{
    public class AuthorizationService
    {
        const int AUTHORIZATION_CACHE_MINUTES = 5;
        /// <summary>
        /// Loaded by the static constructor; replaced only through the AccountInfo setter.
        /// </summary>
        static BL.AccountInfo accountInfo;
        /// <summary>
        /// Resolved once in the static constructor, so ISettingsRepository must be registered
        /// before this class is first used.
        /// </summary>
        private static readonly ISettingsRepository settings;
        private static bool cachedAuthorized;
        /// <summary>
        /// Defaults to DateTime.MinValue until a successful fetch, which makes the cache count as
        /// expired.
        /// </summary>
        private static DateTime cachedAccountInfoAt;
        const string AccountInfoSettingKey = "AccountInfo";

        static readonly object cachedUserLock = new object();
        static BL.User cachedUser = null;

        /// <summary>
        /// Restores the persisted JSON; a parse error is swallowed and leaves accountInfo null.
        /// This path does not apply the defaults from InitializeAccountInfo.
        /// </summary>
        static AuthorizationService()
        {
            settings = ServiceContainer.Resolve<ISettingsRepository>();
            var settingsInfo = settings.Get(AccountInfoSettingKey);
            if (!string.IsNullOrEmpty(settingsInfo))
            {
                try
                {
                    accountInfo = Serializer.JsonToObject<BL.AccountInfo>(settingsInfo);
                }
                catch (Exception)
                {
                }
            }
        }

        public static BL.AccountInfo AccountInfo
        {
            get => accountInfo;
            set
            {
                // Persisted before memory is updated; null is stored as an empty string.
                settings.Put(AccountInfoSettingKey, value != null ? Serializer.ObjectToJson(value) : string.Empty);
                settings.Save();
                var oldValue = accountInfo;
                accountInfo = value;
                // Push settings are updated only when present, so a null value keeps the previous
                // ones.
                if (accountInfo?.SETTINGS?.PUSH_NOTIFICATION_SETTINGS != null)
                    ServiceContainer.Resolve<PushRegistrationService>().NotificationSettings = accountInfo.SETTINGS.PUSH_NOTIFICATION_SETTINGS;
                // Subscribers must listen for a Tuple of old and new AccountInfo under this
                // message name.
                MessagingCenter.Send(Tuple.Create(oldValue, accountInfo), "Messaging_AccountInfoChanged");
                PermissionsChangedReceiver.OnReceive();
            }

        }

        public static async Task<(bool isAuthorized, string errorCode)> IsUserAuthorized(bool allowCached = true)
        {
            var userSettings = ServiceContainer.Resolve<IUserSettings>();
            return await IsUserAuthorized(userSettings.UserID, userSettings.ApiKey, allowCached);
        }

        public static async Task<(bool isAuthorized, string errorCode)> IsUserAuthorized(int userId, Guid apiKey, bool allowCached = true, bool checkUser = true)
        {
            // A nonzero userId with no loadable user returns unauthorized without a network call;
            // userId 0 skips this check.
            if (checkUser && userId != 0 && GetUser(userId) == null)
                return (false, null);
            try
            {
                // Only a positive result is served from cache; a false result is checked against
                // the API every time. For example, a success at 10:00 is reused until 10:05.
                if (allowCached && accountInfo != null && cachedAuthorized)
                {
                    // return cached value if it is not expired
                    if (cachedAccountInfoAt.AddMinutes(AUTHORIZATION_CACHE_MINUTES).CompareTo(DateTime.Now) > 0)
                        return (cachedAuthorized, null);
                }

                // The blocking API call runs on a worker thread, so the AccountInfo setter's side
                // effects also run there.
                return await Task.Run(() =>
                {
                    var result = IsUserAuthorizedForAPI(apiKey, out BL.AccountInfo accinfo, out string errorCode);
                    // The cache is refreshed only when the API returned account info; otherwise
                    // the previous cache values stay.
                    if (accinfo != null)
                    {
                        // cache authorization value for the short period of time
                        AccountInfo = accinfo;
                        cachedAuthorized = result;
                        cachedAccountInfoAt = DateTime.Now;
                    }

                    return (result, errorCode);
                });
            }
            catch (Exception ex)
            {
                // Any exception is reported as a warning and the user is treated as authorized.
                AlrivanServices.CrashReporter.ReportWarning(ex);
                return (true, null);
            }
        }

        public static void ResetCache()
        {
            // Expires only the time stamp; cachedAuthorized and accountInfo stay, and the next
            // cached call goes to the API.
            cachedAccountInfoAt = DateTime.MinValue;
        }

        public static void ResetCacheFull()
        {
            ResetCache();
            // Also clears the persisted JSON, while the in-memory accountInfo is left as it is.
            settings.PutAndSave(AccountInfoSettingKey, string.Empty);
        }

        public static void LoadAccountInfo()
        {
            // Goes through the setter, so the value is saved again and the change message and
            // permission refresh fire.
            AccountInfo = GetAccountInfoFromSettings();
        }

        /// <summary>
        /// Never returns null: an empty setting gives a new AccountInfo, and both paths pass
        /// through InitializeAccountInfo. Parse errors are not caught here.
        /// </summary>
        public static BL.AccountInfo GetAccountInfoFromSettings()
        {
            BL.AccountInfo info = null;
            var settingsInfo = settings.Get(AccountInfoSettingKey);
            if (!string.IsNullOrWhiteSpace(settingsInfo))
            {
                info = Serializer.JsonToRecord<BL.AccountInfo>(settingsInfo);
            }
            else
            {
                info = new BL.AccountInfo();
            }
            InitializeAccountInfo(info);

            return info;
        }

        /// <summary>
        /// Fills only sections that are null; existing FEATURES, SETTINGS and PERMISSIONS keep
        /// their values, except for a missing reminder time.
        /// </summary>
        static void InitializeAccountInfo(BL.AccountInfo info)
        {
            // Developer notes: do not modify the values without the server team agreed on the new defaults
            info.FEATURES = info.FEATURES ?? new BL.AccountFeatures
            {
                LEADS = true,
                // some of the fields are not mentioned in this obj filling
                // intentionally, because they are checked against value == null
            };

            info.SETTINGS = info.SETTINGS ?? new BL.AccountSettings()
            {
                TASK_FIRST_WEEK_OF_YEAR = 0, // 0 = CalendarWeekRule.FirstDay, see FieldViewModel.GetCalendarWeekRule()
                TASK_SET_REMINDERS_ON_DUE_DATE = false,
                DEFAULT_ADDRESS_COUNTRY = null
            };
            
            if (!info.SETTINGS.TASK_DEFAULT_REMINDER_MINS_SINCE_MIDNIGHT.HasValue)
            {
                // 480 minutes after midnight is 08:00.
                info.SETTINGS.TASK_DEFAULT_REMINDER_MINS_SINCE_MIDNIGHT = 480;
            }

            // Default permissions are derived from the account's USER_ID.
            info.PERMISSIONS = info.PERMISSIONS ?? BL.Permissions.GetDefaultPermissions(info.USER_ID);

            try
            {
                // Note: crasho is not available on app start from the AppDelegate, so this call will fail
                AlrivanServices.CrashReporter.SetUserIdentifyingInformation(info.USER?.EMAIL_ADDRESS);
            }
            catch
            {
                // This could generate a crash log when the user doesn't have access to AccountInfo such as demo accounts.
                // We don't want to throw an error here to stop them from accessing the app for no reason.
                // This is not mission critical.
            }
        }

        /// <summary>
        /// The out parameter named accountInfo hides the static field inside this method; the
        /// caller decides whether to store it.
        /// </summary>
        static bool IsUserAuthorizedForAPI(Guid apiKey, out BL.AccountInfo accountInfo, out string errorCode)
        {
            accountInfo = null;
            errorCode = null;

            // no network -> we treat user as authorized
            if (!Connectivity.NetworkAccess.HasNetworkAccess())
                return true;

            // api call
            // NOTE: quota counter should be incremented for this API call
            // i.e. DO NOT PASS 'false' AS NEXT PARAMETER (quotaCheckOnly)
            var auth = true;
            // auth starts true and is passed by reference, so it stays true unless the API call
            // changes it.
            accountInfo = SAL.AlrivanAPI.GetAccountInfo(apiKey, ref auth, out errorCode);
            if (accountInfo != null)
            {
                // Defaults are applied before the caller stores the result.
                InitializeAccountInfo(accountInfo);
            }

            return auth;
        }

        public static void ResetCachedUser()
        {
            lock (cachedUserLock) {
                cachedUser = null;
            }
        }

        /// <summary>
        /// Returns the cached user when it has the same USER_ID; otherwise it loads the user from
        /// AlrivanServices.UserSettings and caches that result, even if it is null.
        /// </summary>
        static BL.User GetUser(int userId)
        {
            bool getNew = false;
            BL.User cUser;
            lock (cachedUserLock) {
                getNew = cachedUser == null || cachedUser.USER_ID != userId;
                if (getNew) ResetCachedUser();
                cUser = cachedUser;
            }
            // Loading happens outside the lock, so the lock is held only while the cached
            // reference is read or written.
            if (getNew) cUser = AlrivanServices.UserSettings.User;
            lock (cachedUserLock) {
                return cachedUser = cUser;
            }
        }
    }
}
