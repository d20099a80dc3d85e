/*
 * Holds a project milestone: its title, due date, completion flag and UTC completion date,
 * responsible user, and created and updated UTC timestamps. The MOVE_FORWARD, MOVE_TASKS and
 * SKIP_WEEKENDS flags are stored as plain booleans with no behaviour here. EntityId is a two-way
 * alias of MILESTONE_ID, and ToString returns TITLE, which may be null.
 */
#region

using System;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    [EndPoint( "Milestones" )]
    [Serializable]
    [ProtoContract]
    public class Milestone : BusinessEntityBase, IVersionedEntity, IEntityId
    {
        [ProtoMember( 1 )]
        [MasterKey]
        public long MILESTONE_ID { get; set; }

        /// <summary>
        /// Nullable, so a milestone may have no project.
        /// </summary>
        [ProtoMember( 2 )]
        public long? PROJECT_ID { get; set; }

        [ProtoMember( 3 )]
        public string TITLE { get; set; }

        [ProtoMember( 4 )]
        public DateTime DUE_DATE { get; set; }

        [ProtoMember( 5 )]
        public bool COMPLETED { get; set; }

        /// <summary>
        /// Nothing here keeps this consistent with COMPLETED, since the two are set independently.
        /// </summary>
        [ProtoMember( 6 )]
        public DateTime? COMPLETED_DATE_UTC { get; set; }

        [ProtoMember( 7 )]
        public int? RESPONSIBLE_USER_ID { get; set; }

        [ProtoMember( 8 )]
        public DateTime DATE_CREATED_UTC { get; set; }

        [ProtoMember( 9 )]
        public DateTime DATE_UPDATED_UTC { get; set; }

        [ProtoMember( 10 )]
        public bool MOVE_FORWARD { get; set; }

        [ProtoMember( 11 )]
        public bool MOVE_TASKS { get; set; }

        [ProtoMember( 12 )]
        public bool SKIP_WEEKENDS { get; set; }

        public long EntityId
        {
            get { return MILESTONE_ID; }
            set { MILESTONE_ID = value; }
        }

        public override string ToString()
        {
            return TITLE;
        }
    }
}
