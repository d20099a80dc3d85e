/*
 * Reads a Permissions object from a protobuf reader, then passes USER_PERMISSIONS, when it is
 * non-null, to its own InitializeApiResponse overload before returning the object.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSinglePermissions(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new Permissions();
            AlrivanProtoBufSerializer.Read(item, PermissionsFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(Permissions x)
        {
        	if (x.USER_PERMISSIONS != null)
        	{
        		InitializeApiResponse(x.USER_PERMISSIONS);
        	}
        }
    }
}
