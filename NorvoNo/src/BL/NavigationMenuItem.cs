/*
 * Navigation menu entry from the menu/navigation endpoint, holding an object name, a label and
 * whether the menu offers an add action. Identity is textual: EntityTextId returns OBJECT_NAME,
 * while EntityId throws NotImplementedException on both get and set, so callers must use the text
 * id.
 */
using System;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;

namespace NorvoNo.BL
{
    [Serializable]
    [EndPoint( "menu/navigation" )]
    [ProtoContract]
    public class NavigationMenuItem : IEntityId
    {
        [ProtoMember( 1 )]
        public string OBJECT_NAME { get; set; }

        [ProtoMember( 2 )]
        public bool CAN_ADD_FROM_MENU_ITEM { get; set; }

        [ProtoMember( 3 )]
        public string LABEL { get; set; }

        /// <summary>
        /// Without JsonIgnore, default JSON serialization of this class would call the throwing
        /// getter.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId
        {
            get { throw new System.NotImplementedException(); }
            set { throw new System.NotImplementedException(); }
        }

        public string EntityTextId => OBJECT_NAME;
    }
}
