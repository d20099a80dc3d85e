/*
 * Reads a RelatedLookup by filling a new instance from the reader with its field table and
 * returning it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedLookup(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedLookup();
            AlrivanProtoBufSerializer.Read(item, RelatedLookupFields.Value, protoReader);
            return item;
        }
    }
}
