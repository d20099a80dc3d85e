/*
 * Builds the push notification toggles for the running app type and saves each change through the
 * push registration service. The constructor reads ENABLED_FLAGS once and passes them to one of
 * two builders, chosen by the platform's StandardApp value. Each builder adds headed groups of
 * toggles whose lambdas set one flag on the full PushNotificationSettings. OnToggleValueChanged
 * later runs such a lambda against freshly read settings and sends them back.
 */
using NorvoNo.BL;
using Xamarin.Forms;
using System;
using NorvoNo.Notifications;

namespace NorvoNo
{
    public class NotificationSettingsPage : SettingsSubPage<PushNotificationSettings>
    {
        #region Construction

        public NotificationSettingsPage()
        {
            Title = ResourceName.Title_MessageSettingsView.ToLocalized();

            // This snapshot supplies only the toggles' starting states; toggle changes read the
            // settings again.
            var flags = RegistrationService.NotificationSettings.ENABLED_FLAGS;

            switch (AlrivanServices.PlatformResolver.StandardApp)
            {
                case StandardApp.CRM:
                    AddCrmNotificationsSettings(flags);
                    break;

                case StandardApp.SERVICE:
                    AddServiceNotificationsSettings(flags);
                    break;

                // Any app type other than CRM or SERVICE makes the constructor throw, so the page
                // cannot be created for it.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The CRM set has task, lead, project and opportunity assignment toggles under the
        /// assignment heading, plus reminders and the two follow toggles.
        /// </summary>
        void AddCrmNotificationsSettings(PushNotificationEnabledFlags flags)
        {
            AddHeader(ResourceName.Label_WhenTasksAreDue);
            // Each lambda must target the same flag its starting value was read from.
            AddToggle(ResourceName.Name_TaskReminders, flags.TASK_REMINDER,
                (settings, value) => settings.ENABLED_FLAGS.TASK_REMINDER = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_TaskReminders);

            AddHeader(ResourceName.Label_WhenTaskIsAssignedToMe);
            AddToggle(ResourceName.Name_TaskAssignment, flags.TASK_ASSIGNMENT,
                (settings, value) => settings.ENABLED_FLAGS.TASK_ASSIGNMENT = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_TaskAssignment);
            AddToggle(ResourceName.Name_LeadAssignment, flags.LEAD_ASSIGNMENT,
                (settings, value) => settings.ENABLED_FLAGS.LEAD_ASSIGNMENT = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_LeadAssignment);
            AddToggle(ResourceName.Name_ProjectAssignment, flags.PROJECT_ASSIGNMENT,
                (settings, value) => settings.ENABLED_FLAGS.PROJECT_ASSIGNMENT = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_ProjectAssignment);
            AddToggle(ResourceName.Name_OpportunityAssignment, flags.OPPORTUNITY_ASSIGNMENT,
                (settings, value) => settings.ENABLED_FLAGS.OPPORTUNITY_ASSIGNMENT = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_OpportunityAssignment);

            AddHeader(ResourceName.Label_WhenIFollowRecords);
            AddToggle(ResourceName.Name_RecordUpdated, flags.RECORD_UPDATED,
                (settings, value) => settings.ENABLED_FLAGS.RECORD_UPDATED = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_RecordUpdated);
            AddToggle(ResourceName.Name_LinkAdded, flags.LINK_ADDED,
                (settings, value) => settings.ENABLED_FLAGS.LINK_ADDED = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_LinkAdded);
        }

        /// <summary>
        /// The SERVICE set keeps only task assignment from the assignment group and adds a final
        /// group with the queue toggle, which the CRM set lacks. Toggles shared with the CRM set
        /// reuse the same automation ids.
        /// </summary>
        void AddServiceNotificationsSettings(PushNotificationEnabledFlags flags)
        {
            AddHeader(ResourceName.Label_WhenTasksAreDue);
            AddToggle(ResourceName.Name_TaskReminders, flags.TASK_REMINDER,
                (settings, value) => settings.ENABLED_FLAGS.TASK_REMINDER = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_TaskReminders);

            AddHeader(ResourceName.Label_WhenTaskIsAssignedToMe);
            AddToggle(ResourceName.Name_TaskAssignment, flags.TASK_ASSIGNMENT,
                (settings, value) => settings.ENABLED_FLAGS.TASK_ASSIGNMENT = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_TaskAssignment);

            AddHeader(ResourceName.Label_WhenIFollowRecords);
            AddToggle(ResourceName.Name_RecordUpdated, flags.RECORD_UPDATED,
                (settings, value) => settings.ENABLED_FLAGS.RECORD_UPDATED = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_RecordUpdated);
            AddToggle(ResourceName.Name_LinkAdded, flags.LINK_ADDED,
                (settings, value) => settings.ENABLED_FLAGS.LINK_ADDED = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_LinkAdded);

            AddHeader(ResourceName.Label_WhenICreateCase.ToLocalized());
            AddToggle(ResourceName.Name_AdditionToQueue, flags.ITEM_ADDED_TO_QUEUE,
                (settings, value) => settings.ENABLED_FLAGS.ITEM_ADDED_TO_QUEUE = value, NorvoNo.Reference.AutomationIds.Settings_Notifications_ItemAddedToQueue);
        }

        /// <summary>
        /// Unlike the auto-follow page, the setter receives the whole settings object, since the
        /// lambdas reach into ENABLED_FLAGS themselves. The object is assigned back before
        /// UpdateSettings so the update sees the changed flag.
        /// </summary>
        protected override void OnToggleValueChanged(Action<PushNotificationSettings, bool> updateValue, bool value)
        {
            var settings = RegistrationService.NotificationSettings;
            updateValue(settings, value);
            RegistrationService.NotificationSettings = settings;
            RegistrationService.UpdateSettings();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolved from the service container on every access, not stored.
        /// </summary>
        PushRegistrationService RegistrationService => ServiceContainer.Resolve<PushRegistrationService>(true);

        #endregion
    }
}
