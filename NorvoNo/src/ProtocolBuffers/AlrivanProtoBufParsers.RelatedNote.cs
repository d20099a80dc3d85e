/*
 * Reads a RelatedNote: a new instance and its field table go to the shared serializer's Read.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelatedNote(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new RelatedNote();
            AlrivanProtoBufSerializer.Read(item, RelatedNoteFields.Value, protoReader);
            return item;
        }
    }
}
