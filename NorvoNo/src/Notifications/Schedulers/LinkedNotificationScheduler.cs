/*
 * Turns a LinkAdded notification into a push message that names the record receiving the link, the
 * linked record and the user who linked them. CreatePushNotification resolves the subject record
 * text, then the payload, then the linked record's text, and returns null as soon as any step
 * yields nothing. Pushing follows the LINK_ADDED setting whatever the type.
 */
using System;
using NorvoNo.BL;
using static NorvoNo.AlrivanServices;
using NorvoNo.Presentation;
using NorvoNo.Reference;

namespace NorvoNo.Notifications.Schedulers
{
    /// <summary>
    /// Generates a notification when a linked object is added to an object. For example, if a Task is linked to a Contact, then this scheduler will generate a notification for the assignee of the task when that task is linked to the Contact.
    /// </summary>
    internal class LinkedNotificationScheduler : UpdateNotificationSchedulerBase
    {
        public LinkedNotificationScheduler()
        {
            SupportedType = NotificationType.LinkAdded;
        }

        protected override PushNotification CreatePushNotification(Notification notification)
        {
            // Without a MESSAGE there is no payload to read, so no notification is built.
            if (string.IsNullOrEmpty(notification.MESSAGE))
                return null;

            RecordNotificationText subjectRecord = GetSubjectRecordText(notification);
            if (subjectRecord == null)
                return null;

            var linkedEntityNotificationPayload =
                GetNotificationPayload<LinkedEntityNotificationPayload>(notification);
            if (linkedEntityNotificationPayload == null)
                return null;

            // The payload's SUBJECT_TYPE is the linked record's type, which is distinct from the
            // notification's own subject.
            ObjectType subjectObjectType = linkedEntityNotificationPayload.SUBJECT_TYPE.ToObjectType();
            if (subjectObjectType == ObjectType.NotAvailable)
            {
                // The exception is thrown and caught on the spot, so a warning reaches the crash
                // reporter while the method still just returns null.
                try
                {
                    throw new NotImplementedException(
                        $"Unrecognized subject type '{linkedEntityNotificationPayload.SUBJECT_TYPE}'");
                }
                catch (Exception ex)
                {
                    CrashReporter.ReportWarning(ex);
                }

                return null;
            }

            // The full object type carries both the parsed ObjectType and the raw type string from
            // the payload.
            RecordNotificationText linkedRecord = GetRecordText(new FullObjectType(subjectObjectType,
                    linkedEntityNotificationPayload.SUBJECT_TYPE), linkedEntityNotificationPayload.SUBJECT_ID,
                true);
            if (linkedRecord == null)
                return null;

            // The format slots are filled in this order: subject type, subject name, linked type,
            // linked name, then the linking user's name.
            PushNotification pushNotification = new PushNotification
            {
                Title = GetPlatformSpecificTitle(ResourceName.IL_LINKED_NOTIFICATION_TITLE.ToLocalized()),
                StyledText =
                    ResourceName.IL_LINKED_NOTIFICATION_MSG_FORMAT.FormatStyled(
                        subjectRecord.Type,
                        subjectRecord.Name,
                        linkedRecord.Type,
                        linkedRecord.Name,
                        GetUserName(linkedEntityNotificationPayload.USER_ID)),
                DeepLink = GetSubjectDeepLink(notification),
                Icon = new FullObjectType(notification.SubjectType),
            };

            return pushNotification;
        }

        protected override bool IsPushEnabled(NotificationType type, PushNotificationEnabledFlags flags)
        {
            return flags.LINK_ADDED;
        }
    }
}
