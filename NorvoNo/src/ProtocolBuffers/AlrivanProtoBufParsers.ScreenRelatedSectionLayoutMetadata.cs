/*
 * Reads a ScreenRelatedSectionLayoutMetadata by filling a new instance from the reader with its
 * field table and returning it as object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleScreenRelatedSectionLayoutMetadata(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new ScreenRelatedSectionLayoutMetadata();
            AlrivanProtoBufSerializer.Read(item, ScreenRelatedSectionLayoutMetadataFields.Value, protoReader);
            return item;
        }
    }
}
