/*
 * Reads a RelatedEntitySet from a protobuf reader and then initializes each element of ENTITIES
 * through the overload for its element type.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedEntitySet(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedEntitySet();
            AlrivanProtoBufSerializer.Read(item, RelatedEntitySetFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(RelatedEntitySet x)
        {
        	// A null ENTITIES list is skipped; an empty one makes no calls.
        	if (x.ENTITIES != null)
        	{
        		foreach (var i in x.ENTITIES)
        		{
        			InitializeApiResponse(i);
        		}
        	}
        }
    }
}
