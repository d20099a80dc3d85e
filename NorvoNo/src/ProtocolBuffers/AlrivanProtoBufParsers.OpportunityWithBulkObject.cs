/*
 * Reads an OpportunityWithBulkObject from a protobuf reader, then initializes its nested
 * opportunity and bulk object through their own overloads, skipping whichever is null.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleOpportunityWithBulkObject(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new OpportunityWithBulkObject();
            AlrivanProtoBufSerializer.Read(item, OpportunityWithBulkObjectFields.Value, protoReader);
            // Initialization runs after Read, so it acts on the values the reader filled in.
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(OpportunityWithBulkObject x)
        {
        	if (x.OPPORTUNITY != null)
        	{
        		InitializeApiResponse(x.OPPORTUNITY);
        	}
        	if (x.BULK_OBJECT != null)
        	{
        		InitializeApiResponse(x.BULK_OBJECT);
        	}
        }
    }
}
