/*
 * Reads an OpportunityStateReason by handing a new instance and its field table to the shared
 * serializer's Read, then returns it typed as object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleOpportunityStateReason(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new OpportunityStateReason();
            AlrivanProtoBufSerializer.Read(item, OpportunityStateReasonFields.Value, protoReader);
            return item;
        }
    }
}
