/*
 * Holds the visibility flag for one layout section.
 */
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EntitySectionDefinition
    {
        [ProtoMember(1)]
        public bool SECTION_VISIBLE
        {
            get; set;
        }
    }

}
