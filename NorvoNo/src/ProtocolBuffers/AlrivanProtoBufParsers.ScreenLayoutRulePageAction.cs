/*
 * Reads a ScreenLayoutRulePageAction by handing a new instance and its field table to the shared
 * serializer's Read, with no post-read step.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleScreenLayoutRulePageAction(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new ScreenLayoutRulePageAction();
            AlrivanProtoBufSerializer.Read(item, ScreenLayoutRulePageActionFields.Value, protoReader);
            return item;
        }
    }
}
