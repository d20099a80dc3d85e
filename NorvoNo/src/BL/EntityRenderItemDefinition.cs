/*
 * Flags that mark a render item as read-only, required or hidden.
 */
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EntityRenderItemDefinition {

        [ProtoMember(1)]
        public bool READ_ONLY { get; set; }

        [ProtoMember(2)]
        public bool REQUIRED { get; set; }

        [ProtoMember(3)]
        public bool HIDDEN { get; set; }

    }
}
