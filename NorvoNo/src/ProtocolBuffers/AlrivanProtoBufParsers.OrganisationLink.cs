/*
 * Reads an OrganisationLink by passing a new instance, OrganisationLinkFields.Value and the reader
 * to the shared serializer's Read.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleOrganisationLink(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new OrganisationLink();
            AlrivanProtoBufSerializer.Read(item, OrganisationLinkFields.Value, protoReader);
            return item;
        }
    }
}
