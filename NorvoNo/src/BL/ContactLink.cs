using Newtonsoft.Json;
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    #region ContactLink Class

    /// <summary>
    /// A link between 2 contacts, represents a relationship between 2 contacts.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [Glider.Serializer]
    [JsonObject(MemberSerialization.OptOut)]
    public class ContactLink : NorvoNo.BL.Contracts.BusinessEntityBase, IGenericLink, IHomogenousLink, NorvoNo.BL.Contracts.IEntityId
    {
        /// <summary>
        /// Unique database identifier for the contact-to-contact link record.
        /// </summary>
        [Glider.MasterKey]
        [ProtoMember(1)]
        public long CONTACT_LINK_ID { get; set; }

        /// <summary>
        /// This is unique identifier for each contact-to-contact index record.
        /// </summary>
        [JsonIgnore]
        [Glider.DiffIgnore]
        public long EntityId
        {
            // EntityId is an alias of CONTACT_LINK_ID, so setting either one changes both; it is
            // excluded from JSON and diffs so the key is not written or compared twice.
            get { return CONTACT_LINK_ID; }
            set { CONTACT_LINK_ID = value; }
        }

        /// <summary>
        /// Unique database identifier for the first contact record.
        /// </summary>
        [Glider.ForeignKey(typeof(Contact))]
        [ProtoMember(2)]
        public long FIRST_CONTACT_ID { get; set; }

        /// <summary>
        /// Unique database identifier for the second contact record.
        /// </summary>
        [Glider.ForeignKey(typeof(Contact))]
        [ProtoMember(3)]
        public long SECOND_CONTACT_ID { get; set; }

        /// <summary>
        /// Unique database identifier for the contact relationship type.
        /// </summary>
        [ProtoMember(4)]
        public long RELATIONSHIP_ID { get; set; }

        /// <summary>
        /// Additional details regarding the relationship.
        /// </summary>
        [ProtoMember(5)]
        public string DETAILS { get; set; }


        #region IGenericLink Implementation

        /// <summary>
        /// The IGenericLink members only map onto the contact columns and are kept out of JSON so
        /// each value is serialized once under its column name.
        /// </summary>
        [JsonIgnore]
        public long LinkId { get { return CONTACT_LINK_ID; } set { CONTACT_LINK_ID = value; } }

        [JsonIgnore]
        public long FirstId { get { return FIRST_CONTACT_ID; } set { FIRST_CONTACT_ID = value; } }

        [JsonIgnore]
        public long SecondId { get { return SECOND_CONTACT_ID; } set { SECOND_CONTACT_ID = value; } }

        /// <summary>
        /// Two links are duplicates when they join the same pair of contacts in either direction,
        /// so A-B matches B-A regardless of relationship or details.
        /// </summary>
        public bool IsDuplicate(IGenericLink link)
        {
            // Only another ContactLink can be compared; any other link type, or null, throws
            // ArgumentException.
            if (!(link is ContactLink))
                throw new ArgumentException(String.Format("{0} must be an {1} here.", nameof(link), GetType()));

            ContactLink cLink = link as ContactLink;
            return (FIRST_CONTACT_ID == cLink.FIRST_CONTACT_ID
                    && SECOND_CONTACT_ID == cLink.SECOND_CONTACT_ID
                    ||
                    FIRST_CONTACT_ID == cLink.SECOND_CONTACT_ID
                    && SECOND_CONTACT_ID == cLink.FIRST_CONTACT_ID);
        }

        /// <summary>
        /// Equal links must be duplicates and also carry the same relationship and details; DETAILS
        /// is compared by string value, and two nulls count as equal.
        /// </summary>
        public bool IsEqualLink(IGenericLink link)
        {
            if (!(link is ContactLink))
                throw new ArgumentException("link must be an ContactLink here.");

            ContactLink cLink = link as ContactLink;
            return (IsDuplicate(link) && RELATIONSHIP_ID == cLink.RELATIONSHIP_ID && DETAILS == cLink.DETAILS);
        }
        #endregion
    }
    #endregion
}
