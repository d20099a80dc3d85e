/*
 * Reads a SystemAuditLogField and then calls its InitializeApiResponse overload, whose body is
 * empty, so the field is returned as the serializer left it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleSystemAuditLogField(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new SystemAuditLogField();
            AlrivanProtoBufSerializer.Read(item, SystemAuditLogFieldFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(SystemAuditLogField x)
        {
        }
    }
}
