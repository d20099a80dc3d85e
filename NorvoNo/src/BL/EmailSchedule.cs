using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    /// <summary>
    /// Repeat frequency and send time chosen for a scheduled e-mail.
    /// </summary>
    [ProtoContract]
    [Serializable]
    public class EmailSchedule
    {
        /// <summary>
        /// Email schedule that will house the desired frequency of when we want email to be repeated on.
        /// </summary>
        [ProtoMember(1)]
        public string EMAIL_SCHEDULE { get; set; }

        /// <summary>
        /// Date the email should be sent in UTC format.
        /// </summary>
        [ProtoMember(2)]
        public DateTime? SCHEDULE_DATE_UTC { get; set; }

        /// <summary>
        /// A null, empty or unknown EMAIL_SCHEDULE maps to Now, so bad data sends immediately
        /// instead of throwing. The parse is case-sensitive.
        /// </summary>
        public EmailScheduleType EmailScheduleType
        {
            get
            {
                EmailScheduleType emailScheduleType;
                return !Enum.TryParse(EMAIL_SCHEDULE, out emailScheduleType) ? EmailScheduleType.Now : emailScheduleType;
            }
        }
    }
}
