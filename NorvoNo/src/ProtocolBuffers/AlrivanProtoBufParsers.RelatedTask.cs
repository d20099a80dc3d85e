/*
 * Reads a RelatedTask by filling a new instance from the reader with its field table and returning
 * it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedTask(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedTask();
            AlrivanProtoBufSerializer.Read(item, RelatedTaskFields.Value, protoReader);
            return item;
        }
    }
}
