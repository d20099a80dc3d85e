/*
 * Wraps the list of sections that make up a related tab.
 */
namespace NorvoNo.BL
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class RelatedTabInfo
    {
        [ProtoMember(1)]
        public List<RelatedTabSection> SECTIONS { get; set; }
    }
}
