/*
 * Reads PushNotificationDeviceSettings by handing a new instance and its field table to the shared
 * serializer, then returns the filled object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSinglePushNotificationDeviceSettings(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new PushNotificationDeviceSettings();
            AlrivanProtoBufSerializer.Read(item, PushNotificationDeviceSettingsFields.Value, protoReader);
            return item;
        }
    }
}
