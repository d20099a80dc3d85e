/*
 * Holds one tag on a lead: the tag text in TAG_NAME and the owning lead's id in LEAD_ID. The
 * interface-facing properties are two-way aliases over these fields. EntityId maps to the
 * inherited ID, EntityTextId and ToString return TAG_NAME, and FKEY_PARENT_ID reads and writes
 * LEAD_ID, so a write through an alias changes the underlying field.
 */
#region

using System;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    [Serializer]
    [Serializable]
    [ProtoContract]
    [JsonObject( MemberSerialization.OptIn )]
    public class LeadTag : BusinessEntityBase, ITag
    {
        public const string NameObjectIdIndex = "LeadTag_NameIdIndex";

        [ProtoMember( 1 )]
        [Filterable( ResourceName.LeadTag )]
        [Searchable]
        public string TAG_NAME { get; set; }

        [JsonIgnore]
        [DiffIgnore]
        public long EntityId
        {
            get { return ID; }
            set { ID = value; }
        }

        [JsonIgnore]
        [DiffIgnore]
        public override string EntityTextId
        {
            get { return TAG_NAME; }
            set { TAG_NAME = value; }
        }

        [JsonIgnore]
        [ForeignKey( typeof( Lead ) )]
        public long LEAD_ID { get; set; }

        /// <summary>
        /// Left out of JSON output because it only mirrors LEAD_ID.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long FKEY_PARENT_ID
        {
            get { return LEAD_ID; }
            set { LEAD_ID = value; }
        }

        public override string ToString()
        {
            return TAG_NAME;
        }
    }
}
