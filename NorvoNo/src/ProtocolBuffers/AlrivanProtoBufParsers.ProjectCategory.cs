/*
 * Reads a ProjectCategory by filling a new instance from the reader with its field table and
 * returning it.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleProjectCategory(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new ProjectCategory();
            AlrivanProtoBufSerializer.Read(item, ProjectCategoryFields.Value, protoReader);
            return item;
        }
    }
}
