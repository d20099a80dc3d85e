/*
 * Reads a ScreenSectionLayoutMetadata from a protobuf reader, then initializes each entry of
 * FIELDS through the overload for its element type.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleScreenSectionLayoutMetadata(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new ScreenSectionLayoutMetadata();
            AlrivanProtoBufSerializer.Read(item, ScreenSectionLayoutMetadataFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(ScreenSectionLayoutMetadata x)
        {
        	// A null FIELDS list is skipped, and an empty one makes no calls.
        	if (x.FIELDS != null)
        	{
        		foreach (var i in x.FIELDS)
        		{
        			InitializeApiResponse(i);
        		}
        	}
        }
    }
}
