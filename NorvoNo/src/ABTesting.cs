/*
 * Gives each named test a stable variant index; the first call picks it from the current UTC
 * minute and saves it in settings, and later calls return the saved value.
 */
using System;

namespace NorvoNo
{
    public static class ABTesting
    {
        private const string SettingKeyPrefix = "ABTesting.";
        public static int GetVariant(string testName, int count)
        {
            if (count < 2)
            {
                throw new ArgumentException("Number of variants should be 2 or greater");
            }
            
            var settingsRepository = ServiceContainer.Resolve<ISettingsRepository>(true);
            var settingKey = SettingKeyPrefix + testName;
            
            var variant = settingsRepository.GetAsInteger(settingKey);

            if (variant != null)
            {
                return variant.Value;
            }
            
            // Worked example: at minute 47 with count 3, 47 % 3 gives variant 2, so a result
            // always lies in 0 to count-1.
            variant = DateTime.UtcNow.Minute % count;
            settingsRepository.PutAndSave(settingKey, variant.Value.ToString());

            return variant.Value;
        }
    }
}
