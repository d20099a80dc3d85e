/*
 * Reads a RelatedFileAttachment by filling a new instance from the reader with its field table and
 * returning it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedFileAttachment(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedFileAttachment();
            AlrivanProtoBufSerializer.Read(item, RelatedFileAttachmentFields.Value, protoReader);
            return item;
        }
    }
}
