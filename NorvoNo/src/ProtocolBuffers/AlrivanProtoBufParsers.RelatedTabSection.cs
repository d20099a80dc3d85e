/*
 * Reads a RelatedTabSection and then calls its InitializeApiResponse overload, whose body is
 * empty, so the object is returned as the serializer left it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedTabSection(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedTabSection();
            AlrivanProtoBufSerializer.Read(item, RelatedTabSectionFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(RelatedTabSection x)
        {
        }
    }
}
