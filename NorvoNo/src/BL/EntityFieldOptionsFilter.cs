/*
 * Pairs one value of a controlling field with the list of options that goes with it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EntityFieldOptionsFilter
    {
        [ProtoMember(1)]
        public string CONTROLLING_VALUE { get; set; }

        [ProtoMember(2)]
        public List<string> OPTIONS { get; set; }
    }
}
