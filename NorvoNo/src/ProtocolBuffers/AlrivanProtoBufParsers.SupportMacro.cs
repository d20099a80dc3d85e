/*
 * Reads a SupportMacro by handing a new instance, its field table and the reader to the shared
 * serializer.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleSupportMacro(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new SupportMacro();
            AlrivanProtoBufSerializer.Read(item, SupportMacroFields.Value, protoReader);
            return item;
        }
    }
}
