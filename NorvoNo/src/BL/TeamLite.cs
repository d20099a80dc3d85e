/*
 * Slim team record holding only id and name, bound through a lite endpoint for Teams; since it
 * does not derive from BusinessEntityBase, it supplies EntityTextId itself.
 */
using System;
using NorvoNo.BL.Contracts;
using ProtoBuf;
using NorvoNo.Glider;

namespace NorvoNo.BL
{
    #region TEAM_LITE
    [LiteEndPoint("Teams")]
    [Serializable]
    [ProtoContract]
    public class TeamLite : IEntityId
    {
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
        /// <summary>
        /// Always null; a team here is identified by the numeric EntityId alone.
        /// </summary>
        public string EntityTextId
        {
            get
            {
                return null;
            }
        }

        public override string ToString()
        {
            return TEAM_NAME;
        }
    }
    #endregion
}
