/*
 * Names the controlling field and lists option filters, each keyed by one of that field's values.
 */
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EntityFieldDependency
    {
        [ProtoMember(1)]
        public string CONTROLLING_FIELD_ID { get; set; }

        [ProtoMember(2)]
        public List<EntityFieldOptionsFilter> OPTIONS_FILTERS { get; set; }
    }
}
