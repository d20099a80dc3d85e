/*
 * Reads PushRegistrationNotificationTypeSettings by filling a new instance from the reader with
 * its field table and returning it as object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSinglePushRegistrationNotificationTypeSettings(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new PushRegistrationNotificationTypeSettings();
            AlrivanProtoBufSerializer.Read(item, PushRegistrationNotificationTypeSettingsFields.Value, protoReader);
            return item;
        }
    }
}
