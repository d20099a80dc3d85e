/*
 * Reads a RelatedOpportunityLineItem by filling a new instance from the reader with its field
 * table and returning it as object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedOpportunityLineItem(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedOpportunityLineItem();
            AlrivanProtoBufSerializer.Read(item, RelatedOpportunityLineItemFields.Value, protoReader);
            return item;
        }
    }
}
