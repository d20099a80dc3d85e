/*
 * Connects a parent record to an optional price book. ParentObjectName has no ProtoMember, so
 * protobuf leaves it out, while opt-out JSON serialization includes it.
 */
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;
using System;
using NorvoNo.BL.Contracts;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class EntityPricebook : BusinessEntityBase
    {
        [ProtoMember(1)]
        public long PARENT_ID { get; set; }

        [ProtoMember(2)]
        public long? PRICEBOOK_ID { get; set; }

        public string ParentObjectName { get; set; }
    }
}
