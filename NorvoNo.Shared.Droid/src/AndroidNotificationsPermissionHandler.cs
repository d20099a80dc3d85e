/*
 * Requests Android's notification-posting permission at runtime through Xamarin.Essentials, using
 * a custom permission type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Hardware.Lights;
using Xamarin.Essentials;
using AndroidContent = Android.Content;

namespace NorvoNo.Shared.Droid
{
    public class AndroidNotificationsPermissionHandler : INotificationsPermissionsHandler
    {
        public AndroidNotificationsPermissionHandler()
        {
            
        }

        /// <summary>
        /// Returns the status that Essentials reports after prompting, such as granted or denied.
        /// </summary>
        public async Task<PermissionStatus> RequestPermissions()
        {
            return await Permissions.RequestAsync<PostNotifications>();
        }

        /// <summary>
        /// Essentials permission whose required list holds only POST_NOTIFICATIONS; the true flag
        /// marks it as a runtime permission that needs a user prompt.
        /// </summary>
        public class PostNotifications : Permissions.BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions
            {
                get
                {
                    var list = new List<(string androidPermission, bool isRuntime)>();
                    list.Add(("android.permission.POST_NOTIFICATIONS", true));

                    return list.ToArray();
                }
            }
        }

    }
}
