/*
 * Reads a RelatedStageHistory: a new instance and its field table go to the shared serializer,
 * with no post-read step.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedStageHistory(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedStageHistory();
            AlrivanProtoBufSerializer.Read(item, RelatedStageHistoryFields.Value, protoReader);
            return item;
        }
    }
}
