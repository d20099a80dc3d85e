using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        /// <summary>
        /// Reads a Pipeline by filling a new instance from the reader with PipelineFields.Value and
        /// returning it.
        /// </summary>
        public static object ReadSinglePipeline(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new Pipeline();
            AlrivanProtoBufSerializer.Read(item, PipelineFields.Value, protoReader);
            return item;
        }
    }
}
