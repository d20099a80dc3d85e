/*
 * Links one event to at most one of several record types (contact, organisation, opportunity,
 * project or lead) through nullable foreign keys, with EVENT_ID pointing back at the owning event.
 * LinkId and ParentId expose the same keys under the names the link interfaces use, and the
 * duplicate check compares links within one event.
 */
#region

using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;
using System;

#endregion

namespace NorvoNo.BL
{
    [ProtoContract]
    [JsonObject]
    [Serializable]
    public class EventLink: BusinessEntityBase, IRelatedItemLink, IEntityId
    {
        [ProtoMember(1)]
        [MasterKey]
        public long EVENT_LINK_ID { get; set; }

        [JsonIgnore]
        [DiffIgnore]
        public long EntityId {
            get { return EVENT_LINK_ID; }
            set { EVENT_LINK_ID = value; }
        }

        [ForeignKey(typeof(Event))]
        [ProtoMember(2)]
        public long EVENT_ID { get; set; }

        [ForeignKey(typeof(Contact))]
        [ProtoMember(3)]
        public long? CONTACT_ID { get; set; }

        [ForeignKey(typeof(Organisation))]
        [ProtoMember(4)]
        public long? ORGANISATION_ID { get; set; }

        [ForeignKey(typeof(Opportunity))]
        [ProtoMember(5)]
        public long? OPPORTUNITY_ID { get; set; }

        [ForeignKey(typeof(Project))]
        [ProtoMember(6)]
        public long? PROJECT_ID { get; set; }

        [ForeignKey(typeof(Lead))]
        [ProtoMember(7)]
        public long? LEAD_ID { get; set; }

        /// <summary>
        /// Same value as EVENT_LINK_ID; setting either changes both.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long LinkId
        {
            get { return EVENT_LINK_ID; }
            set { EVENT_LINK_ID = value; }
        }

        [JsonIgnore]
        [DiffIgnore]
        public long ParentId
        {
            get { return EVENT_ID; }
            set { EVENT_ID = value; }
        }

        /// <summary>
        /// Accepts only EventLink arguments; any other type, and also null, throws
        /// ArgumentException. A link counts as a duplicate when the shared IsDuplicateLink check on
        /// the linked-record keys holds and both links belong to the same event.
        /// </summary>
        public bool IsDuplicate(IGenericLink genericLink)
        {
            if (!(genericLink is EventLink))
                throw new ArgumentException(string.Format("{0} must be an {1} here.", "genericLink", GetType()));

            var model = genericLink as EventLink;
            return (this.IsDuplicateLink(genericLink as ILink) && EVENT_ID == model.EVENT_ID);
        }

        /// <summary>
        /// Equality is the duplicate test, so it throws under the same conditions as IsDuplicate.
        /// </summary>
        public bool IsEqualLink(IGenericLink link)
        {
            return IsDuplicate(link);
        }
    }
}
