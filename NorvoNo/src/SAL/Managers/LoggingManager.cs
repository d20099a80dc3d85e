/*
 * Decides whether, after a call started from a record, the app shows a dialog to log that call as
 * a completed task. The call's context is kept in settings as LastInitiatedCallData.
 * ShowDialogIfNeeded reads it, shows the dialog, and then clears it.
 */
using System.Linq;
using System.Threading.Tasks;
using NorvoNo.BL;
using NorvoNo.Reference;
using Xamarin.Forms;

namespace NorvoNo.SAL.Managers
{
    public static class LoggingManager
    {
        private const string CallLoggingEnabledSettingKey = "CallLoggingEnabledSetting";

        private const string LastInitiatedCallDataKey = "LastInitiatedCallData";

        /// <summary>
        /// Entity types a call can be logged against. CanLogForEntity matches them ignoring case,
        /// so "contact" is accepted.
        /// </summary>
        private static readonly string[] SupportedParentTypes = 
        {
            "Contact", 
            "Organisation", 
            "Opportunity", 
            "Project", 
            "Lead", 
            "Ticket",
        };

        public static bool EnabledThisUser => AlrivanServices.UserSettings.IsPaidCustomer;

        public static bool LogCallsAsCompletedTasks
        {
            // Off for users who are not paid customers, whatever the stored setting says. Paid
            // users get true until they turn it off.
            get => EnabledThisUser && AlrivanServices.Settings.GetAsBoolean(CallLoggingEnabledSettingKey, true);
            set => AlrivanServices.Settings.PutAndSave(CallLoggingEnabledSettingKey, value, false, false);
        }

        public static CallLogData LastInitiatedCallData
        {
            get => AlrivanServices.Settings.GetAsObject<CallLogData>(LastInitiatedCallDataKey, null);
            set => AlrivanServices.Settings.PutAndSaveObject(LastInitiatedCallDataKey, value, true, true); 
        }

        public static bool CanLogForEntity(string entityName)
        {
            return SupportedParentTypes.Contains(entityName, System.StringComparison.OrdinalIgnoreCase);
        }

        private static bool HasValidCallData()
        {
            var item = LastInitiatedCallData;
            if (item != null)
            {
                // Prefers the stored type name and falls back to the enum's text when that name is
                // null.
                return CanLogForEntity(item.EntityTypeName ?? item.EntityType.ToString());
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the dialog was shown. If the user picks a result, the app opens
        /// that task's details.
        /// </summary>
        public static async Task<bool> ShowDialogIfNeeded(INavigation navigation)
        {
            if (LogCallsAsCompletedTasks && HasValidCallData() && navigation != null)
            {
                AlrivanServices.UserAnalytics.PostAction(UserAction.ViewCallLoggingDialog);

                var page = new CallLogPage(LastInitiatedCallData);
                var result = await page.Show();
                if (result.HasValue)
                {
                    AlrivanServices.UserAnalytics.PostAction(UserAction.LogCallAsTask);
                    await NavigationExtensions.NavigateToDetails(navigation, new FullObjectType(ObjectType.Task), result.Value, DetailTabType.Default);
                }

                // Cleared even when the user dismisses the dialog, so the same call is never
                // offered twice.
                LastInitiatedCallData = null;
                return true;
            }

            return false;
        }
    }
}
