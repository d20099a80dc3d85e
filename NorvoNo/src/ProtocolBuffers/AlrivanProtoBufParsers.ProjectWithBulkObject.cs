/*
 * Reads a ProjectWithBulkObject, then initializes its PROJECT and BULK_OBJECT through their own
 * overloads, skipping whichever one is null.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleProjectWithBulkObject(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new ProjectWithBulkObject();
            AlrivanProtoBufSerializer.Read(item, ProjectWithBulkObjectFields.Value, protoReader);
            // Runs after Read, so the nested project gets its tag ids and instance hook applied.
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(ProjectWithBulkObject x)
        {
        	if (x.PROJECT != null)
        	{
        		InitializeApiResponse(x.PROJECT);
        	}
        	if (x.BULK_OBJECT != null)
        	{
        		InitializeApiResponse(x.BULK_OBJECT);
        	}
        }
    }
}
