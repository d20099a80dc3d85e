using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        /// <summary>
        /// Reads a PipelineStage: a new instance and its field table go to the shared serializer,
        /// with no post-read step.
        /// </summary>
        public static object ReadSinglePipelineStage(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new PipelineStage();
            AlrivanProtoBufSerializer.Read(item, PipelineStageFields.Value, protoReader);
            return item;
        }
    }
}
