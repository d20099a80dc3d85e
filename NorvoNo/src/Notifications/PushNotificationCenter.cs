/*
 * Keeps locally stored notifications in step with the platform presenter, the app icon badge and
 * analytics. Sync refreshes storage on a background task, runs the periodic cleanup, then calls
 * Schedule. Schedule rebuilds the candidate list, hands each model to every scheduler whose
 * CanSchedule accepts its type, sends leftovers to the message scheduler and lets the summary
 * presenter show the result. Read-marking paths update storage, reschedule, raise StorageUpdated
 * and upload the ids. scheduleLock guards storage changes and scheduling, and the new-notification
 * count is cached in a field and persisted in settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Notifications.Schedulers;
using NorvoNo.Reference;
using Newtonsoft.Json;
using static NorvoNo.AlrivanServices;

namespace NorvoNo.Notifications
{
    public static class PushNotificationCenter
    {
        /// <summary>
        /// Raised by Schedule and MarkReadMatching after scheduleLock has been released, so
        /// handlers run without holding the lock.
        /// </summary>
        public static event Action StorageUpdated;

        /// <summary>
        /// Set once in the static constructor. It is true only on iOS and seeds the summary
        /// presenter's grouping.
        /// </summary>
        private static readonly bool ShouldGroupNotificationsDefault;
        /// <summary>
        /// Array order is the order in which schedulers run. A model accepted by several schedulers
        /// is passed to each of them.
        /// </summary>
        private static INotificationScheduler[] schedulers;
        private static SummaryNotificationPresenter summaryPresenter;
        /// <summary>
        /// Also listed in schedulers, and kept here so models no scheduler accepts can still be
        /// routed to it.
        /// </summary>
        private static MessageNotificationScheduler messageNotificationScheduler;
        /// <summary>
        /// Serves both as the PeriodicAction interval in Sync and as the age limit passed to
        /// NotificationStorage.CleanupExpired.
        /// </summary>
        private const int CleanupPeriodDays = 30;
        private static bool isInitialized;
        /// <summary>
        /// C# lock is reentrant on the same thread, so MarkRead and MarkReadMatching can call
        /// Schedule while already holding it.
        /// </summary>
        private static object scheduleLock;
        private const string NewNotificationCountSettingsKey = "PushNotificationCenter.NewCount";
        /// <summary>
        /// Null until the first read of NewNotificationCount, which loads it from settings and
        /// caches it here.
        /// </summary>
        private static int? newNotificationCount;
        /// <summary>
        /// When false, UploadMarkedAsRead returns at once, so read state changes stay local.
        /// </summary>
        public static bool UseAPI;
        private const string DisabledNotificationsAlertSentKey = "DisabledNotificationsAlertSentKey";

        /// <summary>
        /// Not persisted; it only forwards to the current summary presenter instance.
        /// </summary>
        public static bool ShouldGroupNotifications
        {
            get { return summaryPresenter.UseGrouping; }
            set { summaryPresenter.UseGrouping = value; }
        }

        static PushNotificationCenter()
        {
            ShouldGroupNotificationsDefault = PlatformResolver.Platform == AppPlatform.iOS;
            summaryPresenter = new SummaryNotificationPresenter { UseGrouping = ShouldGroupNotificationsDefault };
            scheduleLock = new object();
            UseAPI = true;
            messageNotificationScheduler = new MessageNotificationScheduler();
            // The message scheduler instance appears both in this array and in the fallback path
            // of ScheduleNotifications.
            schedulers =
                new INotificationScheduler[]
                {
                    new TaskReminderNotificationScheduler(), messageNotificationScheduler,
                    new EntityAssignedNotificationScheduler(), new LinkedNotificationScheduler(),
                    new RelatedEntityAddedNotificationScheduler(), new UpdateNotificationScheduler(),
                    new NotificationsBatchNotificationScheduler(), new ItemAddedToQueueNotificationScheduler(),
                    new ItemUpdatedInQueueNotificationScheduler(), new RecordCommentMentionNotificationScheduler(),
                };
        }

        /// <summary>
        /// Calls the static Reset on the presenter type. Storage, the badge count and the grouping
        /// setting are left untouched.
        /// </summary>
        public static void Reset()
        {
            SummaryNotificationPresenter.Reset();
        }

        /// <summary>
        /// Only sets isInitialized under the lock; repeated calls have no further effect.
        /// </summary>
        public static void Initialize()
        {
            lock(scheduleLock)
            {
                if(!isInitialized)
                {
                    isInitialized = true;
                }
            }
        }

        /// <summary>
        /// Every failure, including one from the background storage sync, is reported as a warning
        /// and not rethrown, so callers always see the task complete.
        /// </summary>
        public static async System.Threading.Tasks.Task Sync()
        {
            try
            {
                await TplTask.Run(() =>
                {
                    NotificationStorage.Sync(RegistrationService.RegistrationId);
                });
                // The cleanup is handed to PeriodicAction under a fixed key with a 30-day period,
                // so it is not run on every sync.
                PeriodicAction.Invoke("PushNotificationCenter.CleanupExpired", CleanupExpired, TimeSpan.FromDays(CleanupPeriodDays));
                Schedule();
            }
            catch(Exception exception)
            {
                CrashReporter.ReportWarning(exception);
            }
        }

        /// <summary>
        /// The subject type is matched case-insensitively against the enum name, so ObjectType.Task
        /// matches stored "TASK" or "task". Returns true only if at least one unread match was
        /// found and marked.
        /// </summary>
        public static bool MarkReadForSubject(ObjectType subjectType, long subjectId)
        {
            var matching = NotificationStorage.Notifications.GetAll()
                        .Where(x =>
                        {
                            return x.IS_READ != true
                                   && string.Equals(x.SUBJECT_TYPE, subjectType.ToString(),
                                                   StringComparison.OrdinalIgnoreCase)
                                   && x.SUBJECT_ID == subjectId;
                        }).ToList();
            return MarkReadMatching(matching);
        }

        public static void OnNotificationTapped(NotificationType type)
        {
            var userAction = new Dictionary<UserActionPropertyKey, string>
            {
                [UserActionPropertyKey.Action] = "tapped"
            };

            AddNotificationTypeProperty(userAction, type);

            UserAnalytics.PostAction(UserAction.PushNotifications, userAction);
        }

        public static void TrackNotification(PushNotification pushNotification)
        {
            // Presenter ids below FirstPushNotificationId are skipped and post no analytics event.
            if(pushNotification.PresenterId < NotificationId.FirstPushNotificationId)
                return;

            var userAction = new Dictionary<UserActionPropertyKey, string>();

            // If the stored notification is missing, the event is still posted, just without
            // record or type properties.
            var notification = NotificationStorage.Notifications.Get(pushNotification.NotificationId);
            if(notification is not null)
            {
                // Builds a key such as "task.42" from SUBJECT_TYPE "Task" and SUBJECT_ID 42. It is
                // added only when both parts are present.
                if(notification.SUBJECT_ID.HasValue && !string.IsNullOrEmpty(notification.SUBJECT_TYPE))
                    userAction[UserActionPropertyKey.RecordKey] = string.Format("{0}.{1}", notification.SUBJECT_TYPE.ToLowerInvariant(), notification.SUBJECT_ID);

                AddNotificationTypeProperty(userAction, notification.NotificationType);
            }

            UserAnalytics.PostAction(UserAction.PushNotificationsReceived, userAction);
        }

        /// <summary>
        /// Types not listed leave propertyValue empty, so no NotificationType property is added.
        /// Every update and queue-update type, plus record comment mentions, report as
        /// "record_updated".
        /// </summary>
        private static void AddNotificationTypeProperty(Dictionary<UserActionPropertyKey, string> properties, NotificationType type)
        {
            var propertyValue = string.Empty;
            switch(type)
            {
                case NotificationType.TaskReminder:
                    propertyValue = "task_reminder";
                    break;
                case NotificationType.TaskAssigned:
                    propertyValue = "task_assignment";
                    break;
                case NotificationType.LeadAssigned:
                    propertyValue = "lead_assignment";
                    break;
                case NotificationType.ProjectAssigned:
                    propertyValue = "project_assignment";
                    break;
                case NotificationType.OpportunityAssigned:
                    propertyValue = "opportunity_assignment";
                    break;
                case NotificationType.RecordUpdatedOnQueue:
                case NotificationType.RecordUpdated:
                case NotificationType.ContactUpdated:
                case NotificationType.ContactUpdatedOnQueue:
                case NotificationType.OpportunityUpdated:
                case NotificationType.OpportunityUpdatedOnQueue:
                case NotificationType.ProjectUpdated:
                case NotificationType.ProjectUpdatedOnQueue:
                case NotificationType.LeadUpdated:
                case NotificationType.LeadUpdatedOnQueue:
                case NotificationType.OrganisationUpdatedOnQueue:
                case NotificationType.OrganisationUpdated:
                case NotificationType.TaskUpdated:
                case NotificationType.MentionedInRecordComment:
                    propertyValue = "record_updated";
                    break;
                case NotificationType.LinkAdded:
                    propertyValue = "link_added";
                    break;
            }

            if(!string.IsNullOrEmpty(propertyValue))
                properties[UserActionPropertyKey.NotificationType] = propertyValue;
        }

        /// <summary>
        /// The new count drops only when the call comes from a notification and the item was still
        /// unread. Rescheduling passes true to suppress vibration and sound.
        /// </summary>
        public static void MarkRead(long notificationId, bool isFromNotification = false)
        {
            lock(scheduleLock)
            {
                var notification = NotificationStorage.Notifications.Get(notificationId);
                if(notification is not null)
                {
                    if(isFromNotification && !notification.IS_READ) { NewNotificationCount--; }

                    notification.IS_READ = true;
                    NotificationStorage.Notifications.Save(notification);
                    Schedule(true);
                }
            }

            // Runs outside the lock and even when the id is not found locally, so the server is
            // told in either case.
            UploadMarkedAsRead(new[] { notificationId });
        }

        /// <summary>
        /// Clearing the count first also resets the app badge. With locallyOnly, storage is still
        /// updated and CancelAll still runs, but rescheduling and the upload are skipped.
        /// </summary>
        public static void MarkReadAll(bool locallyOnly = false)
        {
            ClearNewNotifications();
            summaryPresenter.OnMarkedAllRead();
            MarkReadMatching(NotificationStorage.Notifications.GetAll().Where(x => !x.IS_READ).ToList(), locallyOnly);
        }

        public static bool HasNewNotifications
        {
            get { return NewNotificationCount > 0; }
        }

        public static void ClearNewNotifications()
        {
            NewNotificationCount = 0;
        }

        /// <summary>
        /// Every set writes the clamped value to settings, and a result of zero also resets the app
        /// icon badge.
        /// </summary>
        private static int NewNotificationCount
        {
            get
            {
                if(newNotificationCount == null)
                {
                    newNotificationCount = Settings.GetAsInteger(NewNotificationCountSettingsKey) ?? 0;
                }

                return newNotificationCount.Value;
            }
            set
            {
                // Negative values clamp to zero. Decrementing from 0 stores 0, not -1, and resets
                // the badge again.
                newNotificationCount = value >= 0 ? value : 0;
                Settings.PutAndSave(NewNotificationCountSettingsKey, newNotificationCount.Value);

                if(newNotificationCount == 0)
                {
                    RegistrationService.ResetAppIconBadgeNumber();
                }
            }
        }

        public static bool HasUnreadNotifications
        {
            get { return NotificationStorage.Notifications.GetAll().Count(x => !x.IS_READ) > 0; }
        }

        /// <summary>
        /// All presented notifications are cancelled before rescheduling. StorageUpdated is raised
        /// even for an empty list, but nothing is saved or uploaded then.
        /// </summary>
        private static bool MarkReadMatching(List<Notification> notifications, bool locallyOnly = false)
        {
            lock(scheduleLock)
            {
                if(notifications.Any())
                {
                    notifications.ForEach(item => item.IS_READ = true);
                    NotificationStorage.Notifications.Save(notifications, false);
                    Presenter.CancelAll();

                    if(!locallyOnly) { Schedule(true); }
                }
            }

            StorageUpdated?.Invoke();

            if(notifications.Any() && !locallyOnly) { UploadMarkedAsRead(notifications.Select(item => item.NOTIFICATION_ID)); }

            return notifications.Any();
        }

        /// <summary>
        /// Links the push payload to its notification, stores a scheduled record and optionally
        /// bumps the badge and presents it. Returns the stored record.
        /// </summary>
        internal static ScheduledNotification ScheduleNotification(Notification notification, PushNotification pushNotification, NotificationDisplayFlags flags, bool shouldPresent)
        {
            pushNotification.NotificationId = notification.NOTIFICATION_ID;

            var scheduled = new ScheduledNotification
            {
                NOTIFICATION_ID = notification.NOTIFICATION_ID,
                IS_PRESENTED = flags.HasFlag(NotificationDisplayFlags.Push) && pushNotification.NeedToPresentNow,
                Notification = pushNotification,
                DATE_CREATED_UTC = notification.DATE_CREATED_UTC,
                SHOULD_PRESENT = shouldPresent
            };

            NotificationStorage.Scheduled.Save(scheduled);
            // The presenter id is read back after Save, so it comes from the stored record.
            pushNotification.PresenterId = scheduled.PRESENTER_ID;

            // Badge increments both the persisted new count and the platform icon badge.
            if(flags.HasFlag(NotificationDisplayFlags.Badge))
            {
                NewNotificationCount++;
                RegistrationService.IncrementAppIconBadgeNumber();
            }

            // Present is called whenever Push is set, even if IS_PRESENTED was stored as false
            // because NeedToPresentNow was false.
            if(flags.HasFlag(NotificationDisplayFlags.Push)) { Presenter.Present(pushNotification); }

            return scheduled;
        }

        /// <summary>
        /// Returns null when no scheduled record exists. Otherwise it stamps the requested
        /// presenter id onto the stored payload before returning it.
        /// </summary>
        internal static PushNotification GetPresentedNotification(int presenterId)
        {
            var scheduledNotification = NotificationStorage.Scheduled.Get(presenterId);
            if (scheduledNotification?.Notification != null)
            {
                scheduledNotification.Notification.PresenterId = presenterId;
            }

            return (scheduledNotification == null) ? null : scheduledNotification.Notification;
        }

        public static void PresentScheduledNotification(PushNotification pushNotification)
        {
            lock(scheduleLock)
            {
                var notification = NotificationStorage.Scheduled.Get(pushNotification.PresenterId);
                // A full reschedule happens only if a scheduled record exists for this presenter
                // id; otherwise nothing is done.
                if(notification is not null) { Schedule(); }
            }
        }

        internal static void CancelNotification(int presenterId)
        {
            var notification = NotificationStorage.Scheduled.Get(presenterId);
            // The stored record is deleted before the platform notification is cancelled.
            NotificationStorage.Scheduled.Delete(notification);

            if(notification.Notification is not null)
            {
                Presenter.Cancel(notification.Notification);
            }
        }

        /// <summary>
        /// Acts only when the requested visibility differs from the stored flag.
        /// </summary>
        internal static void SetNotificationVisible(ScheduledNotification scheduled, bool isVisible)
        {
            if(scheduled.IS_PRESENTED != isVisible)
            {
                // With isVisible true and NeedToPresentNow false, IS_PRESENTED is saved as false,
                // yet Present is still called below.
                scheduled.IS_PRESENTED = isVisible ? scheduled.Notification?.NeedToPresentNow == true : false;
                NotificationStorage.Scheduled.Save(scheduled);

                if(scheduled.Notification != null)
                {
                    if(isVisible)
                    {
                        Presenter.Present(scheduled.Notification);
                    }
                    else
                    {
                        Presenter.Cancel(scheduled.Notification);
                    }
                }
            }
        }

        internal static void Schedule(bool suppressVibrationAndSound = false)
        {
            lock(scheduleLock) { ScheduleNotifications(suppressVibrationAndSound); }

            StorageUpdated?.Invoke();
        }

        public static List<NotificationModel> GetUnreadNotifications(NotificationType type)
        {
            return GetNotificationsToSchedule().Where(item => item.Notification.NotificationType == type && !item.IsRead).ToList();
        }

        /// <summary>
        /// Each scheduler gets a lazily filtered view that is re-evaluated by Any, Schedule and
        /// AddRange.
        /// </summary>
        private static void ScheduleNotifications(bool suppressVibrationAndSound)
        {
            var notifications = GetNotificationsToSchedule();
            if(notifications.Any())
            {
                summaryPresenter.PrepareToPresent(notifications);

                var scheduled = new List<NotificationModel>();
                foreach(var scheduler in schedulers)
                {
                    var items = notifications.Where(item => scheduler.CanSchedule(item.Notification.NotificationType));
                    if(items.Any())
                    {
                        scheduler.Schedule(items, summaryPresenter);
                        scheduled.AddRange(items);
                    }
                }

                // Except compares the same model instances held in notifications, so anything no
                // scheduler accepted falls back to the message scheduler.
                var unscheduled = notifications.Except(scheduled);
                if(unscheduled.Any()) { messageNotificationScheduler.Schedule(unscheduled, summaryPresenter); }

                summaryPresenter.Present(suppressVibrationAndSound);
            }
            else
            {
                // With no candidates left, every platform notification is cleared.
                Presenter.CancelAll();
            }
        }

        /// <summary>
        /// Builds one model per candidate notification and attaches its scheduled record and
        /// payload when one exists.
        /// </summary>
        private static List<NotificationModel> GetNotificationsToSchedule()
        {
            var scheduled = NotificationStorage.Scheduled.GetAll();
            List<long> scheduledIds = scheduled.Select(x => x.NOTIFICATION_ID).ToList();
            // Keeps unread notifications plus any notification with no scheduled record yet, so
            // read and already scheduled ones drop out.
            var items = NotificationStorage.Notifications.GetAll().Where(x => (x.IS_READ != true) || !scheduledIds.Contains(x.NOTIFICATION_ID));

            var registrationDate = ServiceContainer.Resolve<PushRegistrationService>(true).RegistrationDateUTC;
            if(registrationDate.HasValue)
            {
                // Allows a two-hour margin before registration. Registering at 10:00 UTC keeps
                // notifications created from 08:00 UTC onward.
                registrationDate = registrationDate.Value.AddHours(-2);
                items = items.Where(x => x.DATE_CREATED_UTC >= registrationDate);
            }

            var notifications = items.Select(n => new NotificationModel { Notification = n }).ToList();
            if(notifications.Any())
            {
                var lookup = scheduled.ToLookup(item => item.NOTIFICATION_ID);
                foreach(var item in notifications)
                {
                    if(lookup.Contains(item.Notification.NOTIFICATION_ID))
                    {
                        var scheduledNotifications = lookup[item.Notification.NOTIFICATION_ID];
                        // When several scheduled records share an id, only the first one in lookup
                        // order is used.
                        var scheduledItem = scheduledNotifications.FirstOrDefault();

                        item.Scheduled = scheduledItem;
                        item.PushNotification = scheduledItem.Notification;
                    }
                }
            }

            return notifications;
        }

        public static void CleanupExpired()
        {
            // The same 30-day limit used as the Sync period is passed here as the age limit.
            lock(scheduleLock) { NotificationStorage.CleanupExpired(CleanupPeriodDays); }
        }

        public static void Clear()
        {
            lock(scheduleLock) { NotificationStorage.Clear(true); }
        }

        private static void UploadMarkedAsRead(IEnumerable<long> notificationIds)
        {
            if(!UseAPI)
                return;

            try
            {
                // A failed upload is reported and not queued for retry.
                API.UpdateRecord(ServiceContainer.Resolve<IUserSettings>(true).ApiKey, new MarkNotificationsRead { NOTIFICATION_ID_LIST = notificationIds });
            }
            catch(Exception exception)
            {
                CrashReporter.ReportWarning(exception, "Failed to mark notifications as read");
            }
        }

        /// <summary>
        /// These four members resolve from ServiceContainer on every access rather than caching the
        /// instance.
        /// </summary>
        private static IPushNotificationPresenter Presenter => ServiceContainer.Resolve<IPushNotificationPresenter>(true);
        private static ISettingsRepository Settings => ServiceContainer.Resolve<ISettingsRepository>(true);
        private static INotificationStorage NotificationStorage => ServiceContainer.Resolve<INotificationStorage>(true);
        private static PushRegistrationService RegistrationService => ServiceContainer.Resolve<PushRegistrationService>(true);

        public static bool DisabledNotificationsAlertSent
        {
            // Qualified with AlrivanServices so it uses that Settings member rather than this
            // class's private Settings property.
            get { return AlrivanServices.Settings.GetAsBoolean(DisabledNotificationsAlertSentKey, false); }
            set { AlrivanServices.Settings.PutAndSave(DisabledNotificationsAlertSentKey, value); }
        }

        /// <summary>
        /// None is an alias of Hidden (0) and Scheduled an alias of Push. Push | Badge gives 3,
        /// which both presents and bumps the badge.
        /// </summary>
        [Flags]
        internal enum NotificationDisplayFlags
        {
            Hidden = 0,
            Push = 1,
            Badge = 2,
            None = Hidden,
            Scheduled = Push,
        }
    }
}
