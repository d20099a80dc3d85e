/*
 * Reads a RelatedTicket: a new instance and RelatedTicketFields.Value go to the shared
 * serializer's Read.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedTicket(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedTicket();
            AlrivanProtoBufSerializer.Read(item, RelatedTicketFields.Value, protoReader);
            return item;
        }
    }
}
