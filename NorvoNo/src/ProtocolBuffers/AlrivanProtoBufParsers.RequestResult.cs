/*
 * Reads a RequestResult by filling a new instance from the reader with its field table and
 * returning it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRequestResult(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RequestResult();
            AlrivanProtoBufSerializer.Read(item, RequestResultFields.Value, protoReader);
            return item;
        }
    }
}
