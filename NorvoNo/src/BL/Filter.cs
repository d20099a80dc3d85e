/*
 * A saved filter: a list of field conditions plus a text that states how they are combined.
 */
#region

using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;

#endregion

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    [JsonObject]
    public class Filter
    {
        [ProtoMember(1)]
        public List<FilterField> FILTER_FIELDS { get; set; }

        [ProtoMember(2)]
        public string FILTER_LOGIC { get; set; }
    }
}
