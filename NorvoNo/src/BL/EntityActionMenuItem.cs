using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    /// <summary>
    /// One entry in a record's action menu, carrying its action type and label.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class EntityActionMenuItem
    {
        /// <summary>
        /// Type of action, see AlrivanAction for defined actions.
        /// </summary>
        [ProtoMember(1)]
        public string ACTION_TYPE { get; set; }

        /// <summary>
        /// An unrecognized, null or wrongly cased ACTION_TYPE becomes NotAvailable instead of
        /// throwing.
        /// </summary>
        public AlrivanAction ActionType
        {
            get
            {
                AlrivanAction e;
                return !Enum.TryParse(ACTION_TYPE, out e) ? AlrivanAction.NotAvailable : e;
            }
        }

        /// <summary>
        /// Description/label text for the action tool item.
        /// </summary>
        [ProtoMember(2)]
        public string ACTION_LABEL { get; set; }
    }
}
