/*
 * View model for changing the owner of several records at once. Create fills the inherited title,
 * object type and id list, and Save sends them with the chosen user to the API.
 */
using System.Collections.Generic;

namespace NorvoNo
{
    /// <summary>
    /// Bulk change of the record owner.
    /// </summary>
    public class BulkChangeRecordOwnerViewModel : BulkChangeUserViewModel
    {
        public override string SelectionInputTitle => ResourceName.Owner.ToLocalized();

        public static BulkChangeRecordOwnerViewModel Create(string title, FullObjectType fullObjectType, List<long> ids)
        {
            return new BulkChangeRecordOwnerViewModel { Title = title, FullObjectType = fullObjectType, Ids = ids };
        }

        public override bool Save()
        {
            // Passes the API key from user settings along with the type, ids and NewUserId, and
            // returns the API call's result unchanged.
            return Glider.API.BulkChangeRecordOwner(AlrivanServices.UserSettings.ApiKey, FullObjectType, Ids, NewUserId);
        }
    }
}
