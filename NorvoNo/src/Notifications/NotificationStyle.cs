/*
 * Lists notification styles; Info, NewTask and TaskReminder are aliases sharing the values of
 * Default, TaskAssignment and SingleTaskReminder.
 */
namespace NorvoNo.Notifications
{
    public enum NotificationStyle
    {
        /// <summary>
        /// Default is 0.
        /// </summary>
        Default,
        SingleTaskReminder,
        Summary,
        Undo,
        TaskAssignment,
        TaskReminderWithoutSnooze,
        Info = Default,
        NewTask = TaskAssignment,
        TaskReminder = SingleTaskReminder
    }
}
