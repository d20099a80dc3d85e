/*
 * Requests notification permissions asynchronously and returns a Xamarin.Essentials permission
 * status.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NorvoNo
{
    public interface INotificationsPermissionsHandler
    {
        Task<PermissionStatus> RequestPermissions();
    }
}
