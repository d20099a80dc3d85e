/*
 * Reads a Tags object by passing a new instance, TagsFields.Value and the reader to the shared
 * serializer.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleTags(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new Tags();
            AlrivanProtoBufSerializer.Read(item, TagsFields.Value, protoReader);
            return item;
        }
    }
}
