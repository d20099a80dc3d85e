/*
 * Builds push notifications for task, lead, opportunity and project assignments and maps each of
 * these types to its own enable flag.
 */
using NorvoNo.BL;
using NorvoNo.Presentation;

namespace NorvoNo.Notifications.Schedulers
{
    class EntityAssignedNotificationScheduler : UpdateNotificationSchedulerBase
    {
        public EntityAssignedNotificationScheduler()
        {
            SupportedTypes = new []
            {
                NotificationType.TaskAssigned,
                NotificationType.LeadAssigned,
                NotificationType.OpportunityAssigned,
                NotificationType.ProjectAssigned
            };
        }

        protected override PushNotification CreatePushNotification( Notification notification )
        {
            // If there is no stored subject record or no readable payload, no notification is
            // built and null is returned.
            var entityText = GetSubjectRecordText( notification, false );
            if ( entityText == null )
                return null;

            var payload = GetNotificationPayload<UpdateNotificationPayload>( notification );
            if( payload == null )
                return null;

            var pushNotification = new PushNotification();
            pushNotification.Title = GetPlatformSpecificTitle(ResourceName.new_task_notification.ToLocalized());
            // The text arguments are, in order, the record type, the record name and the assigning
            // user's name from the payload's USER_ID.
            pushNotification.StyledText = ResourceName.new_task_notification_text.FormatStyled( new[] { entityText.Type, entityText.Name, GetUserName( payload.USER_ID ) } );
            pushNotification.DeepLink = GetSubjectDeepLink( notification );
            // Only task assignments use the new-task style; the other three types use the info
            // style.
            pushNotification.Style = notification.NotificationType == NotificationType.TaskAssigned ? NotificationStyle.NewTask : NotificationStyle.Info;
            // The icon follows the subject's object type.
            pushNotification.Icon = new FullObjectType( notification.SubjectType );

            return pushNotification;
        }

        protected override bool IsPushEnabled( NotificationType type, PushNotificationEnabledFlags flags )
        {
            // The cases match the four SupportedTypes; any other type throws.
            switch( type )
            {
                case NotificationType.TaskAssigned:
                    return flags.TASK_ASSIGNMENT;
                case NotificationType.LeadAssigned:
                    return flags.LEAD_ASSIGNMENT;
                case NotificationType.ProjectAssigned:
                    return flags.PROJECT_ASSIGNMENT;
                case NotificationType.OpportunityAssigned:
                    return flags.OPPORTUNITY_ASSIGNMENT;
                default:
                    throw new System.ArgumentOutOfRangeException( nameof( type ) );
            }
        }
    }
}
