/*
 * Describes one item in a record layout: its id, label and type, the fields it shows, and a
 * definition with read-only, required and hidden flags.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EntityRenderItem : IDetailFieldsParent
    {
        [ProtoMember(1)]
        public string RENDER_ITEM_ID { get; set; }

        [ProtoMember(2)]
        public string RENDER_ITEM_LABEL { get; set; }

        [ProtoMember(3)]
        public string RENDER_ITEM_TYPE { get; set; }

        [ProtoMember(4)]
        public List<EntityField> FIELDS { get; set; }

        [ProtoMember(5)]
        public EntityRenderItemDefinition RENDER_ITEM_DEFINITION { get; set; }
    }
}
