/*
 * A relationship type served from the Relationships endpoint, naming both directions of a link by
 * forward and reverse name and title, with flags for use on contacts and on organisations.
 * EntityId maps IEntityId onto RELATIONSHIP_ID.
 */
namespace NorvoNo.BL
{
    using System;
    using NorvoNo.BL.Contracts;
    using NorvoNo.Glider;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    [EndPoint("Relationships")]
    public class Relationship : BusinessEntityBase, IEntityId
    {
        [ProtoMember(1)]
        [MasterKey]
        public long RELATIONSHIP_ID { get; set; }

        /// <summary>
        /// Tag numbers differ from declaration order (FORWARD is 3, FORWARD_TITLE 2); protobuf
        /// reads by tag, so reordering declarations is harmless but changing numbers is not.
        /// </summary>
        [ProtoMember(3)]
        public string FORWARD { get; set; }

        [ProtoMember(2)]
        public string FORWARD_TITLE { get; set; }

        [ProtoMember(5)]
        public string REVERSE { get; set; }

        [ProtoMember(4)]
        public string REVERSE_TITLE { get; set; }

        [ProtoMember(6)]
        public bool FOR_CONTACTS { get; set; }

        [ProtoMember(7)]
        public bool FOR_ORGANISATIONS { get; set; }

        public long EntityId
        {
            get
            {
                return this.RELATIONSHIP_ID;
            }

            set
            {
                this.RELATIONSHIP_ID = value;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object
        /// </summary>
        /// <returns>
        /// A string that represents the current object
        /// </returns>
        public override string ToString()
        {
            // Concatenation treats a null title as empty, e.g. FORWARD_TITLE null and
            // REVERSE_TITLE "Child" give " / Child".
            return this.FORWARD_TITLE + " / " + this.REVERSE_TITLE;
        }
    }
}
