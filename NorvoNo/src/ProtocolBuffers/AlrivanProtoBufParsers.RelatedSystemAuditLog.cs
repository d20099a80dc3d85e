/*
 * Reads a RelatedSystemAuditLog by passing a new instance, its field table and the reader to the
 * shared serializer.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedSystemAuditLog(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedSystemAuditLog();
            AlrivanProtoBufSerializer.Read(item, RelatedSystemAuditLogFields.Value, protoReader);
            return item;
        }
    }
}
