/*
 * Keys naming the properties recorded with a user action.
 */
namespace NorvoNo
{
    public enum UserActionPropertyKey
    {
        Details,
        Entity,
        NotificationType,
        RecordCount,
        SharedVia,
        Action,
        RecordKey,
        /// <summary>
        /// Count and ReferFriendShareMethod reuse RecordCount (3) and SharedVia (4).
        /// </summary>
        Count = RecordCount,
        ReferFriendShareMethod = SharedVia,
    }
}
