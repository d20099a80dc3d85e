/*
 * Stores the UTC time of the most recent create, update or delete under a fixed settings key,
 * resolving the settings repository from the service container on every get and set. Reading
 * before anything was stored yields DateTime.MinValue.
 */
using System;

namespace NorvoNo
{
    /// <summary>
    /// Storage for statistics on last synchronization, e.g time of last creation, update or delete operation.
    /// </summary>
    internal static class CloudRecordStorageStats
    {
        /// <summary>
        /// nameof gives bare identifiers, so the key is
        /// "CloudRecordStorageStats.LastCreateUpdateDeleteTimeUTC".
        /// </summary>
        private const string LastCreateUpdateDeleteTimeUtcKey = nameof(CloudRecordStorageStats)
            + "." + nameof(LastCreateUpdateDeleteTimeUTC);

        public static DateTime LastCreateUpdateDeleteTimeUTC
        {
            get
            {
                var result = ServiceContainer.Resolve<ISettingsRepository>().GetDateTimeUTC(LastCreateUpdateDeleteTimeUtcKey);
                if (result == null)
                {
                    return DateTime.MinValue;
                }
                else
                {
                    return result.Value;
                }
            }

            set
            {
                ServiceContainer.Resolve<ISettingsRepository>().PutAndSave(
                    LastCreateUpdateDeleteTimeUtcKey,
                    value);
            }
        }
    }
}
