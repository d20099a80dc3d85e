#region Namespaces

using System;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    /// <summary>
    /// Permissions of a user, together with a flag noting whether record permissions are enabled.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class Permissions
    {
        #region Managed Properties

        /// <summary>
        /// Contains all the permission values for this user.
        /// </summary>
        [ProtoMember(1)]
        public UserPermissions USER_PERMISSIONS { get; set; }
        
        /// <summary>
        /// Flag to note if the individual RecordPermissions for this account have been enabled.
        /// </summary>
        [ProtoMember(2)]
        public bool RECORD_PERMISSIONS_ENABLED { get; set; }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Client-side function that creates a permissions using the stored UserSetting value.
        /// </summary>
        /// <returns></returns>
        public static Permissions GetDefaultPermissions()
        {
            // Depends on the current user settings being loaded.
            return GetDefaultPermissions(AlrivanServices.UserSettings.UserID);
        }

        /// <summary>
        /// Client-side function that returns a full Permissions class with a default UserPermissions object.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Permissions GetDefaultPermissions(int userId)
        {
            // Record permissions are on by default, so defaults never turn record-level security
            // off.
            return new Permissions
            {
                USER_PERMISSIONS = UserPermissions.GetDefaultUserPermissions(userId),
                RECORD_PERMISSIONS_ENABLED = true
            };
        }

        #endregion
    }
}
