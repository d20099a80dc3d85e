/*
 * Snoozes a task reminder from a notification by moving the task's reminder date 24 hours later,
 * and undoes the snooze by moving it 24 hours back. Both steps go through one helper that finds
 * the task, shifts its stored reminder date and writes the result back online.
 */
using System;
using System.Linq;
using static NorvoNo.AlrivanServices;
using NorvoNo.SAL.RecordEditors;

namespace NorvoNo.Notifications
{
    public class SnoozeTaskReminderPerformer : NotificationActionPerformerBase
    {
        const int SnoozeTimeoutHours = 24;

        public SnoozeTaskReminderPerformer(int presenterId) 
            : base(presenterId)
        {
        }

        public override string UndoText => ResourceName.NotificationSnoozeUndo.ToLocalized();

        private INotificationStorage NotificationStorage =>
            ServiceContainer.Resolve<INotificationStorage>(true);

        protected override void Perform(BL.Notification notification)
        {
            AdjustTaskReminder(SnoozeTimeoutHours, notification.SUBJECT_ID);
        }

        /// <summary>
        /// Undo re-reads the current reminder date and subtracts 24 hours; it does not restore a
        /// saved value.
        /// </summary>
        protected override void PerformUndo(BL.Notification notification)
        {
            AdjustTaskReminder(-SnoozeTimeoutHours, notification.SUBJECT_ID);
        }

        void AdjustTaskReminder(int hoursOffset, long? taskId)
        {
            // A notification without a subject id leaves nothing to adjust.
            if (!taskId.HasValue)
                return;

            // Looks the task up among stored entities by id and by an object name of Task,
            // compared without regard to case. If nothing matches, or there is no
            // REMINDER_DATE_UTC field, the call ends.
            BL.ListHeader task = NotificationStorage.Entities.GetAll()
                                                    .FirstOrDefault(x => x.ID == taskId && string.Equals(x.OBJECT_NAME, "Task", System.StringComparison.OrdinalIgnoreCase));
            DateTime? taskReminderDate = task?.ENTITY_FIELDS?.GetFieldDateValue("REMINDER_DATE_UTC");
            if (task == null || taskReminderDate == null)
                return;

            // For example, 09:00 with an offset of +24 becomes 09:00 the next day.
            taskReminderDate = taskReminderDate.Value.AddHours(hoursOffset);

            // The new date is written through the online editor only when a user is logged in;
            // otherwise it is dropped.
            if (UserSettings.LoggedIn)
                TaskRecordEditor.SetTaskReminderDateOnline(taskId.Value, taskReminderDate.Value);
        }
    }
}
