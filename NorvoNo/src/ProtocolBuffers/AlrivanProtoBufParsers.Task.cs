/*
 * Reads a Task from a protobuf reader, then runs the Task overload of InitializeApiResponse on it
 * before returning it as object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleTask(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new Task();
            AlrivanProtoBufSerializer.Read(item, TaskFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }
    }
}
