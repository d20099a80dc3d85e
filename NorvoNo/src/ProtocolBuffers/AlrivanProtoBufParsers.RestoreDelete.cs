/*
 * Reads a RestoreDelete from a protobuf reader, then initializes each entry of ITEMS through the
 * overload for its element type before returning the object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRestoreDelete(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RestoreDelete();
            AlrivanProtoBufSerializer.Read(item, RestoreDeleteFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(RestoreDelete x)
        {
        	// A null ITEMS list is skipped; an empty one makes no calls.
        	if (x.ITEMS != null)
        	{
        		foreach (var i in x.ITEMS)
        		{
        			InitializeApiResponse(i);
        		}
        	}
        }
    }
}
