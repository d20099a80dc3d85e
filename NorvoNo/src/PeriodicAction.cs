/*
 * Runs a named action at most once per timeout, keeping each action's last run time in the
 * settings repository under a key prefixed with "PeriodicAction."; the other two public methods
 * stamp that time with now or clear it to null.
 */
namespace NorvoNo
{
    using System;

    public static class PeriodicAction
    {
        public static void Invoke(string actionName, Action action, TimeSpan timeout)
        {
            string actionKey = GetActionKey(actionName);

            DateTime? lastExecutionTimeUtc = Settings.GetDateTimeUTC(actionKey);
            if (lastExecutionTimeUtc == null || (DateTime.UtcNow - lastExecutionTimeUtc.Value) >= timeout)
            {
                // The time is saved before the action runs, so an action that throws still waits
                // out the full timeout before it can run again.
                Settings.PutAndSave(actionKey, DateTime.UtcNow);
                action();
            }
        }

        public static void SetLastExecutionTimeToNow(string actionName)
        {
            Settings.PutAndSave(GetActionKey(actionName), DateTime.UtcNow);
        }

        public static void ResetLastExecutionTime(string actionName)
        {
            Settings.PutAndSave(GetActionKey(actionName), default(DateTime?));
        }

        private static string GetActionKey(string actionName) => "PeriodicAction." + actionName;

        private static ISettingsRepository Settings => ServiceContainer.Resolve<ISettingsRepository>();
    }
}
