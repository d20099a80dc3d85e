/*
 * Reads a PushRegistration from a protobuf reader, then passes PUSH_NOTIFICATION_SETTINGS, when
 * non-null, to its overload, which has an empty body and so changes nothing.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSinglePushRegistration(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new PushRegistration();
            AlrivanProtoBufSerializer.Read(item, PushRegistrationFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(PushRegistration x)
        {
        	if (x.PUSH_NOTIFICATION_SETTINGS != null)
        	{
        		InitializeApiResponse(x.PUSH_NOTIFICATION_SETTINGS);
        	}
        }
    }
}
