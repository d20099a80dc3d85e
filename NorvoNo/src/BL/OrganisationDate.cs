/*
 * Holds one remembered date on an Organisation: an occasion name, an optional date and two yearly
 * flags, with EntityId as an alias for DATE_ID.
 */
#region Namespaces

using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    /// <summary>
    /// Business Entity Type: <c>Organisation</c> Date.
    /// </summary>
    [System.Serializable]
    [ProtoContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class OrganisationDate : BusinessEntityBase, IRememberDate, IEntityId
    {
        /// <summary>
        /// Unique Identifier for this Entity.
        /// </summary>
        [ProtoMember(1)]
        [MasterKey]
        public long DATE_ID { get; set; }

        /// <summary>
        /// Delegates to <c>DATE_ID</c>.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId { get { return DATE_ID; } set { DATE_ID = value; } }

        #region Managed Properties (DataTransfer & Storage)

        [ProtoMember(2)]
        [Filterable(ResourceName.OccasionName)]
        [Editable]
        public string OCCASION_NAME { get; set; }

        /// <summary>
        /// Nullable, so an entry can have an occasion name and no date.
        /// </summary>
        [ProtoMember(3)]
        [Editable]
        public System.DateTime? OCCASION_DATE { get; set; }

        /// <summary>
        /// REPEAT_YEARLY and CREATE_TASK_YEARLY are separate flags. Either can be set without the
        /// other.
        /// </summary>
        [ProtoMember(4)]
        [Editable]
        public bool REPEAT_YEARLY { get; set; }

        [ProtoMember(5)]
        [Editable]
        public bool CREATE_TASK_YEARLY { get; set; }

        /// <summary>
        /// Neither written to JSON nor a protobuf member, so a date read through either serializer
        /// keeps 0 here until the parent sets it.
        /// </summary>
        [JsonIgnore]
        [ForeignKey(typeof(Organisation))]
        public long ORGANISATION_ID { get; set; }

        #endregion
    }
}
