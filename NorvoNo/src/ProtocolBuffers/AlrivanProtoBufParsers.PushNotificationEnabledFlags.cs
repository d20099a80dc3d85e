/*
 * Reads PushNotificationEnabledFlags from the reader with its field table, returning the new
 * instance typed as object, with no post-read step.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSinglePushNotificationEnabledFlags(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new PushNotificationEnabledFlags();
            AlrivanProtoBufSerializer.Read(item, PushNotificationEnabledFlagsFields.Value, protoReader);
            return item;
        }
    }
}
