/*
 * Reads a RelatedStageDuration by filling a new instance from the reader with
 * RelatedStageDurationFields.Value and returning it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedStageDuration(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedStageDuration();
            AlrivanProtoBufSerializer.Read(item, RelatedStageDurationFields.Value, protoReader);
            return item;
        }
    }
}
