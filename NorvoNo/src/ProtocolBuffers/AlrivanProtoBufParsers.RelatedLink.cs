/*
 * Reads a RelatedLink by passing a new instance, its field table and the reader to the shared
 * serializer.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedLink(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedLink();
            AlrivanProtoBufSerializer.Read(item, RelatedLinkFields.Value, protoReader);
            return item;
        }
    }
}
