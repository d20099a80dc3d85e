/*
 * Schedules task reminder notifications for each task's stored reminder time. Schedule keeps only
 * items with a subject ID, looks those IDs up among stored Task entities and copies each task's
 * reminder date onto its item. It then walks the dated items in fire-date order, registering
 * unscheduled ones with a built notification and presenting scheduled ones that are not yet
 * presented. BuildNotification and GetTaskDatesText turn a task snapshot into a title, dated text
 * and details, and the TASK_REMINDER setting decides whether the reminder is pushed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.Reference;

namespace NorvoNo.Notifications.Schedulers
{
    internal class TaskReminderNotificationScheduler : BaseNotificationScheduler
    {
        public TaskReminderNotificationScheduler()
        {
            SupportedType = NotificationType.Reminder;
        }

        public override void Schedule(IEnumerable<NotificationModel> allUnread,
            IScheduledNotificationRegistry registry)
        {
            // The filter is lazy, so GetTasks and the first loop each enumerate the source again
            // until the ToList below fixes the sequence.
            allUnread = allUnread.Where(item => item.Notification.SUBJECT_ID.HasValue);

            // Add task info
            Dictionary<long, TaskReminderHeader> tasks = GetTasks(allUnread);
            foreach (NotificationModel item in allUnread)
            {
                if (tasks.TryGetValue(item.Notification.SUBJECT_ID.Value, out TaskReminderHeader task))
                {
                    // A task without a reminder date sets FireDateUtc to null here, and the filter
                    // below then removes that item.
                    item.FireDateUtc = task.REMINDER_DATE_UTC;
                }
            }

            allUnread = allUnread.Where(item => item.FireDateUtc != null);
            // Ordering by fire date registers the earliest reminder first, and ToList materializes
            // the sequence so the second loop sees the fire dates already set.
            allUnread = allUnread.OrderBy(item => item.FireDateUtc.Value).ToList();

            foreach (NotificationModel item in allUnread)
            {
                if (!item.IsScheduled)
                {
                    // An item with an earlier fire date but no stored task cannot be built, so it
                    // is skipped and the remaining reminders are still scheduled.
                    if (!tasks.TryGetValue(item.Notification.SUBJECT_ID.Value, out TaskReminderHeader task))
                    {
                        continue;
                    }
                    registry.Register(item, BuildNotification(item.Notification, task), IsPushEnabled);
                }
                else
                {
                    // A scheduled item only needs presenting once, so items already presented are
                    // left alone.
                    if (!item.IsPresented)
                    {
                        registry.Present(item);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the TASK_REMINDER setting through the base helper and is passed to Register for
        /// each new reminder.
        /// </summary>
        private bool IsPushEnabled => IsPushNotificationEnabled(
            flags => flags.TASK_REMINDER);

        private Dictionary<long, TaskReminderHeader> GetTasks(IEnumerable<NotificationModel> notifications)
        {
            // Value cannot throw here, because Schedule passes only items that have a subject ID.
            var taskIds = notifications.Select(item => item.Notification.SUBJECT_ID.Value).ToArray();
            // Only stored entities whose OBJECT_NAME is "Task" (ignoring case) and whose ID is
            // among the requested IDs are kept; ToDictionary throws if two of them share an ID.
            Dictionary<long, TaskReminderHeader> tasks = NotificationStorage.Entities.GetAll()
                .Where(x => string.Equals(x.OBJECT_NAME, "Task", StringComparison.OrdinalIgnoreCase) && taskIds.Contains(x.ID))
                .Select(x =>
                {
                    TaskReminderHeader header = new TaskReminderHeader()
                    {
                        TASK_ID = x.ID
                    };
                    header.TITLE = x.TITLE?.STRING_VALUE;
                    header.DETAILS = x.ENTITY_FIELDS?.GetFieldStringValue("DETAILS");
                    header.REMINDER_DATE_UTC = x.ENTITY_FIELDS?.GetFieldDateValue("REMINDER_DATE_UTC");
                    header.START_DATE = x.ENTITY_FIELDS?.GetFieldDateValue("START_DATE");
                    header.DUE_DATE = x.ENTITY_FIELDS?.GetFieldDateValue("DUE_DATE");

                    return header;
                }).ToDictionary(item => item.TASK_ID);
            return tasks;
        }

        private PushNotification BuildNotification(Notification notification, TaskReminderHeader task)
        {
            StyledText texts = GetTaskDatesText(task);
            StyledText details = null;
            // Task DETAILS, with HTML stripped and trimmed, become the details line when present.
            if (!string.IsNullOrEmpty(task.DETAILS))
            {
                details = task.DETAILS.StripHTML().Trim().ToStyled(TextStyle.NotificationDetails);
            }

            // The task title becomes the push title, the UTC reminder date is converted to local
            // time for the fire date, and the deep link opens this particular notification.
            PushNotification pushNotification = new PushNotification
            {
                Title = GetPlatformSpecificTitle(task.TITLE),
                StyledText = texts,
                StyledDetailsText = details,
                FireDate = task.REMINDER_DATE_UTC.Value.ToLocalTime(),
                DeepLink = DeepLinkResolver.NotificationDeepLink(notification.NOTIFICATION_ID),
                Style = NotificationStyle.SingleTaskReminder,
                Icon = new FullObjectType(ObjectType.Task)
            };
            ApplyCommonSettings(pushNotification);

            return pushNotification;
        }

        private StyledText GetTaskDatesText(TaskReminderHeader task)
        {
            // Each date is formatted only if it is present, and which dates are present decides
            // which of four formats is used below.
            StyledText startDateString = task.START_DATE != null
                ? task.START_DATE.Value.ToFormatDate().ToStyled(TextStyle.NotificationDefault)
                : null;
            StyledText dueDateString = task.DUE_DATE != null
                ? task.DUE_DATE.Value.ToFormatDate().ToStyled(TextStyle.NotificationDefault)
                : null;

            StyledText texts = StyledText.Empty;

            RecordNotificationText recordNotificationText =
                GetRecordText(new FullObjectType(ObjectType.Task), task.TASK_ID, true, true);
            // Without record text for the task there is nothing to name, so empty styled text is
            // returned.
            if (recordNotificationText == null)
                return texts;

            // For example, a task with a due date but no start date uses the due-only format with
            // the type, the name and the due date.
            if (startDateString != null && dueDateString != null)
            {
                texts = ResourceName.IL_NOTIFICATION_TASK_TIME_START_DUE_FORMAT.FormatStyled(
                    recordNotificationText.Type,
                    recordNotificationText.Name,
                    startDateString, dueDateString);
            }
            else if (startDateString != null)
            {
                texts = ResourceName.IL_NOTIFICATION_TASK_TIME_START_FORMAT.FormatStyled(
                    recordNotificationText.Type,
                    recordNotificationText.Name,
                    startDateString);
            }
            else if (dueDateString != null)
            {
                texts = ResourceName.IL_NOTIFICATION_TASK_TIME_DUE_FORMAT.FormatStyled(
                    recordNotificationText.Type,
                    recordNotificationText.Name,
                    dueDateString);
            }
            else
            {
                texts = ResourceName.IL_NOTIFICATION_TASK_TIME_REMINDER_FORMAT.FormatStyled(
                    recordNotificationText.Type,
                    recordNotificationText.Name);
            }

            return texts;
        }

        /// <summary>
        /// Snapshot of the task fields a reminder needs, read from the stored entity's title and
        /// entity fields.
        /// </summary>
        private class TaskReminderHeader
        {
            public long TASK_ID { get; set; }
            public string TITLE { get; set; }
            public string DETAILS { get; set; }
            public DateTime? REMINDER_DATE_UTC { get; set; }
            public DateTime? START_DATE { get; set; }
            public DateTime? DUE_DATE { get; set; }
        }
    }
}
