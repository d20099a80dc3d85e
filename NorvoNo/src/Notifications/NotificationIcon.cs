/*
 * Icon choices for notifications, with Default as zero and twelve members in total.
 */
namespace NorvoNo.Notifications
{
    public enum NotificationIcon
    {
        Default,
        Task,
        Contact,
        Organisation,
        Project,
        Opportunity,
        Lead,
        Email,
        Note,
        Event,
        File,
        Notification,
    }
}
