/*
 * Membership row that ties a Team, by TEAM_ID, to a User, by MEMBER_USER_ID, under its own
 * PERMISSION_ID key; filters on Task.OWNER_USER_ID join to these rows on TEAM_ID.
 */
using Newtonsoft.Json;
using ProtoBuf;
using System;
using NorvoNo.Glider;
using NorvoNo.BL.Contracts;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class TeamMember : BusinessEntityBase
    {
        #region Properties

        [MasterKey]
        [ProtoMember(1)]
        public long PERMISSION_ID
        {
            get;
            set;
        }

        [Filterable(ResourceName.CreatedByUserInTeam)]
        [ForeignKey(typeof(Team))]
        [ProtoMember(2)]
        public long TEAM_ID
        {
            get;
            set;
        }

        [ForeignKey(typeof(User))]
        [ProtoMember(3)]
        public int MEMBER_USER_ID
        {
            get;
            set;
        }
        #endregion
    }
}
