/*
 * Reads a RelatedEvent by handing a new instance and its field table to the shared serializer's
 * Read.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedEvent(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedEvent();
            AlrivanProtoBufSerializer.Read(item, RelatedEventFields.Value, protoReader);
            return item;
        }
    }
}
