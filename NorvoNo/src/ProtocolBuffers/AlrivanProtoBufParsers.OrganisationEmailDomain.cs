/*
 * Reads an OrganisationEmailDomain: a new instance and its field table go to the shared
 * serializer, and the result is returned as object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleOrganisationEmailDomain(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new OrganisationEmailDomain();
            AlrivanProtoBufSerializer.Read(item, OrganisationEmailDomainFields.Value, protoReader);
            return item;
        }
    }
}
