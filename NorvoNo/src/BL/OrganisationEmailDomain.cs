#region Namespaces

using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    /// <summary>
    /// Business Entity Type: <c>Organisation</c> Email Domain.
    /// </summary>
    [System.Serializable]
    [ProtoContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class OrganisationEmailDomain : BusinessEntityBase, IEntityId, IEmailDomain
    {
        /// <summary>
        /// Master key; EntityId maps to it.
        /// </summary>
        [ProtoMember(1)]
        [MasterKey]
        public long EMAIL_DOMAIN_ID { get; set; }

        /// <summary>
        /// Delegates to <c>EMAIL_DOMAIN_ID</c>.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId { get { return EMAIL_DOMAIN_ID; } set { EMAIL_DOMAIN_ID = value; } }

        /// <summary>
        /// Email domain string.
        /// </summary>
        [ProtoMember(2)]
        [Editable]
        public string EMAIL_DOMAIN { get; set; }
        
        /// <summary>
        /// Foreign Key to the owning <see cref="Organisation"/>.
        /// </summary>
        [JsonIgnore]
        [ForeignKey(typeof(Organisation))]
        public long ORGANISATION_ID { get; set; }
    }
}
