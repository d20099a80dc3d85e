namespace NorvoNo.Notifications
{
    public enum NotificationAction
    {
        /// <summary>
        /// Undefined is 0, the default value.
        /// </summary>
        Undefined,
        /// <summary>
        /// Snooze the task reminder via local notification center. This is only valid for task reminder local notifications.
        /// </summary>
        SnoozeTaskReminder,
        /// <summary>
        /// Marks the task the notification is referring to as complete. Only valid for server push notifications.
        /// </summary>
        MarkTaskDone,
        /// <summary>
        /// Undo and MarkRead carry no limits in their declarations, unlike the two above.
        /// </summary>
        Undo,
        MarkRead
    }
}
