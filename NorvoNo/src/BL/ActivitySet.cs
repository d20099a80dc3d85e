/*
 * Protobuf entity for a named template of activities, served through the "ActivitySets" endpoint.
 * Five flags choose which record kinds it can be applied to, and OWNER_USER_ID points to a User.
 * The ACTIVITIES list holds child rows whose ACTIVITYSET_ID refers back to this set's key.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using ProtoBuf;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    [EndPoint("ActivitySets")]
    public class ActivitySet : BusinessEntityBase, IOwnable, IEntityId
    {
        /// <summary>
        /// Marked as the entity's master key. EntityId below reads and writes this same value.
        /// </summary>
        [MasterKey, ProtoMember(1)]
        public Int64 ACTIVITYSET_ID { get; set; }

        public Int64 EntityId { get { return ACTIVITYSET_ID; } set { ACTIVITYSET_ID = value; } }

        [ProtoMember(2)]
        public string NAME { get; set; }

        [ProtoMember(3)]
        public bool FOR_CONTACTS { get; set; }

        [ProtoMember(4)]
        public bool FOR_ORGANISATIONS { get; set; }

        [ProtoMember(5)]
        public bool FOR_OPPORTUNITIES { get; set; }

        [ProtoMember(6)]
        public bool FOR_PROJECTS { get; set; }

        [ProtoMember(7)]
        public bool FOR_LEADS { get; set; }

        [ForeignKey(typeof(User))]
        [ProtoMember(8)]
        public int OWNER_USER_ID { get; set; }

        [ProtoMember(9)]
        public List<ActivitySetActivity> ACTIVITIES { get; set; }

        /// <summary>
        /// Returns NAME unchanged, so a set without a name renders as null.
        /// </summary>
        public override string ToString()
        {
            return NAME;
        }
    }
}
