/*
 * Reads an S3Url by filling a new instance from the reader with S3UrlFields.Value and returning
 * it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleS3Url(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new S3Url();
            AlrivanProtoBufSerializer.Read(item, S3UrlFields.Value, protoReader);
            return item;
        }
    }
}
