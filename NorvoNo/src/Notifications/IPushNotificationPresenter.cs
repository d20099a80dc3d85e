/*
 * Presents or cancels push notifications, cancels them all, and alerts the user when notifications
 * are disabled.
 */
namespace NorvoNo.Notifications
{
    public interface IPushNotificationPresenter
    {
	    void Present(PushNotification notification);

	    void Cancel(PushNotification notification);

        void CancelAll();

        void AlertUserOfDisabledNotifications();
    }
}
