/*
 * Reads a RelatedEmail: a new instance and RelatedEmailFields.Value go to the shared serializer,
 * with no post-read step.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedEmail(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedEmail();
            AlrivanProtoBufSerializer.Read(item, RelatedEmailFields.Value, protoReader);
            return item;
        }
    }
}
