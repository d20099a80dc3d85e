/*
 * Reads a RelatedLead: a new instance and RelatedLeadFields.Value go to the shared serializer,
 * with no post-read step.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedLead(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedLead();
            AlrivanProtoBufSerializer.Read(item, RelatedLeadFields.Value, protoReader);
            return item;
        }
    }
}
