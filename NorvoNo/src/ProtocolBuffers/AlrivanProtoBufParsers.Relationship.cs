/*
 * Reads a Relationship by handing a new instance and its field table to the shared serializer,
 * with no post-read step.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelationship(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new Relationship();
            AlrivanProtoBufSerializer.Read(item, RelationshipFields.Value, protoReader);
            return item;
        }
    }
}
