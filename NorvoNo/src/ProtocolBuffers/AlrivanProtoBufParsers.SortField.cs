/*
 * Reads a SortField: a new instance and SortFieldFields.Value go to the shared serializer's Read.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleSortField(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new SortField();
            AlrivanProtoBufSerializer.Read(item, SortFieldFields.Value, protoReader);
            return item;
        }
    }
}
