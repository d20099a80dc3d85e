using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Reference;

namespace NorvoNo.SAL.RecordEditors
{
    /// <summary>
    /// Quick field edits for opportunities.
    /// </summary>
    public class OpportunityRecordEditor : BaseRecordEditor
    {
        protected override FullObjectType FullObjectType => new FullObjectType(ObjectType.Opportunity);

        /// <summary>
        /// Deletes the primary organization association of an opportunity. This endpoint simplifies deleting the organization without sending the entire opportunity object.
        /// </summary>
        /// <param name="opportunityId">The record ID of the opportunity</param>
        /// <returns>Success or Failure</returns>
        public bool DeletePrimaryOrganization(long opportunityId)
        {
            // Ids of 0 or less return false without a request.
            if (opportunityId > 0)
            {
                var fields = new List<EditField>();
                fields.Add(new EditField()
                {
                    FIELD_ID = "RECORD_ID",
                    DECIMAL_VALUE = opportunityId,
                });
                // The null value clears the link. The field name uses the ORGANISATION spelling
                // the server expects.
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
