/*
 * Shows the auto-follow part of the push notification settings as toggles in three headed groups.
 * The constructor reads AUTO_FOLLOW_SETTINGS once and uses its flags as each toggle's starting
 * state. Every toggle also carries an automation id and a lambda that sets one flag. When a toggle
 * changes, OnToggleValueChanged applies that lambda to freshly read settings and pushes them to
 * the registration service.
 */
using System;
using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
    public class AutoFollowSettingsPage : SettingsSubPage<AutoFollowSettings>
    {
        public AutoFollowSettingsPage()
        {
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            Title = ResourceName.Title_AutoFollowView.ToLocalized();

            // This is a one-time snapshot, so toggle starting states do not follow changes made
            // elsewhere while the page exists.
            var autoFollowSettings = RegistrationService.NotificationSettings.AUTO_FOLLOW_SETTINGS;

            #region Record Created or Updated

            AddHeader(ResourceName.Label_RecordCreatedOrUpdated);
            AddToggle(ResourceName.Name_RecordsICreate, autoFollowSettings.NEW_ITEMS,
                (settings, value) => settings.NEW_ITEMS = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_RecordsICreate);
            AddToggle(ResourceName.Name_RecordsIUpdate, autoFollowSettings.UPDATED_ITEMS,
                (settings, value) => settings.UPDATED_ITEMS = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_RecordsIUpdate);
            AddToggle(ResourceName.Name_RecordsICommentOn, autoFollowSettings.COMMENTED_ITEMS,
                (settings, value) => settings.COMMENTED_ITEMS = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_RecordsICommentOn);

            #endregion

            #region Record Owned

            AddHeader(ResourceName.Label_RecordAssociatedWith);
            // Each toggle's lambda and automation id must name the same flag its starting value
            // was read from; a mismatch would show one flag and write another.
            AddToggle(ResourceName.Name_AssignedTasks, autoFollowSettings.ASSIGNED_TASKS,
                (settings, value) => settings.ASSIGNED_TASKS = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_AssignedTasks);
            AddToggle(ResourceName.Name_AssignedLeads, autoFollowSettings.ASSIGNED_LEADS,
                (settings, value) => settings.ASSIGNED_LEADS = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_AssignedLeads);
            AddToggle(ResourceName.Name_AssignedProjects, autoFollowSettings.ASSIGNED_PROJECTS,
                (settings, value) => settings.ASSIGNED_PROJECTS = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_AssignedProjects);
            AddToggle(ResourceName.Name_AssignedOpportunities, autoFollowSettings.ASSIGNED_OPPORTUNITIES,
                (settings, value) => settings.ASSIGNED_OPPORTUNITIES = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_AssignedOpportunities);

            #endregion

            #region Ownership Reassigned

            AddHeader(ResourceName.Label_OwnershipReassigned);
            AddToggle(ResourceName.Name_ReassignedTasks, autoFollowSettings.TASKS_ASSIGNED_TO_OTHERS,
                (settings, value) => settings.TASKS_ASSIGNED_TO_OTHERS = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_ReassignedTasks);
            AddToggle(ResourceName.Name_ReassignedLeads, autoFollowSettings.LEADS_ASSIGNED_TO_OTHERS,
                (settings, value) => settings.LEADS_ASSIGNED_TO_OTHERS = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_ReassignedLeads);
            AddToggle(ResourceName.Name_ReassignedProjects, autoFollowSettings.PROJECTS_ASSIGNED_TO_OTHERS,
                (settings, value) => settings.PROJECTS_ASSIGNED_TO_OTHERS = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_ReassignedProjects);
            AddToggle(ResourceName.Name_ReassignedOpportunities, autoFollowSettings.OPPORTUNITIES_ASSIGNED_TO_OTHERS,
                (settings, value) => settings.OPPORTUNITIES_ASSIGNED_TO_OTHERS = value, NorvoNo.Reference.AutomationIds.Settings_AutoFollow_ReassignedOpportunities);

            #endregion
        }

        /// <summary>
        /// Fetches the settings again instead of using the constructor's snapshot, and applies the
        /// setter to their AUTO_FOLLOW_SETTINGS part only. It then assigns the whole object back
        /// before calling UpdateSettings, so the update runs on settings that already hold the new
        /// value. For example, switching Records I Create off sets NEW_ITEMS to false before
        /// UpdateSettings is called.
        /// </summary>
        protected override void OnToggleValueChanged(Action<AutoFollowSettings, bool> updateValue, bool value)
        {
            var settings = RegistrationService.NotificationSettings;
            updateValue(settings.AUTO_FOLLOW_SETTINGS, value);
            RegistrationService.NotificationSettings = settings;
            RegistrationService.UpdateSettings();
        }

        #region Properties

        /// <summary>
        /// Resolved from the service container on each access rather than cached, so the
        /// constructor and each toggle change make separate Resolve calls.
        /// </summary>
        Notifications.PushRegistrationService RegistrationService => ServiceContainer.Resolve<Notifications.PushRegistrationService>(true);

        #endregion
    }
}
