/*
 * Reads an OrganisationDate by filling a new instance from the reader with its field table, with
 * no post-read step.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleOrganisationDate(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new OrganisationDate();
            AlrivanProtoBufSerializer.Read(item, OrganisationDateFields.Value, protoReader);
            return item;
        }
    }
}
