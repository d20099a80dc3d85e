/*
 * Protobuf contract for a related task that adds no members to RelatedItem.
 */
namespace NorvoNo.BL
{
    using System;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class RelatedTask : RelatedItem
    {
    }
}
