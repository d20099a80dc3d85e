#region Namespaces

using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    /// <summary>
    /// When importing a bunch of records there can be one time error messages that should be provided to the API client.
    /// While importing each model should be permitted to contribute to this <c>BulkObject</c> message list as the items go.
    /// </summary>
    [ProtoContract]
    [EndPoint("OpportunitiesWithBulkObject")]
    [Tracking.CrudUserAction(CrudType.Create, UserAction.Opportunity_Create)]
    [Tracking.CrudUserAction(CrudType.Update, UserAction.Opportunity_Update)]
    public class OpportunityWithBulkObject : IBusinessEntity, IEntityWithBulkObject<Opportunity>, IBulkObjectParent
    {
        /// <summary>
        /// Delegates to <c>OPPORTUNITY.ID</c>.
        /// </summary>
        [JsonIgnore]
        public long ID
        {
            // Throws NullReferenceException when OPPORTUNITY is null, so set OPPORTUNITY before
            // reading or writing ID.
            get { return OPPORTUNITY.ID; }
            // Writes through to the wrapped opportunity; the wrapper keeps no id of its own.
            set { OPPORTUNITY.ID = value; }
        }

        /// <summary>
        /// Field 1 on the wire; keep the number stable for existing clients.
        /// </summary>
        [ProtoMember(1)]
        public Opportunity OPPORTUNITY { get; set; }

        /// <summary>
        /// A related Bulk Object that serves as successful or error notifications about the update of the associated Opportunity model.
        /// </summary>
        [ProtoMember(2)]
        public BulkObject BULK_OBJECT { get; set; }

        /// <summary>
        /// Same object as OPPORTUNITY under the IEntityWithBulkObject name, hidden from JSON so it
        /// is not sent twice.
        /// </summary>
        [JsonIgnore]
        public Opportunity Entity
        {
            // Returns the same instance, so changes through Entity show up in OPPORTUNITY.
            get { return OPPORTUNITY; }
            set { OPPORTUNITY = value; }
        }
    }
}
