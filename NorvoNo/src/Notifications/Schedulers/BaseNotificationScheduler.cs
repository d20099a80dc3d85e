/*
 * Shared base for notification schedulers. Subclasses declare the notification types they handle
 * and implement Schedule. They use the helpers here to build styled text from locally stored
 * records, deep links and typed message payloads. Record lookups go through INotificationStorage,
 * while sound, vibration and enable checks read the PushRegistrationService resolved from the
 * ServiceContainer.
 */
using System;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using Newtonsoft.Json;

namespace NorvoNo.Notifications.Schedulers
{
    internal abstract class BaseNotificationScheduler : INotificationScheduler
    {
        public abstract void Schedule(System.Collections.Generic.IEnumerable<NotificationModel> allUnread, IScheduledNotificationRegistry registry);

        /// <summary>
        /// SupportedTypes must be set, normally in the subclass constructor, before this is called;
        /// a null array makes Array.IndexOf throw.
        /// </summary>
        public bool CanSchedule(NotificationType notificationType) => Array.IndexOf(SupportedTypes, notificationType) >= 0;

        protected NotificationType[] SupportedTypes { get; set; }

        /// <summary>
        /// Single-type view: returns null unless exactly one type is set. Assigning null throws,
        /// since the setter reads value.Value.
        /// </summary>
        protected NotificationType? SupportedType
        {
            get
            {
                if ( SupportedTypes?.Length != 1 )
                    return null;

                return SupportedTypes[ 0 ];
            }
            set => SupportedTypes = new NotificationType[] { value.Value };
        }

        protected static string GetPlatformSpecificTitle( string title )
        {
            // On Android the given title is replaced by a generic localized reminder title; other
            // platforms keep it.
            if ( AlrivanServices.PlatformResolver.Platform == AppPlatform.Android )
                return ResourceName.notification_reminder.ToLocalized();

            return title;
        }

        protected static RecordNotificationText GetSubjectRecordText( Notification notification, bool isLowerCaseType = false )
        {
            // Notifications without a subject id, or whose subject type is unavailable, get no
            // record text.
            if ( notification.SUBJECT_ID == null || notification.SubjectType == ObjectType.NotAvailable )
                return null;

            return GetRecordText( 
                new FullObjectType( notification.SubjectType, notification.SUBJECT_TYPE ),
                notification.SUBJECT_ID.Value, isLowerCaseType, true );
        }

        protected static RecordNotificationText GetRecordText( FullObjectType fullObjectType, long entityId, bool isLowerCaseType, bool isNameHighlighted = true )
        {
            // Null when the record is not stored locally or has no title, so callers can drop the
            // notification.
            var name = GetRecord( fullObjectType, entityId )?.TITLE?.STRING_VALUE;

            if( name == null )
                return null;

            string type;
            // Files use one generic localized label instead of a type-specific one.
            if ( fullObjectType.ObjectType.IsFile() )
            {
                type = ResourceName.file.ToLocalized();
            }
            else
            {
                type = fullObjectType.ToSingularLabel();
            }

            return new RecordNotificationText
            {
                Type = (isLowerCaseType ? type.ToLower() : type).ToStyled( TextStyle.NotificationEntityType ),
                Name = name.ToStyled( isNameHighlighted ? TextStyle.NotificationEntityNameHighlighted : TextStyle.NotificationEntityName )
            };
        }

        protected static ListHeader GetRecord( FullObjectType fullObjectType, long entityId )
        {
            // Linear scan over all stored entities, matching the object name case-insensitively
            // and the id exactly.
            return NotificationStorage.Entities.GetAll().FirstOrDefault( x => string.Equals( x.OBJECT_NAME, fullObjectType.ObjectName, StringComparison.OrdinalIgnoreCase ) && x.ID == entityId );
        }

        protected static string GetSubjectDeepLink( Notification notification )
        {
            return DeepLinkResolver.NotificationDeepLink( notification.NOTIFICATION_ID );
        }

        protected static Presentation.StyledText GetUserName( int userId )
        {
            var record = GetRecord( new FullObjectType(ObjectType.User), userId );

            // A missing user record falls back to a localized unknown-owner name.
            var name = record == null ? ResourceName.unknown_ownername.ToLocalized() : record.TITLE?.STRING_VALUE;

            return name.ToStyled( TextStyle.NotificationUserName );
        }

        /// <summary>
        /// Parses the notification MESSAGE as JSON; any failure returns null so callers can skip
        /// the notification.
        /// </summary>
        protected static T GetNotificationPayload<T>( Notification notification ) where T : class, new()
        {
            try
            {
                return JsonConvert.DeserializeObject<T>( notification.MESSAGE );
            }
            catch
            {
                return null;
            }
        }

        protected void ApplyCommonSettings( PushNotification notification )
        {
            // Copies the device's sound and vibration choices onto the notification.
            notification.PlaySound = this.DeviceSettings.PLAY_SOUND;
            notification.Vibrate = this.DeviceSettings.VIBRATE;
        }

        /// <summary>
        /// True only when the ENABLED switch and the selected per-type flag are both on. Example:
        /// ENABLED true with a selector returning a false TASK_REMINDER gives false.
        /// </summary>
        protected bool IsPushNotificationEnabled( Func<PushNotificationEnabledFlags, bool> flagValue )
        {
            var registrationService = ServiceContainer.Resolve<PushRegistrationService>();
            return registrationService.NotificationSettings.ENABLED &&
                flagValue( registrationService.NotificationSettings.ENABLED_FLAGS );
        }

        protected static ICustomResources Resources => ServiceContainer.Resolve<ICustomResources>();

        protected static INotificationStorage NotificationStorage => ServiceContainer.Resolve<INotificationStorage>();

        private PushNotificationDeviceSettings DeviceSettings => ServiceContainer.Resolve<PushRegistrationService>().DeviceSettings;

        /// <summary>
        /// Styled type label and name of a record, used as arguments in notification text.
        /// </summary>
        protected class RecordNotificationText
        {
            public Presentation.StyledText Type { get; set; }

            public Presentation.StyledText Name { get; set; }
        }
    }
}
