/*
 * Reads a ProjectTag; its PROJECT_ID is set later by the parent project's InitializeApiResponse
 * overload.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleProjectTag(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new ProjectTag();
            AlrivanProtoBufSerializer.Read(item, ProjectTagFields.Value, protoReader);
            return item;
        }
    }
}
