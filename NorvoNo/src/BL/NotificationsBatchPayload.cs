/*
 * Plain data classes for notification payloads, with no behaviour. The tagged and linked-entity
 * payloads inherit USER_ID from UpdateNotificationPayload. The batch and comment-mention payloads
 * stand alone.
 */
namespace NorvoNo.BL
{
    public class NotificationsBatchPayload
    {
        public string NOTIFICATION_TYPE { get; set; }

        public int NOTIFICATION_COUNT { get; set; }
    }

    public class UpdateNotificationPayload
    {
        public int USER_ID { get; set; }
    }

    public class TaggedNotificationPayload : UpdateNotificationPayload
    {
        public string TAG_NAME { get; set; }
    }

    public class RecordCommentMentionNotificationPayload
    {
        public string COMMENT_AUTHOR { get; set; }

        public string COMMENT_TEXT { get; set; }
    }

    public class LinkedEntityNotificationPayload : UpdateNotificationPayload
    {
        public string SUBJECT_TYPE { get; set; }

        public long SUBJECT_ID { get; set; }
    }
}
