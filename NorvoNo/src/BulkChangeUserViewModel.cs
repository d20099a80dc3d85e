using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;

namespace NorvoNo
{
    /// <summary>
    /// Picks one active user and hands every record in Ids to that user; the subclasses decide
    /// which user field is changed.
    /// </summary>
    public abstract class BulkChangeUserViewModel
    {
        public IEnumerable<long> Ids { get; set; }
        public FullObjectType FullObjectType { get; set; }
        public string Title { get; set; }
        public abstract string SelectionInputTitle { get; }

        /// <summary>
        /// Starts at the signed-in user.
        /// </summary>
        public long NewUserId { get; set; } = AlrivanServices.UserSettings.UserID;
        public List<KeyValuePair<long, UserLite>> UsersOptions { get; private set; }

        /// <summary>
        /// Loads the active users; false when the list cannot be loaded. Blocks, so it must not
        /// run on the UI thread.
        /// </summary>
        public bool LoadModel()
        {
            var users = AlrivanServices.DataRing.GetAll<UserLite>(false).GetAwaiter().GetResult();
            if (!users.Success)
            {
                return false;
            }

            UsersOptions = users.Data.ToActiveUsers(NewUserId, FullObjectType.ObjectName)
                .Select(x => new KeyValuePair<long, UserLite>(x.USER_ID, x)).ToList();
            return true;
        }

        public abstract bool Save();
    }
}
