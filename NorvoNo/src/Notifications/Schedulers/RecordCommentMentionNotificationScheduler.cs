/*
 * Builds a push notification for each unread mention of the user in a record comment and registers
 * it with the registry. Schedule skips items that are already scheduled or whose payload cannot be
 * read. It styles the author's name as a user name inside the localized message and shows the
 * comment text as details.
 */
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Presentation;

namespace NorvoNo.Notifications.Schedulers
{
    internal class RecordCommentMentionNotificationScheduler : BaseNotificationScheduler
    {
        public RecordCommentMentionNotificationScheduler()
        {
            SupportedType = NotificationType.RecordCommentMention;
        }

        public override void Schedule(IEnumerable<NotificationModel> allUnread,
            IScheduledNotificationRegistry registry)
        {
            foreach (NotificationModel item in allUnread)
            {
                // Items that are already scheduled are passed over, so a later pass registers only
                // new mentions.
                if (item.IsScheduled)
                    continue;

                // A mention with a missing or unreadable payload is skipped.
                RecordCommentMentionNotificationPayload payload = GetNotificationPayload<RecordCommentMentionNotificationPayload>(item.Notification);
                if (payload == null)
                    continue;
                
                // Only the title, message and details are set here; no deep link, fire date or
                // icon is assigned before the common settings.
                var notification = new PushNotification
                {
                    Title = GetPlatformSpecificTitle(ResourceName.IL_RECORD_COMMENT_MENTION_TITLE.ToLocalized()),
                    StyledText = ResourceName.IL_RECORD_COMMENT_MENTION_MSG_FORMAT.FormatStyled(
                        new StyledTextBuilder().Append(payload.COMMENT_AUTHOR, TextStyle.NotificationUserName).Text),
                    StyledDetailsText = (StyledText) payload.COMMENT_TEXT
                };
                // Applied after the fields are set, so common settings are added to a fully built
                // notification.
                ApplyCommonSettings(notification);
                // The last argument is the constant true, with no per-setting check for this
                // notification type.
                registry.Register(item, notification, true);
            }
        }
    }
}
