using ProtoBuf;
using System;
using Newtonsoft.Json;

namespace NorvoNo.BL {
    /// <summary>
    /// A ContactTag object is a Tag associated with a specific Contact.
    /// </summary>
    [ProtoContract]
	[Serializable]
	[JsonObject(MemberSerialization.OptOut)]
	[NorvoNo.Glider.Serializer]
	public class ContactTag : NorvoNo.BL.Contracts.BusinessEntityBase, ITag, NorvoNo.BL.Contracts.IEntityId
	{
		/// <summary>
		/// Name of the index keyed on tag name and object id.
		/// </summary>
		public const string NameObjectIdIndex = "ContactTag_NameIdIndex";

		#region Properties

        /// <summary>
        /// Tag name
        /// </summary>
		[NorvoNo.Glider.Filterable(ResourceName.ContactTag)]
		[NorvoNo.Glider.Searchable]
        [ProtoMember(1)]
        public string TAG_NAME { get; set; }

        /// <summary>
        /// EntityId is an alias of the inherited ID, hidden from JSON and diffs so the key is not
        /// duplicated.
        /// </summary>
        [JsonIgnore] 
        [Glider.DiffIgnore]
        public long EntityId { get { return ID; } set { ID = value; } }

        /// <summary>
        /// The tag name doubles as the text id, so renaming a tag changes its text identity.
        /// </summary>
        [JsonIgnore, Glider.DiffIgnore]
        public override string EntityTextId
        {
            get { return TAG_NAME; }
            set { TAG_NAME = value; }
        }

        /// <summary>
        /// Parent record ID
        /// </summary>
        [NorvoNo.Glider.ForeignKey(typeof(Contact))]
        public long CONTACT_ID { get; set; }

        /// <summary>
        /// Parent record ID, mapped to CONTACT_ID.
        /// </summary>
        [JsonIgnore, Glider.DiffIgnore]
        public long FKEY_PARENT_ID
        {
            // Alias for the parent contact so generic tag code can reach CONTACT_ID; setting
            // either changes both.
            get { return CONTACT_ID; }
            set { CONTACT_ID = value; }
        }

        #endregion

		/// <summary>
		/// Overrides the default ToString implemetation to return the string representation of the entity
		/// </summary>
		/// <returns>Returns name of contact tag</returns>
		public override string ToString()
		{
			// Returns null when TAG_NAME is not set.
			return TAG_NAME;
		}
        
    }
}
