/*
 * Reads a RichTextAdvancedMenuItem by passing a new instance, its field table and the reader to
 * the shared serializer.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRichTextAdvancedMenuItem(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RichTextAdvancedMenuItem();
            AlrivanProtoBufSerializer.Read(item, RichTextAdvancedMenuItemFields.Value, protoReader);
            return item;
        }
    }
}
