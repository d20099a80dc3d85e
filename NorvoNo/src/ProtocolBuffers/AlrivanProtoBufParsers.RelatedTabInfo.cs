/*
 * Reads a RelatedTabInfo from a protobuf reader, then initializes each entry of SECTIONS through
 * the overload for its element type.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedTabInfo(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedTabInfo();
            AlrivanProtoBufSerializer.Read(item, RelatedTabInfoFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(RelatedTabInfo x)
        {
        	// A null SECTIONS list is skipped, and an empty one makes no calls.
        	if (x.SECTIONS != null)
        	{
        		foreach (var i in x.SECTIONS)
        		{
        			InitializeApiResponse(i);
        		}
        	}
        }
    }
}
