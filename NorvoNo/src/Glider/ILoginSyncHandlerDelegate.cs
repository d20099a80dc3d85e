/*
 * Receives show and hide requests for a slow-network notification, each naming the handler.
 */
namespace NorvoNo.Glider
{
    public interface ILoginSyncHandlerDelegate
    {
        void ShowSlowNetworkNotification(LoginSyncHandler handler);

        void HideSlowNetworkNotification(LoginSyncHandler handler);
    }
}
