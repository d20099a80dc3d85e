/*
 * Notification persistence: three JSON stores for notifications, scheduled items and entities,
 * plus clear, sync, refresh, API fetch and expiry cleanup.
 */
using System;
using NorvoNo.BL;
using NorvoNo.Notifications;

namespace NorvoNo
{
    public interface INotificationStorage
    {
        JsonStorage<Notification> Notifications { get; }

        JsonStorage<ScheduledNotification> Scheduled { get; }

        JsonStorage<ListHeader> Entities { get; }

        void Clear(bool includeScheduled = false);

        void Sync(long? pushRegistrationId = null);

        void Refresh(long? pushRegistrationId = null);

        /// <summary>
        /// Both filters are optional and default to null.
        /// </summary>
        GetNotificationsResponse GetNotificationsFromApi(long? pushRegistrationId = null,
            DateTime? updatedAfterUtc = null);

        void CleanupExpired(int cleanupPeriodDays);
    }
}
