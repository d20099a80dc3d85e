/*
 * Reads a Referral by passing a new instance, its field table and the reader to the shared
 * serializer.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleReferral(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new Referral();
            AlrivanProtoBufSerializer.Read(item, ReferralFields.Value, protoReader);
            return item;
        }
    }
}
