/*
 * Reads a ScreenLayoutMetadata and then initializes its nested parts: first each section, then
 * each layout rule, through the overload for each element type. A null list is skipped.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleScreenLayoutMetadata(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new ScreenLayoutMetadata();
            AlrivanProtoBufSerializer.Read(item, ScreenLayoutMetadataFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(ScreenLayoutMetadata x)
        {
        	if (x.SECTIONS != null)
        	{
        		foreach (var i in x.SECTIONS)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	// Each rule goes to the ScreenLayoutRule overload, which initializes its FILTER when
        	// one is present.
        	if (x.LAYOUT_RULES != null)
        	{
        		foreach (var i in x.LAYOUT_RULES)
        		{
        			InitializeApiResponse(i);
        		}
        	}
        }
    }
}
