/*
 * Describes one push notification for a presenter: ids, plain and styled text, timing, deep link,
 * style, sound and vibration. NeedToPresentNow is worked out on first read and then cached.
 */
using System;

using NorvoNo.Presentation;

namespace NorvoNo.Notifications
{
    public class PushNotification
    {
        public int PresenterId { get; set; }
        public long NotificationId { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public StyledText StyledDetailsText { get; set; }
        public string[] TextLines { get; set; }
        public StyledText[] StyledTextLines { get; set; }
        public string SummaryText { get; set; }
        public StyledText StyledText { get; set; }
        public DateTime? FireDate { get; set; }
        public string DeepLink { get; set; }
        public string Tag { get; set; }
        public NotificationStyle Style { get; set; }
        public bool PlaySound { get; set; }
        public bool Vibrate { get; set; }
        private bool? needToPresentNow;
        public FullObjectType Icon { get; set; }

        public bool NeedToPresentNow
        {
            get
            {
                // True when there is no fire date or it falls less than 5 seconds after local now;
                // for example now+3s gives true and now+10s gives false. Later changes to FireDate
                // do not update the cached value.
                if (!needToPresentNow.HasValue)
                    needToPresentNow = FireDate == null || FireDate < DateTime.Now.AddSeconds(5);
                return needToPresentNow.Value;
            }
        }
    }
}
