/*
 * Resolves the server URLs and digest password the app uses, in priority order: the Active
 * EnvironmentSettings, then a process environment variable named after the reading property, then
 * built-in production defaults. External login URLs are built on the login endpoint with platform
 * and app id from the registered IPlatformResolver. StandardEnvironmentSettings provides preset
 * EnvironmentSettings objects that can be assigned to Active.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.SAL;

namespace NorvoNo {
    public static class OperatingEnvironment {
        public const string ProductionAPIBaseUrl = "https://mobileapi.crmhost.example";
        public const string ProductionAuthUrl = "https://login.crmhost.example/mobile";
        public const string ProductionDigestAuthPassword = "<PRODUCTION_DIGEST_AUTH_PASSWORD>";
        public const string InternalDigestAuthPassword = "<INTERNAL_DIGEST_AUTH_PASSWORD>";

        private static string apiEndpoint = "";
        private static string apiEndpoint_V22 = "";
        private static string apiAuthUrl = "";
        private static string digestAuthPassword = "";

        private static string test_APIEndpoint_Expected = "https://mobileapi.crmhost-dev.example";
        private static string test_APIEndpoint_Actual = "https://mobileapi.crmhost-dev01.example";

        /// <summary>
        /// Resolved on every read rather than cached, so each login URL reflects the currently
        /// registered IPlatformResolver.
        /// </summary>
        private static string Platform => ServiceContainer.Resolve<IPlatformResolver>(true).Platform.ToPlatformString();
        private static string AppId => ServiceContainer.Resolve<IPlatformResolver>(true).StandardApp.ToStandardAppString();

        /// <summary>
        /// Runs before any member is first used, seeding the last-resort fallbacks; apiEndpoint can
        /// later be replaced through the APIEndpoint setter.
        /// </summary>
        static OperatingEnvironment() {
            // Initialize these to the production values (without debug settings)
            OperatingEnvironment.apiEndpoint = ProductionAPIBaseUrl;
            OperatingEnvironment.apiEndpoint_V22 = "https://api.crmhost.example/v2.2";
            OperatingEnvironment.apiAuthUrl = ProductionAuthUrl;
            OperatingEnvironment.digestAuthPassword = ProductionDigestAuthPassword;
        }

        /// <summary>
        /// When set, its values take precedence over environment variables and defaults for
        /// APIEndpoint, APILoginMobileEndpoint and DigestAuthPassword; the V2.2 and test endpoints
        /// ignore it.
        /// </summary>
        public static EnvironmentSettings Active { get; set; }

        public static string LoginGoogleAppsUrl => $"{APILoginMobileEndpoint}/externalauth/authenticategoogleapps?platform={Platform}&appId={AppId}";
        /// <summary>
        /// The email is escaped before it is inserted into the query string.
        /// </summary>
        public static string GetLoginGoogleAppsUrlByEmail(string email) => $"{APILoginMobileEndpoint}/externalauth/authenticategoogleapps?platform={Platform}&email={Uri.EscapeDataString(email)}&appId={AppId}";

        public static string LoginOffice365Url => $"{APILoginMobileEndpoint}/externalauth/authenticateoffice365?platform={Platform}&appId={AppId}";

        public static string LoginAppleUrl => $"{APILoginMobileEndpoint}/externalauth/authenticateapple?platform={Platform}&appId={AppId}";

        /// <summary>
        /// Google login gets the email-specific URL only for a non-blank email; other providers
        /// ignore the email, and any AuthProvider value not listed throws NotImplementedException.
        /// </summary>
        public static string GetLoginExternalUrl(AuthProvider authProvider, string email)
        {
            switch (authProvider)
            {
                case AuthProvider.Office365: return LoginOffice365Url;
                case AuthProvider.GoogleApps:
                    if (!string.IsNullOrWhiteSpace(email))
                        return GetLoginGoogleAppsUrlByEmail(email);
                    else
                        return LoginGoogleAppsUrl;
                case AuthProvider.Apple: return LoginAppleUrl;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// GetFromEnvironment takes the calling member's name, so this reads a variable named
        /// APIEndpoint. The setter changes only the last fallback, so it has no visible effect
        /// while Active supplies a BaseApiUrl or that variable exists.
        /// </summary>
        public static string APIEndpoint {
            get => Active?.BaseApiUrl ?? GetFromEnvironment() ?? apiEndpoint;
            set => apiEndpoint = value;
        }

        /// <summary>
        /// Reads a variable named APILoginMobileEndpoint; the chain consults it only when Active is
        /// null or has no AuthBaseUrl.
        /// </summary>
        public static string APILoginMobileEndpoint => Active?.AuthBaseUrl ?? GetFromEnvironment() ?? apiAuthUrl ?? APIEndpoint;

        public static string APIEndpoint_V22 => GetFromEnvironment() ?? apiEndpoint_V22;

        public static string Test_APIEndpoint_Expected => GetFromEnvironment() ?? test_APIEndpoint_Expected;

        public static string Test_APIEndpoint_Actual => GetFromEnvironment() ?? test_APIEndpoint_Actual;

        public static string DigestAuthPassword => Active?.DigestAuthPassword ?? GetFromEnvironment() ?? digestAuthPassword;


        /// <summary>
        /// Returns (null, 0) unless a variable explicitly named UserKey exists; its value must then
        /// parse as a Guid, or Guid.Parse throws, and must resolve to an account through
        /// AlrivanAPI.GetAccountInfo, or an exception is thrown. On success the pair holds the key
        /// text and the account's USER_ID.
        /// </summary>
        public static KeyValuePair<string, int> Debug_UserInfo {
            get {
                KeyValuePair<string, int> userInfo = new KeyValuePair<string, int>(null, 0);
                var debugUserKey = GetFromEnvironment("UserKey");

                if (debugUserKey != null) {
                    var isSuccessful = false;
                    AccountInfo acct = AlrivanAPI.GetAccountInfo(Guid.Parse(debugUserKey), ref isSuccessful);

                    if (acct != null)
                        userInfo = new KeyValuePair<string, int>(debugUserKey, acct.USER_ID);
                    else
                        throw new Exception("Although the UserKey Guid was found in the environment, there is no active matching Alrivan key active");
                }

                return userInfo;
            }
        }

        /// <summary>
        /// Attempt to fetch a system environment variable based on the member name that's referring to it.
        /// If your environment variables match the member names, this allows compile-time validation of the names.
        /// </summary>
        private static string GetFromEnvironment([CallerMemberName]string name = "") => Environment.GetEnvironmentVariable(name);
    }

    /// <summary>
    /// Preset settings for OperatingEnvironment.Active; Production reuses the same constants as the
    /// built-in fallbacks, and the other presets share the internal digest password.
    /// </summary>
    public static class StandardEnvironmentSettings
    {
        public static readonly EnvironmentSettings Production = new EnvironmentSettings
        {
            Name = "Production",
            OriginalBaseApiUrl = OperatingEnvironment.ProductionAPIBaseUrl,
            AuthBaseUrl = OperatingEnvironment.ProductionAuthUrl,
            DigestAuthPassword = OperatingEnvironment.ProductionDigestAuthPassword
        };
        public static readonly EnvironmentSettings Staging = new EnvironmentSettings
        {
            Name = "Stage01",
            OriginalBaseApiUrl = "https://mobileapi.pod01.crmhost-stage01.example",
            AuthBaseUrl = "https://login.crmhost-stage01.example/mobile",
            DigestAuthPassword = OperatingEnvironment.InternalDigestAuthPassword
        };
        public static readonly EnvironmentSettings QA = new EnvironmentSettings
        {
            Name = "QA01",
            OriginalBaseApiUrl = "https://mobileapi.pod01.crmhost-qa01.example",
            AuthBaseUrl = "https://login.crmhost-qa01.example/mobile",
            DigestAuthPassword = OperatingEnvironment.InternalDigestAuthPassword
        };
        /// <summary>
        /// Sets no AuthBaseUrl; if EnvironmentSettings leaves it null, the login endpoint falls
        /// through to the environment variable or the production login default while this preset is
        /// active.
        /// </summary>
        public static readonly EnvironmentSettings Next = new EnvironmentSettings
        {
            Name = "Next",
            OriginalBaseApiUrl = "https://mobileapi.crmhost-next.example",
            DigestAuthPassword = OperatingEnvironment.InternalDigestAuthPassword
        };
    }
}
