/*
 * Reads a ScreenLayoutRule from a protobuf reader, then passes FILTER, when it is non-null, to the
 * overload for its type before returning the rule.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleScreenLayoutRule(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new ScreenLayoutRule();
            AlrivanProtoBufSerializer.Read(item, ScreenLayoutRuleFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(ScreenLayoutRule x)
        {
        	if (x.FILTER != null)
        	{
        		InitializeApiResponse(x.FILTER);
        	}
        }
    }
}
