/*
 * Holds one tag on one Opportunity. TAG_NAME is the only protobuf member, and JSON takes every
 * public member not marked JsonIgnore. The ITag accessors EntityId, EntityTextId and
 * FKEY_PARENT_ID read and write ID, TAG_NAME and OPPORTUNITY_ID, so generic tag code and this
 * class share the same storage.
 */
#region Namespaces

using System;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    /// <summary>
    /// Tags type used for Opportunity. <c>OpportunityTag</c> domain model named <c>OpportunityTag_*</c>
    /// </summary>
    [Serializable]
    [ProtoContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class OpportunityTag : BusinessEntityBase, ITag, IEntityId
    {
        #region BusinessEntityBase Specific Properties

        public const string NameObjectIdIndex = "OpportunityTag_NameIdIndex";

        [Filterable(ResourceName.OpportunityTag)]
        [ProtoMember(1)]
        [Searchable]
        public string TAG_NAME { get; set; }

        #endregion

        #region ITag Specific Properties

        /// <summary>
        /// Reads and writes the inherited ID, so a change made through either name shows in both.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId { get { return ID; } set { ID = value; } }

        [JsonIgnore]
        [DiffIgnore]
        public override string EntityTextId { get { return TAG_NAME; } set { TAG_NAME = value; } }

        /// <summary>
        /// This is neither a protobuf member nor written to JSON. A tag read through either
        /// serializer keeps its default of 0 here until the parent sets it.
        /// </summary>
        [JsonIgnore]
        [ForeignKey(typeof(Opportunity))]
        public long OPPORTUNITY_ID { get; set; }

        [JsonIgnore]
        [DiffIgnore]
        public long FKEY_PARENT_ID { get { return OPPORTUNITY_ID; } set { OPPORTUNITY_ID = value; } }

        #endregion

        #region Method Overrides

        /// <summary>
        /// Easy way to see the Tag Name.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns TAG_NAME unchanged, so the result is null when no name is set.
            return TAG_NAME;
        }

        #endregion
    }
}
