using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Reference;

namespace NorvoNo.SAL.RecordEditors
{
    /// <summary>
    /// Quick field edits for contacts.
    /// </summary>
    public class ContactRecordEditor : BaseRecordEditor
    {
        protected override FullObjectType FullObjectType => new FullObjectType(ObjectType.Contact);

        /// <summary>
        /// Sets the contact's title. This endpoint is for quickly updating the title without a full resubmit of the entire contact object.
        /// </summary>
        /// <param name="contactId">The record id of the contact to be updated</param>
        /// <param name="title">The new title</param>
        /// <returns>Success</returns>
        public bool SetTitle(long contactId, string title)
        {
            // Ids of 0 or less are rejected without a request.
            if (contactId > 0)
            {
                var fields = new List<EditField>();
                // RECORD_ID tells the server which record the other fields apply to, so it must be
                // in every edit list.
                fields.Add(new EditField()
                {
                    FIELD_ID = "RECORD_ID",
                    DECIMAL_VALUE = contactId,
                });
                fields.Add(new EditField()
                {
                    FIELD_ID = "TITLE",
                    STRING_VALUE = title
                });

                return SaveEdit(fields);
            }
            return false;
        }

        /// <summary>
        /// Deletes the primary organization association of a contact. This endpoint simplifies deleting the organization without sending the entire contact object.
        /// </summary>
        /// <param name="contactId">The record ID of the contact</param>
        /// <returns>Success or Failure</returns>
        public bool DeletePrimaryOrganization(long contactId)
        {
            if (contactId > 0)
            {
                var fields = new List<EditField>();
                fields.Add(new EditField()
                {
                    FIELD_ID = "RECORD_ID",
                    DECIMAL_VALUE = contactId,
                });
                // A null DECIMAL_VALUE clears the organisation link.
                fields.Add(new EditField()
                {
                    FIELD_ID = "ORGANISATION_ID",
                    DECIMAL_VALUE = null,
                });

                return SaveEdit(fields);
            }
            return false;
        }
    }
}
