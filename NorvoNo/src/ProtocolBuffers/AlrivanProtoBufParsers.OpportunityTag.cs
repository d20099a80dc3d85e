/*
 * Reads an OpportunityTag: a new instance and OpportunityTagFields.Value go to the shared
 * serializer, and the filled instance is returned as object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleOpportunityTag(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new OpportunityTag();
            AlrivanProtoBufSerializer.Read(item, OpportunityTagFields.Value, protoReader);
            return item;
        }
    }
}
