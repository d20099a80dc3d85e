/*
 * Keeps local copies of notifications, scheduled notifications and related entity headers in three
 * JSON stores built on one file cache, and syncs them from the API. Sync fetches only what changed
 * since the stored last-sync time, saves the notifications, merges related entities with the ones
 * already cached, and stamps new entities with a local cache date. Refresh calls Sync only when
 * the last sync is missing or stale. CleanupExpired uses the notification dates and that stamp to
 * trim old data, and Clear empties the stores and forgets the last-sync time so the next sync
 * fetches without an updated-after filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Notifications;
using NorvoNo.Reference;

namespace NorvoNo
{
    public class NotificationStorage : INotificationStorage
    {
        /// <summary>
        /// Used both as the page size requested from the API and as the count above which
        /// CleanupExpired starts trimming.
        /// </summary>
        private const int MaxNotificationCount = 1000;
        /// <summary>
        /// 3000 seconds is 50 minutes between automatic syncs.
        /// </summary>
        private const int RefreshThresholdSeconds = 3000;
        /// <summary>
        /// Field id of the date added to each related entity when it is first cached;
        /// CleanupExpired reads it back to decide which entities to keep.
        /// </summary>
        public const string LOCAL_DATE_CREATED_UTC = "LOCAL_DATE_CREATED_UTC";
        private const string NOTIFICATIONS_LAST_SYNC_DATE_KEY = "NOTIFICATIONS_LAST_SYNC_DATE_KEY";

        public NotificationStorage() : this(ServiceContainer.Resolve<LocalDataFileCache>(throwIfNotFound: true))
        {
        }

        public NotificationStorage(IFileCache fileCache)
        {
            Notifications = new JsonStorage<Notification>(fileCache, nameof(NotificationStorage));
            Scheduled = new JsonStorage<Notifications.ScheduledNotification>(fileCache, nameof(NotificationStorage));
            Entities = new JsonStorage<ListHeader>(fileCache, nameof(NotificationStorage));
        }

        public JsonStorage<Notification> Notifications { get; private set; }
        public JsonStorage<Notifications.ScheduledNotification> Scheduled { get; private set; }
        public JsonStorage<ListHeader> Entities { get; private set; }

        /// <summary>
        /// Stored in app settings, so it persists between sessions; null means no sync has been
        /// recorded.
        /// </summary>
        static DateTime? NotificationsLastSyncDate
        {
            get
            {
                return AlrivanServices.Settings.GetDateTimeUTC(NOTIFICATIONS_LAST_SYNC_DATE_KEY);
            }
            set
            {
                AlrivanServices.Settings.PutAndSave(NOTIFICATIONS_LAST_SYNC_DATE_KEY, value);
            }
        }

        /// <summary>
        /// Requests up to 1000 notifications over protocol buffers with a 120000 ms (two-minute)
        /// timeout, limited to those updated after updatedAfterUtc when one is given.
        /// </summary>
        public virtual GetNotificationsResponse GetNotificationsFromApi(long? pushRegistrationId = null, DateTime? updatedAfterUtc = null)
        {
            var httpParameters = new HTTPRequestParameters()
            {
                UseProtocolBuffers = true,
                Timeout = 120000
            };
            var apiParams = new APICollectionParameters()
            {
                Top = MaxNotificationCount,
                PushRegistrationId = pushRegistrationId,
                UpdatedAfterUTC = updatedAfterUtc
            };
            return API.GetRecord<GetNotificationsResponse>(AlrivanServices.UserSettings.ApiKey, 0, apiParams, httpParameters);
        }

        public void Clear(bool includeScheduled = false)
        {
            Notifications.DeleteAll();
            Entities.DeleteAll();
            if (includeScheduled)
                Scheduled.DeleteAll();
            // With no last-sync time, the next Refresh syncs at once and Sync requests without an
            // updated-after filter.
            NotificationsLastSyncDate = null;
        }

        /// <summary>
        /// Does nothing while 1000 or fewer notifications are stored. Above that it deletes
        /// notifications and scheduled items created before the cutoff, e.g. 30 days before now for
        /// cleanupPeriodDays = 30.
        /// </summary>
        public void CleanupExpired(int cleanupPeriodDays)
        {
            if (Notifications.GetAll().Count <= MaxNotificationCount) return;
            var expirationDate = DateTime.UtcNow.AddDays(-cleanupPeriodDays);
            var notcObjectsToCleanup = Notifications.GetAll().Where(x => x.DATE_CREATED_UTC < expirationDate).ToList();
            Notifications.Delete(notcObjectsToCleanup);
            var scheduledObjectsToCleanup = Scheduled.GetAll().Where(x => x.DATE_CREATED_UTC < expirationDate).ToList();
            Scheduled.Delete(scheduledObjectsToCleanup);
            // Entities without fields or without the local stamp compare as false and are left out
            // of this list; only entities stamped on or after the cutoff are saved back.
            var entitiesObjectsToCleanup = Entities.GetAll().Where(x => x.ENTITY_FIELDS?.GetFieldDateValue(LOCAL_DATE_CREATED_UTC) >= expirationDate).ToList();
            Entities.Save(entitiesObjectsToCleanup, overwriteExisting: true);
        }

        public void Sync(long? pushRegistrationId = null)
        {
            var syncStartedUtc = DateTime.UtcNow;
            // Called with no stored date, the request has no updated-after filter.
            GetNotificationsResponse response = GetNotificationsFromApi(pushRegistrationId, NotificationsLastSyncDate);

            if (response.NOTIFICATIONS != null)
                Notifications.Save(response.NOTIFICATIONS);

            if (response.RELATED?.Any() == true)
            {
                // Collects cached entities that the response did not mention, matching on ID and a
                // case-insensitive OBJECT_NAME, so they are saved again alongside the new ones
                // rather than being left out.
                IEnumerable<ListHeader> notInResponse = new List<ListHeader>();
                foreach (var item in Entities.GetAll())
                {
                    if (response.RELATED.FirstOrDefault(x => x.ID == item.ID && string.Equals(x.OBJECT_NAME, item.OBJECT_NAME, StringComparison.OrdinalIgnoreCase)) == null)
                        notInResponse = notInResponse.Concat(new[] { item });
                }
                // One stamp instance is shared by every related item lacking it; items that
                // already carry the field keep their existing date.
                var cacheDate = new EntityField { FIELD_ID = LOCAL_DATE_CREATED_UTC, DATE_VALUE = DateTime.UtcNow };
                foreach (var relatedItem in response.RELATED)
                {
                    if (relatedItem.ENTITY_FIELDS == null)
                        relatedItem.ENTITY_FIELDS = new List<EntityField> { cacheDate };
                    else if (relatedItem.ENTITY_FIELDS.GetField(LOCAL_DATE_CREATED_UTC) == null)
                        relatedItem.ENTITY_FIELDS.Add(cacheDate);
                }
                Entities.Save(response.RELATED.Concat(notInResponse).ToList(), overwriteExisting: true);
            }

            // The time the request started is stored once the response is saved, so changes made
            // while the request ran, or a response whose save threw, are fetched by the next sync.
            NotificationsLastSyncDate = syncStartedUtc;
        }

        /// <summary>
        /// Example: a last sync 40 minutes (2400 s) ago is skipped; one 60 minutes (3600 s) ago
        /// triggers Sync.
        /// </summary>
        public void Refresh(long? pushRegistrationId = null)
        {
            var lastSyncDate = NotificationsLastSyncDate;

            if (null == lastSyncDate ||
                (DateTime.UtcNow - lastSyncDate.Value).TotalSeconds > RefreshThresholdSeconds)
            {
                Sync(pushRegistrationId);
            }
        }
    }
}
