/*
 * Keeps developer-only switches and mock values in the app's settings store, outside what
 * Settings.bundle exposes. The store is resolved once and shared by every member. Two on/off flags
 * are stored as integers. Two mock objects are loaded lazily, cached in static fields and written
 * back only through their setters or the Save methods. ResetAllHacks turns the flags off, empties
 * the stored objects and drops both caches, so the next read starts again from the store.
 */
using NorvoNo.BL;

namespace NorvoNo.Repositories
{
    /// <summary>
    /// This class exists for hacking in iOS settings that are not accessible via Settings.bundle.
    /// Each time you set a hack setting, the settings will be saved.
    /// </summary>
    public static class HackPanelSettings
    {
        private static ISettingsRepository settings;

        private static ISettingsRepository Settings
        {
            get
            {
                // The repository is resolved on first access, not when the type loads, so the
                // container only needs to hold it by the time a hack is first read; later reads
                // reuse the cached instance.
                if (settings == null)
                {
                    settings = ServiceContainer.Resolve<ISettingsRepository>(true);
                }
                return settings;
            }
        }

        /// <summary>
        /// Perform complete reset of all hack settings to default.  
        /// </summary>
        public static void ResetAllHacks()
        {
            Settings.PutAndSave(UseMockPermissionsKey, 0, false, false);
            Settings.PutAndSave(MockPermissionsKey, string.Empty, false, false);
            // Clearing the cache matters: without it MockPermissions would keep returning the
            // in-memory object instead of reloading from the store and falling back to defaults
            // when the store gives null.
            mockPermissions = null;

            Settings.PutAndSave(UseMockImportLimitKey, 0, false, false);
            Settings.PutAndSave(MockImportLimitKey, string.Empty, false, false);
            mockImportLimit = null;
        }
        #region Use Mock Permissions

        private const string UseMockPermissionsKey = "UseMockPermissions";

        public static bool UseMockPermissions
        {
            get
            {
                // A missing key gives null and reads as off. Any non-zero stored integer reads as
                // on, though the setter only ever writes 1 or 0.
                int? setting = Settings.GetAsInteger(UseMockPermissionsKey);

                return setting != null && setting.Value != 0;
            }
            set => Settings.PutAndSave(UseMockPermissionsKey, value ? 1 : 0, false, false);
        }

        #endregion

        #region Mock Permissions 

        private const string MockPermissionsKey = "MockPermissions";

        private static Permissions mockPermissions;

        public static Permissions MockPermissions
        {
            get
            {
                if (mockPermissions == null)
                {
                    // The cached instance is handed out by reference, so edits to its members
                    // change it in memory but reach the store only when SaveMockPermissions runs.
                    mockPermissions = Settings.GetAsObject<Permissions>(MockPermissionsKey);
                    if (mockPermissions == null)
                    {
                        mockPermissions = Permissions.GetDefaultPermissions();
                    }
                }

                return mockPermissions;
            }
            set { mockPermissions = value; SaveMockPermissions(); }
        }

        public static UserPermissions MockUserPermissions => MockPermissions.USER_PERMISSIONS;

        /// <summary>
        /// Writes the cached field as it stands, not the getter's result, so before any read or set
        /// since startup or ResetAllHacks it stores null.
        /// </summary>
        public static void SaveMockPermissions() => Settings.PutAndSaveObject(MockPermissionsKey, mockPermissions, false, false);

        #endregion

        #region Use Mock Import Limits

        private const string UseMockImportLimitKey = "UseMockImportLimit";

        public static bool UseMockImportLimit
        {
            get
            {
                int? setting = Settings.GetAsInteger(UseMockImportLimitKey);

                return setting != null && setting.Value != 0;
            }
            set => Settings.PutAndSave(UseMockImportLimitKey, value ? 1 : 0, false, false);
        }

        #endregion

        #region Mock Import Limits 

        private const string MockImportLimitKey = "MockImportLimit";

        private static ImportLimit mockImportLimit;

        public static ImportLimit MockImportLimit
        {
            get
            {
                if (mockImportLimit == null)
                {
                    mockImportLimit = Settings.GetAsObject<ImportLimit>(MockImportLimitKey);
                    if (mockImportLimit == null)
                    {
                        // Fallback used when the store returns null; it is cached but not saved
                        // until the setter or SaveMockImportLimit runs.
                        mockImportLimit = new ImportLimit
                        {
                            MaxBatchSize = 10,
                            RecordLimit = 10
                        };
                    }
                }

                return mockImportLimit;
            }
            set { mockImportLimit = value; SaveMockImportLimit(); }
        }

        public static void SaveMockImportLimit() => Settings.PutAndSaveObject(MockImportLimitKey, mockImportLimit, false, false);

        #endregion

    }
}
