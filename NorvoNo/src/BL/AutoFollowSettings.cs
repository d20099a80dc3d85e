/*
 * Protobuf set of eleven independent flags choosing which items are followed automatically. New,
 * updated and commented items are covered, and so are tasks, leads, projects and opportunities
 * assigned to the user.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class AutoFollowSettings
    {
        [ProtoMember(1)]
        public bool NEW_ITEMS { get; set; }

        [ProtoMember(2)]
        public bool UPDATED_ITEMS { get; set; }

        [ProtoMember(3)]
        public bool COMMENTED_ITEMS { get; set; }

        [ProtoMember(4)]
        public bool ASSIGNED_TASKS { get; set; }

        [ProtoMember(5)]
        public bool ASSIGNED_LEADS { get; set; }

        [ProtoMember(6)]
        public bool ASSIGNED_PROJECTS { get; set; }

        [ProtoMember(7)]
        public bool ASSIGNED_OPPORTUNITIES { get; set; }

        /// <summary>
        /// The last four flags cover the same record kinds as the 'ASSIGNED_' group above, but for
        /// items assigned to others.
        /// </summary>
        [ProtoMember(8)]
        public bool TASKS_ASSIGNED_TO_OTHERS { get; set; }

        [ProtoMember(9)]
        public bool LEADS_ASSIGNED_TO_OTHERS { get; set; }

        [ProtoMember(10)]
        public bool PROJECTS_ASSIGNED_TO_OTHERS { get; set; }

        [ProtoMember(11)]
        public bool OPPORTUNITIES_ASSIGNED_TO_OTHERS { get; set; }
    }
}
