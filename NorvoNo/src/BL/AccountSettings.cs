/*
 * Protobuf contract for account-wide defaults, covering task reminders and week numbering, address
 * country, push notifications, SMTP and ticket comment behaviour, and the default app.
 */
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class AccountSettings
    {
        [ProtoMember(1)]
        public int TASK_FIRST_WEEK_OF_YEAR { get; set; }

        [ProtoMember(2)]
        public bool TASK_SET_REMINDERS_ON_DUE_DATE { get; set; }

        /// <summary>
        /// Nullable, so 'no default reminder time' (null) stays distinct from midnight (0). By its
        /// name, 540 would be 540 / 60 = 09:00.
        /// </summary>
        [ProtoMember(3)]
        public int? TASK_DEFAULT_REMINDER_MINS_SINCE_MIDNIGHT { get; set; }

        [ProtoMember(4)]
        public string DEFAULT_ADDRESS_COUNTRY { get; set; }

        [ProtoMember(5)]
        public PushNotificationSettings PUSH_NOTIFICATION_SETTINGS { get; set; }

        [ProtoMember(6)]
        public bool HAS_ENABLED_SMTP_SETTINGS { get; set; }

        [ProtoMember(7)]
        public bool TICKET_DEFAULT_COMMENT_IS_INTERNAL_NOTE { get; set; }

        [ProtoMember(8)]
        public AppMetadata DEFAULT_APP_METADATA { get; set; }

        [ProtoMember(9)]
        public int AVAILABLE_APP_COUNT { get; set; }
    }
}
