/*
 * Team entity at the Teams endpoint that holds its members as TeamMember rows; EntityId reads and
 * writes TEAM_ID, and ToString returns TEAM_NAME, which may be null.
 */
using System;
using NorvoNo.BL.Contracts;
using ProtoBuf;
using NorvoNo.Glider;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    #region Team
    [EndPoint("Teams")]
    [Serializable]
    [ProtoContract]
    public class Team : BusinessEntityBase, IVersionedEntity, IEntityId
    {
        [MasterKey]
        [ProtoMember(1)]
        public long TEAM_ID
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public string TEAM_NAME
        {
            get;
            set;
        }

        [ProtoMember(3)]
        public bool ANONYMOUS_TEAM
        {
            get;
            set;
        }

        [ProtoMember(4)]
        public DateTime DATE_CREATED_UTC
        {
            get;
            set;
        }

        [ProtoMember(5)]
        public DateTime DATE_UPDATED_UTC
        {
            get;
            set;
        }

        /// <summary>
        /// Each TeamMember carries its own TEAM_ID; this class does not keep it equal to this
        /// team's TEAM_ID.
        /// </summary>
        [ProtoMember(6)]
        public List<TeamMember> TEAMMEMBERS
        {
            get;
            set;
        }

        // Implements IEntityId
        public long EntityId
        {
            get
            {
                return TEAM_ID;
            }
            set
            {
                TEAM_ID = value;
            }
        }

        public override string ToString()
        {
            return TEAM_NAME;
        }
    }

    #endregion
}
