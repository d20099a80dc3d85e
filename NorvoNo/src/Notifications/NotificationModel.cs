/*
 * Pairs a stored notification with its optional scheduling record and its push form. The flags
 * drawn from scheduling are false, and PresenterId is null, when Scheduled is unset; IsRead needs
 * Notification to be set.
 */
using System;
using NorvoNo.BL;

namespace NorvoNo.Notifications
{
    public class NotificationModel
    {
        public Notification Notification { get; set; }
        public bool IsScheduled => Scheduled != null;
        public bool IsPresented => Scheduled != null && Scheduled.IS_PRESENTED;
        public bool ShouldPresent => Scheduled != null && Scheduled.SHOULD_PRESENT;
        public int? PresenterId => Scheduled?.PRESENTER_ID;
        public bool IsRead => Notification.IS_READ;
        public DateTime? FireDateUtc { get; set; }
        public ScheduledNotification Scheduled { get; set; }
        public PushNotification PushNotification { get; set; }
    }
}
