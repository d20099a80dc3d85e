/*
 * Declares a receiver type on CoreReceiver whose parameter type is plain object.
 */
namespace NorvoNo.Notifications
{
    public class PermissionsChangedReceiver : CoreReceiver<PermissionsChangedReceiver, object>
    {

    }
}
