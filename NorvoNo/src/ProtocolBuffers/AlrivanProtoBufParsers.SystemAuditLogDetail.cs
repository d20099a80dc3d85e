/*
 * Reads a SystemAuditLogDetail from a protobuf reader, then initializes each CHANGE_SET entry
 * through the overload for its element type.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleSystemAuditLogDetail(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new SystemAuditLogDetail();
            AlrivanProtoBufSerializer.Read(item, SystemAuditLogDetailFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(SystemAuditLogDetail x)
        {
        	// A null CHANGE_SET is skipped; an empty one makes no calls.
        	if (x.CHANGE_SET != null)
        	{
        		foreach (var i in x.CHANGE_SET)
        		{
        			InitializeApiResponse(i);
        		}
        	}
        }
    }
}
