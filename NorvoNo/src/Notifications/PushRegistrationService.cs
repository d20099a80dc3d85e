/*
 * Registers the device for push notifications with the server and keeps the registration state in
 * the settings repository. Register sets an in-progress flag and asks the platform subclass for a
 * token. The token goes to CompleteRegistrationWithToken, which stores it and queues a background
 * batch. That batch's static action resolves this service from the ServiceContainer and calls
 * SaveRegistration to create or update the server record. Each path through SaveRegistration, and
 * CompleteRegistrationWithError, ends in OnRegistrationComplete, which clears the flag and raises
 * RegistrationComplete. Registration id, token, date, enable switch and both settings objects are
 * read lazily from settings and written through to them.
 */
using NorvoNo.Backgrounding;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.SAL;
using System;
using NorvoNo.ViewModels;
using Newtonsoft.Json;

namespace NorvoNo.Notifications
{
    public abstract class PushRegistrationService
    {
        public abstract void Configure();

        /// <summary>
        /// Registered means a server record id is known, read from settings if not yet cached.
        /// </summary>
        public bool IsRegistered => RegistrationId.HasValue;

        public event Action RegistrationComplete;

        /// <summary>
        /// Set by Register and UpdateRegistration and cleared only by OnRegistrationComplete; while
        /// it is set, both of them return without doing anything.
        /// </summary>
        public bool IsRegistrationInProgress { get; private set; }

        public void Register()
        {
            // A disabled service makes registration a no-op; the in-progress check below keeps
            // attempts from overlapping.
            if( !IsEnabled )
                return;

            if( IsRegistrationInProgress )
                return;

            // The flag stays set until CompleteRegistrationWithError or the queued
            // SaveRegistration reaches OnRegistrationComplete; until then later Register calls
            // return early.
            IsRegistrationInProgress = true;
            AcquireDeviceToken();
        }

        protected abstract void AcquireDeviceToken();

        /// <summary>
        /// Settings can be edited once a registration exists or is under way.
        /// </summary>
        public bool CanConfigure => IsRegistered || IsRegistrationInProgress;

        public void Unregister()
        {
            // Without a known registration id there is nothing to delete, so local state is left
            // unchanged.
            if( IsRegistered )
            {
                try
                {
                    // A failed server delete is swallowed, so the local id, token and date are
                    // cleared whether or not the server record was removed.
                    API.DeleteRecord<PushRegistration>( UserSettings.ApiKey, RegistrationId.Value );
                }
                catch( Exception ) { }

                RegistrationId = null;
                DeviceToken = string.Empty;
                RegistrationDateUTC = null;
            }
        }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Passes the token straight on, without the IsEnabled and in-progress checks of the
        /// parameterless overload.
        /// </summary>
        public void UpdateRegistration( string deviceToken )
        {
            CompleteRegistrationWithToken( deviceToken );
        }

        public void UpdateRegistration()
        {
            if( !IsEnabled )
                return;

            // Only applies if the app is already registered to receive notifications and the user is logged in
            if( !string.IsNullOrEmpty( DeviceToken ) && UserSettings.HasLoginSaved && !IsRegistrationInProgress )
            {
                // Re-sends the stored token so the server record picks up current settings; the
                // flag is set because the queued save ends with OnRegistrationComplete.
                IsRegistrationInProgress = true;
                CompleteRegistrationWithToken( DeviceToken );
            }
        }

        public void CompleteRegistrationWithToken( string deviceToken )
        {
            // Save device token locally
            DeviceToken = deviceToken;

            var queue = ServiceContainer.Resolve<BackgroundActionQueue>();
            // Only one registration batch is queued at a time. When one is pending, it still uses
            // the token saved above, because SaveRegistration reads DeviceToken when it runs.
            if( !queue.HasBatchOfKind( BackgroundActionBatchKind.RegisterPushNotifications ) )
            {
                // The batch runs at sync priority and shows no notification.
                var batchId = queue.StartBatch( new BackgroundActionContext { ShouldShowNotification = false }, BackgroundActionBatchKind.RegisterPushNotifications, BackgroundActionBatch.Priority_Sync );
                queue.Post( batchId, CompleteRegistrationAction, new RegistrationParameters(), true, "Save device registration" );
            }
        }

        public void UpdateSettings()
        {
            // Unlike registration, each call starts a new batch even if one is already pending.
            var queue = ServiceContainer.Resolve<BackgroundActionQueue>();
            var batchId = queue.StartBatch( new BackgroundActionContext { ShouldShowNotification = false }, BackgroundActionBatchKind.UpdateNotificationSettings, BackgroundActionBatch.Priority_Sync );
            queue.Post( batchId, UpdateRegistrationSettingsAction, new RegistrationParameters(), true, "Update device registration settings" );
        }

        public virtual void ResetAppIconBadgeNumber()
        {
        }

        public virtual void IncrementAppIconBadgeNumber()
        {
        }

        /// <summary>
        /// Empty parameter type; the actions take no input and resolve the service from the
        /// container instead.
        /// </summary>
        public class RegistrationParameters
        {
        }

        /// <summary>
        /// Always reports Completed; a failed save is reported through ErrorMessage and the
        /// RegistrationComplete event instead.
        /// </summary>
        public static BackgroundActionResult CompleteRegistrationAction( RegistrationParameters parameters, API.ProgressUpdateDelegate progressUpdate = null )
        {
            var registrationService = ServiceContainer.Resolve<PushRegistrationService>();

            registrationService.SaveRegistration();
            return BackgroundActionResult.Completed;
        }

        public static BackgroundActionResult UpdateRegistrationSettingsAction( RegistrationParameters parameters, API.ProgressUpdateDelegate progressUpdate = null )
        {
            // Exceptions from the settings update are not caught here and leave the action.
            ServiceContainer.Resolve<PushRegistrationService>().SaveRegistrationSettings();
            return BackgroundActionResult.Completed;
        }

        private void SaveRegistration()
        {
            // Without a saved login or a token there is nothing to send, but the attempt still
            // ends through OnRegistrationComplete so the in-progress flag is cleared.
            if( !UserSettings.HasLoginSaved || string.IsNullOrEmpty( DeviceToken ) )
            {
                OnRegistrationComplete();
                return;
            }

            // The date is set once, on the first save, and kept for later updates.
            if( !RegistrationDateUTC.HasValue )
                RegistrationDateUTC = DateTime.UtcNow;

            // Reading NotificationSettings here also loads enableNotifications, which
            // OnNotificationSettingsUpdated compares against below.
            var registration = new PushRegistration
            {
                DEVICE_TOKEN = DeviceToken,
                SETTINGS = DeviceSettings,
                PUSH_NOTIFICATION_SETTINGS = NotificationSettings
            };

            // The RegistrationId getter in the condition has already loaded the field from
            // settings, so reading registrationId.Value directly is valid.
            if( RegistrationId != null )
                registration.REGISTRATION_ID = registrationId.Value;

            try
            {
                // No id means create, and the server-assigned id is persisted; otherwise the
                // existing record is updated.
                if( RegistrationId == null )
                {
                    registration = API.CreateRecord( UserSettings.ApiKey, registration );
                    RegistrationId = registration.REGISTRATION_ID;
                }
                else
                    registration = API.UpdateRecord( UserSettings.ApiKey, registration );

                // A null message marks the save as succeeded for listeners of
                // RegistrationComplete.
                ErrorMessage = null;

                OnNotificationSettingsUpdated( registration?.PUSH_NOTIFICATION_SETTINGS );
            }
            catch( RecordNotFoundException )
            {
                //pushRegistration was not found. The stored id is cleared so the next save creates a new record. OnRegistrationComplete will finish flow
                RegistrationId = null;
            }
            catch
            {
                // Any other failure keeps the current id and sets a localized error.
                ErrorMessage = ResourceName.push_registration_notsaved_error.ToLocalized();
            }

            // Reached after success and after both failure cases.
            OnRegistrationComplete();
        }

        private void SaveRegistrationSettings()
        {
            // Without a saved login the settings are not sent.
            if( !UserSettings.HasLoginSaved )
                return;

            API.UpdateRecord( UserSettings.ApiKey, NotificationSettings );

            OnNotificationSettingsUpdated( NotificationSettings );
        }

        /// <summary>
        /// Send declined analytics when the updated settings from the API disable notifications that were enabled
        /// </summary>
        /// <param name="updatedSettings">Updated notifications settings</param>
        private void OnNotificationSettingsUpdated( PushNotificationSettings updatedSettings )
        {
            // Posts the declined action once and clears the flag so a later disabled update does
            // not post again. Example: loaded ENABLED true and the server returns ENABLED false,
            // so the action is posted and the flag becomes false. A null update posts nothing.
            if( enableNotifications && updatedSettings?.ENABLED == false )
            {
                AlrivanServices.UserAnalytics.PostAction( UserAction.PushNotificationsDeclined );
                this.enableNotifications = false;
            }
        }

        /// <summary>
        /// Ends a failed attempt with the given message through the same completion path as a save.
        /// </summary>
        public void CompleteRegistrationWithError( string message )
        {
            ErrorMessage = message;
            OnRegistrationComplete();
        }

        protected void OnRegistrationComplete()
        {
            // The flag is cleared before the event fires, so handlers can start a new Register.
            IsRegistrationInProgress = false;
            RegistrationComplete?.Invoke();
        }

        public long? RegistrationId
        {
            get
            {
                // A null cached id is re-read from settings on every access.
                if( registrationId == null )
                    registrationId = Settings.GetAsLong( RegistrationIdKey );

                return registrationId;
            }
            private set
            {
                registrationId = value;
                // Writes through to settings, including null, which Unregister and the not-found
                // case use to forget the record.
                Settings.PutAndSave( RegistrationIdKey, registrationId );
            }
        }

        public string DeviceToken
        {
            get
            {
                // An empty cached token is re-read from settings on every access.
                if( string.IsNullOrEmpty( deviceToken ) )
                    deviceToken = Settings.Get( DeviceTokenKey );

                return deviceToken;
            }
            private set
            {
                deviceToken = value;
                Settings.PutAndSave( DeviceTokenKey, deviceToken );
            }
        }

        public bool IsEnabled
        {
            // Stored as 1 or 0; any other stored value reads as disabled.
            get => Settings.GetAsInteger( IsEnabledKey ) == 1;
            set => Settings.PutAndSave( IsEnabledKey, value ? 1 : 0 );
        }

        public PushNotificationDeviceSettings DeviceSettings
        {
            get
            {
                // Loaded once. A missing value or unreadable JSON falls back to vibrate and sound
                // on, which is cached but not written to settings until the setter runs.
                if( deviceSettings == null )
                {
                    try
                    {
                        string settingsJson = Settings.Get( DeviceSettingsKey );
                        if( !string.IsNullOrEmpty( settingsJson ) )
                            deviceSettings = JsonConvert.DeserializeObject<PushNotificationDeviceSettings>( settingsJson );
                    }
                    catch( Exception e )
                    {
                        // Parse failures are reported as warnings rather than thrown.
                        AlrivanServices.CrashReporter.ReportWarning( e );
                    }

                    if( deviceSettings == null )
                        deviceSettings = new PushNotificationDeviceSettings { VIBRATE = true, PLAY_SOUND = true };
                }

                return deviceSettings;
            }
            set
            {
                deviceSettings = value;
                Settings.PutAndSave( DeviceSettingsKey, JsonConvert.SerializeObject( deviceSettings ) );
            }
        }

        public PushNotificationSettings NotificationSettings
        {
            get
            {
                if( notificationSettings == null )
                {
                    try
                    {
                        var settings = Settings.Get( NotificationSettingsKey );
                        if( !string.IsNullOrEmpty( settings ) )
                            notificationSettings = JsonConvert.DeserializeObject<PushNotificationSettings>( settings );
                    }
                    catch( Exception e )
                    {
                        AlrivanServices.CrashReporter.ReportWarning( e );
                    }

                    // The fallback turns notifications on with the app-specific default flags.
                    if( notificationSettings == null )
                        notificationSettings = new PushNotificationSettings
                        {
                            ENABLED = true,
                            ENABLED_FLAGS = CreateEnabledFlags()
                        };
                    
                    // Remember whether push notifications are currently enabled
                    enableNotifications = notificationSettings.ENABLED;
                }

                return notificationSettings;
            }
            set
            {
                notificationSettings = value;
                // The setter leaves enableNotifications alone; that field is set only by the first
                // load in the getter.
                Settings.PutAndSave( NotificationSettingsKey, JsonConvert.SerializeObject( notificationSettings ) );
            }
        }

        /// <summary>
        /// Five flags are on for every app. The CRM app also turns on lead, project and opportunity
        /// assignment, which otherwise keep their default value.
        /// </summary>
        static PushNotificationEnabledFlags CreateEnabledFlags()
        {
            var flags = new PushNotificationEnabledFlags
            {
                TASK_REMINDER = true,
                TASK_ASSIGNMENT = true,
                RECORD_UPDATED = true,
                LINK_ADDED = true,
                ITEM_ADDED_TO_QUEUE = true
            };

            if ( AlrivanServices.PlatformResolver.StandardApp == StandardApp.CRM )
            {
                flags.LEAD_ASSIGNMENT = true;
                flags.PROJECT_ASSIGNMENT = true;
                flags.OPPORTUNITY_ASSIGNMENT = true;
            }

            return flags;
        }

        public DateTime? RegistrationDateUTC
        {
            get
            {
                if( registrationDateUTC == null )
                    registrationDateUTC = Settings.GetDateTimeUTC( RegistrationDateKey );

                return registrationDateUTC;
            }
            set
            {
                registrationDateUTC = value;
                Settings.PutAndSave( RegistrationDateKey, registrationDateUTC );
            }
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        protected static ISettingsRepository Settings => ServiceContainer.Resolve<ISettingsRepository>();

        private static UserSettingsViewModel UserSettings => AlrivanServices.UserSettings;

        /// <summary>
        /// Keys under which each piece of registration state is persisted.
        /// </summary>
        private const string DeviceTokenKey = "PushRegistration.DeviceToken";
        private const string RegistrationIdKey = "PushRegistration.RegistrationId";
        private const string IsEnabledKey = "PushRegistration.IsEnabled";
        private const string DeviceSettingsKey = "PushRegistration.Settings";
        private const string NotificationSettingsKey = "PushRegistration.NotificationSettings";
        private const string RegistrationDateKey = "PushRegistration.RegistrationDate";

        private long? registrationId;
        private string deviceToken;
        private PushNotificationDeviceSettings deviceSettings;
        
        /// <summary>
        /// Whether notifications were enabled when the settings were loaded; lets the declined
        /// action be posted at most once.
        /// </summary>
        private bool enableNotifications;
        private PushNotificationSettings notificationSettings;
        private DateTime? registrationDateUTC;
    }
}
