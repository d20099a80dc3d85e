/*
 * Reads an OrganisationTag from the reader with its field table; the parent organisation's
 * overload later sets its ORGANISATION_ID.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleOrganisationTag(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new OrganisationTag();
            AlrivanProtoBufSerializer.Read(item, OrganisationTagFields.Value, protoReader);
            return item;
        }
    }
}
