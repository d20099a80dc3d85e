/*
 * Groups render items into a labelled section of a record layout. It has a flag to hide the label
 * and a definition that carries the section's visibility.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EntitySection
    {
        [ProtoMember(1)]
        public string SECTION_ID { get; set; }

        [ProtoMember(2)]
        public string SECTION_LABEL { get; set; }

        [ProtoMember(3)]
        public List<EntityRenderItem> RENDER_ITEMS { get; set; }

        [ProtoMember(4)]
        public EntitySectionDefinition SECTION_DEFINITION { get; set; }

        [ProtoMember(5)]
        public bool SECTION_LABEL_HIDDEN { get; set; }
    }
}
