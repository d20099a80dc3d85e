/*
 * Reads a RelatedComment by filling a new instance from the reader with its field table and
 * returning it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedComment(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedComment();
            AlrivanProtoBufSerializer.Read(item, RelatedCommentFields.Value, protoReader);
            return item;
        }
    }
}
