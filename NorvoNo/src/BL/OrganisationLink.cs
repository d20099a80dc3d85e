/*
 * Links two organisations, with a relationship id and free-text details. LinkId, FirstId and
 * SecondId are IGenericLink aliases for the stored ids. IsDuplicate matches the organisation pair
 * in either order. IsEqualLink also requires the same relationship and details.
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
    /// Business Entity Type: <c>Organisation</c> Link.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class OrganisationLink : BusinessEntityBase, IGenericLink, IHomogenousLink, IEntityId
    {
        #region Managed Properties (DataTransfer & Storage)

        [ProtoMember(1)]
        [MasterKey]
        public long ORG_LINK_ID { get; set; }

        /// <summary>
        /// Delegates to <c>ORG_LINK_ID</c>.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId { get { return ORG_LINK_ID; } set { ORG_LINK_ID = value; } }

        /// <summary>
        /// FIRST_ORGANISATION_ID and SECOND_ORGANISATION_ID are both foreign keys to Organisation.
        /// Their order does not matter to IsDuplicate.
        /// </summary>
        [ProtoMember(2)]
        [ForeignKey(typeof(Organisation))]
        public long FIRST_ORGANISATION_ID { get; set; }

        [ProtoMember(3)]
        [ForeignKey(typeof(Organisation))]
        public long SECOND_ORGANISATION_ID { get; set; }

        /// <summary>
        /// A plain long with no ForeignKey attribute here. It is compared only in IsEqualLink.
        /// </summary>
        [ProtoMember(4)]
        public long RELATIONSHIP_ID { get; set; }

        [ProtoMember(5)]
        public string DETAILS { get; set; }

        #endregion

        #region Implementation of IGenericLink & IHomogenousLink

        /// <summary>
        /// Same field as EntityId, so LinkId, EntityId and ORG_LINK_ID all change together.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long LinkId { get { return ORG_LINK_ID; } set { ORG_LINK_ID = value; } }

        /// <summary>
        /// <see cref="FIRST_ORGANISATION_ID"/>
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long FirstId { get { return FIRST_ORGANISATION_ID; } set { FIRST_ORGANISATION_ID = value; } }

        /// <summary>
        /// <see cref="SECOND_ORGANISATION_ID"/>
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long SecondId { get { return SECOND_ORGANISATION_ID; } set { SECOND_ORGANISATION_ID = value; } }

        public bool IsDuplicate(IGenericLink link)
        {
            // Any argument that is not an OrganisationLink throws ArgumentException, including
            // null, because "is" is false for null.
            if (!(link is OrganisationLink)) throw new ArgumentException(string.Format("{0} must be an {1} here.", nameof(link), GetType()));
            var other = (link as OrganisationLink);
            // Same order: links (5, 9) and (5, 9) are duplicates.
            if (FIRST_ORGANISATION_ID == other.FIRST_ORGANISATION_ID && SECOND_ORGANISATION_ID == other.SECOND_ORGANISATION_ID) return true;
            // Reversed order also counts: (5, 9) and (9, 5) are duplicates, while (5, 9) and (5,
            // 7) are not.
            if (SECOND_ORGANISATION_ID == other.FIRST_ORGANISATION_ID && FIRST_ORGANISATION_ID == other.SECOND_ORGANISATION_ID) return true;
            return false;
        }

        public bool IsEqualLink(IGenericLink link)
        {
            if (!(link is OrganisationLink)) throw new ArgumentException(string.Format("{0} must be an {1} here.", nameof(link), GetType()));
            var other = (link as OrganisationLink);
            // A reversed pair with the same RELATIONSHIP_ID and DETAILS is equal. String ==
            // compares by value, and two null DETAILS match.
            return IsDuplicate(link) && RELATIONSHIP_ID == other.RELATIONSHIP_ID && DETAILS == other.DETAILS;
        }

        #endregion
    }
}
