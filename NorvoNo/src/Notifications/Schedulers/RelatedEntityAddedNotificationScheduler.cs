/*
 * Turns AddedTo notifications into push messages about a record that was added to another record.
 * CreatePushNotification resolves the subject record text and the payload, then branches on the
 * added record's type. An added Note is described as a file and its title becomes the details
 * line. Any other added type is described by its own record text, and a List also shows its BODY
 * as details. A missing piece at any step ends the method with null, and pushing follows
 * RECORD_UPDATED for every supported type.
 */
using System;
using NorvoNo.BL;
using static NorvoNo.AlrivanServices;
using NorvoNo.Presentation;
using NorvoNo.Reference;

namespace NorvoNo.Notifications.Schedulers
{
    /// <inheritdoc />
    /// <summary>
    /// This scheduler generates a notification when an object is added to a collection. For example, this scheduler generates notification when a Task is added to a Project.
    /// </summary>
    internal class RelatedEntityAddedNotificationScheduler : UpdateNotificationSchedulerBase
    {
        public RelatedEntityAddedNotificationScheduler()
        {
            // Seven notification types are handled, so the message format below is chosen from the
            // notification's own type.
            SupportedTypes = new[]
            {
                NotificationType.AddedToContact,
                NotificationType.AddedToOpportunity,
                NotificationType.AddedToProcessItem,
                NotificationType.AddedToProject,
                NotificationType.AddedToBook,
                NotificationType.AddedToWorkflow,
                NotificationType.AddedToDecisionSummary
            };
        }

        protected override PushNotification CreatePushNotification(Notification notification)
        {
            if (string.IsNullOrEmpty(notification?.MESSAGE))
                return null;

            RecordNotificationText subjectRecord = GetSubjectRecordText(notification);
            if (subjectRecord == null)
                return null;

            var linkedEntityNotificationPayload =
                GetNotificationPayload<LinkedEntityNotificationPayload>(notification);
            if (linkedEntityNotificationPayload == null)
                return null;

            // The payload's SUBJECT_TYPE is the added record's type; an unrecognized type yields
            // no notification and reports nothing.
            ObjectType subjectObjectType = linkedEntityNotificationPayload.SUBJECT_TYPE.ToObjectType();
            if (subjectObjectType == ObjectType.NotAvailable)
                return null;

            StyledText text;
            StyledText details = null;
            // Notes have file wording only for books, workflows and decision summaries; a note
            // added to a contact, opportunity, process item or project returns null.
            if (subjectObjectType == ObjectType.Note)
            {
                ResourceName messageFormat;
                switch (notification.NotificationType)
                {
                    case NotificationType.AddedToBook:
                        messageFormat = ResourceName.IL_RELATED_BOOK_FILE_ADDED_MSG_FORMAT;
                        break;
                    case NotificationType.AddedToWorkflow:
                        messageFormat = ResourceName.IL_WORKFLOW_FILE_ADDED_MSG_FORMAT;
                        break;
                    case NotificationType.AddedToDecisionSummary:
                        messageFormat = ResourceName.IL_DECISION_SUMMARY_FILE_ADDED_MSG_FORMAT;
                        break;
                    default:
                        return null;
                }

                text = messageFormat.FormatStyled(
                    subjectRecord.Type,
                    subjectRecord.Name,
                    GetUserName(linkedEntityNotificationPayload.USER_ID)
                );
                // The note's title, stripped of HTML and trimmed, becomes the details line; an
                // empty or missing title leaves the details null.
                string title = GetRecord(new FullObjectType(subjectObjectType), linkedEntityNotificationPayload.SUBJECT_ID)?.TITLE?.STRING_VALUE;
                if (!string.IsNullOrEmpty(title))
                {
                    details = title.StripHTML().Trim().ToStyled(TextStyle.NotificationDetails);
                }
            }
            else
            {
                RecordNotificationText addedRecord = GetRecordText(
                    new FullObjectType(subjectObjectType, linkedEntityNotificationPayload.SUBJECT_TYPE),
                    linkedEntityNotificationPayload.SUBJECT_ID, true);
                if (addedRecord == null)
                    return null;

                // Contacts, projects, books, workflows and decision summaries use this default
                // format; only opportunities and process items get their own.
                ResourceName messageFormat = ResourceName.IL_RELATED_RECORD_ADDED_MSG_FORMAT;
                switch (notification.NotificationType)
                {
                    case NotificationType.AddedToOpportunity:
                        messageFormat = ResourceName.IL_RECORD_RELATION_ADDED_TO_OPPORTUNITY_MSG_FORMAT;
                        break;
                    case NotificationType.AddedToProcessItem:
                        messageFormat = ResourceName.IL_PROCESS_ITEM_ADDED_TO_PROCESS_MSG_FORMAT;
                        break;
                }

                // The slots are the parent type and name, then the added type and name, then the
                // user who added it, for example a Task added to a Project.
                text = messageFormat.FormatStyled(
                    subjectRecord.Type,
                    subjectRecord.Name,
                    addedRecord.Type,
                    addedRecord.Name,
                    GetUserName(linkedEntityNotificationPayload.USER_ID)
                );

                // Among non-note records, only a List carries details, read from its BODY field
                // and cleaned the same way as note titles.
                if (subjectObjectType == ObjectType.List)
                {
                    string messageText =
                        GetRecord(new FullObjectType(subjectObjectType), linkedEntityNotificationPayload.SUBJECT_ID)?
                            .ENTITY_FIELDS?.GetFieldStringValue("BODY");
                    if (!string.IsNullOrEmpty(messageText))
                    {
                        details = messageText.StripHTML().Trim().ToStyled(TextStyle.NotificationDetails);
                    }
                }
            }

            // The deep link and the icon refer to the parent subject, not to the added record.
            return new PushNotification
            {
                Title = GetPlatformSpecificTitle(ResourceName.IL_RELATED_RECORD_ADDED_TITLE.ToLocalized()),
                StyledText = text,
                StyledDetailsText = details,
                DeepLink = GetSubjectDeepLink(notification),
                Icon = new FullObjectType(notification.SubjectType)
            };
        }

        protected override bool IsPushEnabled(NotificationType type, PushNotificationEnabledFlags flags)
        {
            return flags.RECORD_UPDATED;
        }
    }
}
