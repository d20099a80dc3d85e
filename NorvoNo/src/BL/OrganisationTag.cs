using System;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;

namespace NorvoNo.BL
{
    /// <summary>
    /// Tags type used for Organisation. <see cref="OrganisationTag"/> domain model named <c>OrganisationTag_*</c>
    /// </summary>
    [Serializable]
    [ProtoContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class OrganisationTag : BusinessEntityBase, ITag, IEntityId
    {
        #region BusinessEntityBase Specific Properties

        /// <summary>
        /// Name of the index over tag name and id; the value must keep the OrganisationTag_ prefix
        /// used by this model's naming.
        /// </summary>
        public const string NameObjectIdIndex = "OrganisationTag_NameIdIndex";

        /// <summary>
        /// The only proto member; the id comes from the base class ID.
        /// </summary>
        [Filterable(ResourceName.OrganizationTag)]
        [ProtoMember(1)]
        [Searchable]
        public string TAG_NAME { get; set; }

        #endregion

        #region ITag Specific Properties

        /// <summary>
        /// Maps the inherited ID, as OpportunityTag does.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId { get { return ID; } set { ID = value; } }

        /// <summary>
        /// Renaming the tag changes its text id.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public override string EntityTextId { get { return TAG_NAME; } set { TAG_NAME = value; } }

        /// <summary>
        /// Foreign Key to the owning <see cref="Organisation"/>.
        /// </summary>
        [JsonIgnore]
        [ForeignKey(typeof(Organisation))]
        public long ORGANISATION_ID { get; set; }

        /// <summary>
        /// Alias for ORGANISATION_ID so generic tag code can set the parent.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long FKEY_PARENT_ID { get { return ORGANISATION_ID; } set { ORGANISATION_ID = value; } }

        #endregion

        #region Method Overrides

        /// <summary>
        /// Easy way to see the Tag Name.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns null when TAG_NAME is unset.
            return TAG_NAME;
        }

        #endregion
    }
}
