/*
 * Reads a SystemAuditLogFieldValue by filling a new instance from the reader with its field table
 * and returning it as object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleSystemAuditLogFieldValue(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new SystemAuditLogFieldValue();
            AlrivanProtoBufSerializer.Read(item, SystemAuditLogFieldValueFields.Value, protoReader);
            return item;
        }
    }
}
