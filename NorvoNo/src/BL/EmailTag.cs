/*
 * Stores a named tag attached to one email. The inherited ID serves as its EntityId, TAG_NAME as
 * its text id and display string, and EMAIL_ID as its parent key.
 */
using System;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;
using NorvoNo.BL.Contracts;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    [JsonObjectAttribute(MemberSerialization = MemberSerialization.OptOut)]
    public class EmailTag : BusinessEntityBase, ITag
    {
        public const string NameObjectIdIndex = "EmailTag_NameIdIndex";

        /// <summary>
        /// Email tag name on email record.
        /// </summary>
        [ProtoMember(1)]
        [Filterable(ResourceName.EmailTag)]
        [Searchable]
        public string TAG_NAME { get; set; }

        #region IEntityId implementation

        [JsonIgnore]
        [DiffIgnore]
        public long EntityId
        {
            get { return ID; }
            set { ID = value; }
        }

        #endregion

        #region ITag implementation

        /// <summary>
        /// TAG_NAME doubles as the textual entity id, so setting either one changes both.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public override string EntityTextId
        {
            get { return TAG_NAME; }
            set { TAG_NAME = value; }
        }

        [ForeignKey(typeof (Email))]
        public long EMAIL_ID { get; set; }

        /// <summary>
        /// Parent key required by ITag, mapped to EMAIL_ID and hidden from JSON and diffs so the
        /// value appears only once.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long FKEY_PARENT_ID
        {
            get { return EMAIL_ID; }
            set { EMAIL_ID = value; }
        }

        #endregion

        /// <summary>
        /// Returns null when TAG_NAME is unset.
        /// </summary>
        public override string ToString()
        {
            return TAG_NAME;
        }
    }
}
