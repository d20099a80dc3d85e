/*
 * Reads PushNotificationSettings and then calls its InitializeApiResponse overload, whose body is
 * empty, so the object is returned as the serializer left it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSinglePushNotificationSettings(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new PushNotificationSettings();
            AlrivanProtoBufSerializer.Read(item, PushNotificationSettingsFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(PushNotificationSettings x)
        {
        }
    }
}
