/*
 * Reads a SecurityLog by filling a new instance from the reader with its field table and returning
 * it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleSecurityLog(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new SecurityLog();
            AlrivanProtoBufSerializer.Read(item, SecurityLogFields.Value, protoReader);
            return item;
        }
    }
}
