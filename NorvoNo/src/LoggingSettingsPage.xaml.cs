/*
 * Offers one toggle, whether calls are logged as completed tasks, which is read from and written
 * straight to LoggingManager.
 */
using System;
using NorvoNo.BL;
using NorvoNo.SAL.Managers;
using Xamarin.Forms;

namespace NorvoNo
{
    public class LoggingSettingsPage : SettingsSubPage<object>
    {
        public LoggingSettingsPage() 
        {
            Title = ResourceName.Title_LoggingView.ToLocalized();

            AddHeader(ResourceName.Label_LogCalls);
            AddToggle(ResourceName.Label_AsCompletedTasks, LoggingManager.LogCallsAsCompletedTasks, null, NorvoNo.Reference.AutomationIds.Settings_Logging_Calls_AsCompletedTasks);
        }

        /// <summary>
        /// No settings object is edited here, so the null setter given to AddToggle is never used
        /// and the new value goes directly to LoggingManager.
        /// </summary>
        protected override void OnToggleValueChanged(Action<object, bool> updateValue, bool value)
        {
            LoggingManager.LogCallsAsCompletedTasks = value;
        }
    }
}
