/*
 * Links an email, through EMAIL_ID, to related contact, organisation, opportunity, project or lead
 * records, each an optional foreign key. EntityId and LinkId both read and write EMAIL_LINK_ID,
 * and ParentId maps to EMAIL_ID, so the generic link interfaces can treat this row like other
 * links. Duplicate checks combine the shared link comparison with a match on the parent email.
 */
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;
using System;
using NorvoNo.BL.Contracts;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EmailLink : BusinessEntityBase, IRelatedItemLink
    {
        [ProtoMember(1)]
        [MasterKey]
        public long EMAIL_LINK_ID { get; set; }

        /// <summary>
        /// Alias of EMAIL_LINK_ID, kept out of JSON and diffs so the key is not emitted twice.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId
        {
            get { return EMAIL_LINK_ID; }
            set { EMAIL_LINK_ID = value; }
        }

        [ProtoMember(2)]
        [ForeignKey(typeof (Email))]
        public long EMAIL_ID { get; set; }

        [ProtoMember(3)]
        [ForeignKey(typeof (Contact))]
        public long? CONTACT_ID { get; set; }

        [ProtoMember(4)]
        [ForeignKey(typeof (Organisation))]
        public long? ORGANISATION_ID { get; set; }

        [ProtoMember(5)]
        [ForeignKey(typeof (Opportunity))]
        public long? OPPORTUNITY_ID { get; set; }

        [ProtoMember(6)]
        [ForeignKey(typeof (Project))]
        public long? PROJECT_ID { get; set; }

        [ProtoMember(7)]
        [ForeignKey(typeof (Lead))]
        public long? LEAD_ID { get; set; }

        [JsonIgnore]
        [DiffIgnore]
        public long LinkId
        {
            get { return EMAIL_LINK_ID; }
            set { EMAIL_LINK_ID = value; }
        }

        [JsonIgnore]
        [DiffIgnore]
        public long ParentId
        {
            get { return EMAIL_ID; }
            set { EMAIL_ID = value; }
        }

        /// <summary>
        /// Throws ArgumentException for any link that is not an EmailLink. Otherwise it is a
        /// duplicate only when the shared IsDuplicateLink check passes and both links point at the
        /// same EMAIL_ID.
        /// </summary>
        public bool IsDuplicate(IGenericLink genericLink)
        {
            if (!(genericLink is EmailLink))
                throw new ArgumentException(string.Format("{0} must be an {1} here.", "genericLink", GetType()));
            var compareTo = genericLink as EmailLink;
            return this.IsDuplicateLink(genericLink as ILink) && EMAIL_ID == compareTo.EMAIL_ID;
        }

        /// <summary>
        /// Gives the same result as IsDuplicate, including the exception on a non-EmailLink
        /// argument.
        /// </summary>
        public bool IsEqualLink(IGenericLink link)
        {
            return this.IsDuplicate(link);
        }
    }
}
