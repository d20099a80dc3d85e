/*
 * Reads a RelatedQuotationLineItem by handing a new instance and its field table to the shared
 * serializer's Read.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedQuotationLineItem(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedQuotationLineItem();
            AlrivanProtoBufSerializer.Read(item, RelatedQuotationLineItemFields.Value, protoReader);
            return item;
        }
    }
}
