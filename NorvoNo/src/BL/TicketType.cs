/*
 * Ticket type lookup at the TicketTypes endpoint, keyed by its text code rather than by a number.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [EndPoint("TicketTypes")]
    [Serializable]
    [ProtoContract]
    [JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
    public class TicketType : BusinessEntityBase, IEntityId
    {
        #region Properties

        [ProtoMember(1)]
        public string TICKET_TYPE
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public string ENTITY_TITLE
        {
            get;
            set;
        }

        /// <summary>
        /// Both accessors throw NotSupportedException, so any code that reads or sets EntityId on a
        /// ticket type fails; use EntityTextId, which returns TICKET_TYPE.
        /// </summary>
        public long EntityId
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override string EntityTextId
        {
            get
            {
                return TICKET_TYPE;
            }
        }
        #endregion
        /// <summary>
        /// Shows ENTITY_TITLE, not the TICKET_TYPE code.
        /// </summary>
        public override string ToString()
        {
            return ENTITY_TITLE;
        }
    }
}
