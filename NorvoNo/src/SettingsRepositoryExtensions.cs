/*
 * Typed wrappers over ISettingsRepository's string storage: the PutAndSave overloads convert
 * dates, numbers, booleans and objects to text and pass the instance and UI-test flags through
 * unchanged, and the Get methods parse the text back. A null value is stored as an empty string,
 * which every reader treats as absent and answers with null or the supplied default.
 */
using System;
using NorvoNo.SAL;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace NorvoNo 
{
    public static class SettingsRepositoryExtensions 
    {
        /// <summary>
        /// Stores raw Ticks without the DateTimeKind, and GetDateTimeUTC reads them back as UTC, so
        /// the round trip keeps its meaning only for UTC values: a local 09:00 would come back as
        /// 09:00 UTC.
        /// </summary>
        public static void PutAndSave(this ISettingsRepository settingsRepo, string key, DateTime? date, bool isInstanceKey = false, bool isUITestVolatile = false) {
            settingsRepo.PutAndSave(key, date.HasValue ? date.Value.Ticks.ToString() : "", isInstanceKey, isUITestVolatile);
        }

        public static void PutAndSave(this ISettingsRepository settingsRepo, string key, int value, bool isInstanceKey = false, bool isUITestVolatile = false) {
            settingsRepo.PutAndSave(key, value.ToString(), isInstanceKey, isUITestVolatile);
        }

        public static void PutAndSave(this ISettingsRepository settingsRepo, string key, long? value, bool isInstanceKey = false, bool isUITestVolatile = false) {
            settingsRepo.PutAndSave(key, value.HasValue ? value.Value.ToString() : "", isInstanceKey, isUITestVolatile);
        }

        public static void PutAndSave(this ISettingsRepository settingsRepo, string key, int? value, bool isInstanceKey = false, bool isUITestVolatile = false)
        {
            settingsRepo.PutAndSave(key, value.HasValue ? value.Value.ToString() : "", isInstanceKey, isUITestVolatile);
        }

        /// <summary>
        /// bool.ToString writes "True" or "False", which bool.TryParse in GetAsBoolean accepts.
        /// </summary>
        public static void PutAndSave(this ISettingsRepository settingsRepo, string key, bool value, bool isInstanceKey = false, bool isUITestVolatile = false) {
            settingsRepo.PutAndSave(key, value.ToString(), isInstanceKey, isUITestVolatile);
        }

        /// <summary>
        /// Serialized with Newtonsoft.Json defaults; a null object is stored as empty text, which
        /// GetAsObject reads back as its default.
        /// </summary>
        public static void PutAndSaveObject<T>(this ISettingsRepository settingsRepo, string key, T value, bool isInstanceKey = false, bool isUITestVolatile = false) where T : class, new() {
            settingsRepo.PutAndSave(key, value != null ? JsonConvert.SerializeObject(value) : string.Empty, isInstanceKey, isUITestVolatile);
        }

        /// <summary>
        /// Null covers both a missing or empty value and text that fails to parse, so callers
        /// cannot tell them apart.
        /// </summary>
        public static int? GetAsInteger(this ISettingsRepository settingsRepo, string key) {
            string valueStr = settingsRepo.Get(key);
            int value;

            if (!string.IsNullOrEmpty(valueStr) && int.TryParse(valueStr, out value)) {
                return value;
            }
            else {
                return null;
            }
        }

        public static long? GetAsLong(this ISettingsRepository settingsRepo, string key) {
            string valueStr = settingsRepo.Get(key);
            long value;

            if (!string.IsNullOrEmpty(valueStr) && long.TryParse(valueStr, out value)) {
                return value;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Unlike the numeric getters this returns a default rather than null, e.g. a stored "yes"
        /// yields defaultValue.
        /// </summary>
        public static bool GetAsBoolean(this ISettingsRepository settingsRepo, string key, bool defaultValue = false) {
            string valueStr = settingsRepo.Get(key);
            bool value;

            if (!string.IsNullOrEmpty(valueStr) && bool.TryParse(valueStr, out value)) {
                return value;
            }
            else {
                return defaultValue;
            }
        }

        /// <summary>
        /// Malformed JSON is swallowed and yields the default, as does a stored JSON null.
        /// </summary>
        public static T GetAsObject<T>(this ISettingsRepository settingsRepo, string key, T defaultValue = null) where T : class, new() {
            string valueStr = settingsRepo.Get(key);
            if (string.IsNullOrEmpty(valueStr))
                return defaultValue;

            try {
                var value = JsonConvert.DeserializeObject<T>(valueStr);
                if (value == null)
                    value = defaultValue;
                return value;
            }
            catch {
                return defaultValue;
            }
        }

        /// <summary>
        /// The Kind is forced to Utc whatever was saved; a parsed tick count outside DateTime's
        /// range makes the constructor throw instead of returning null.
        /// </summary>
        public static DateTime? GetDateTimeUTC(this ISettingsRepository settingsRepo, string key) {
            DateTime? value  = null;
            string valueStr = settingsRepo.Get(key);
            if (!string.IsNullOrEmpty(valueStr)) {
                long ticksValue;
                if (long.TryParse(valueStr, out ticksValue)) {
                    value = new DateTime(ticksValue, DateTimeKind.Utc);
                }
            }
            return value;
        }


    }
}
