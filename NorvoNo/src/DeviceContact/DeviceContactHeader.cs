/*
 * Summary of one device contact: id, name, organisation and raw avatar bytes.
 */
namespace NorvoNo.DeviceContact
{
    public class DeviceContactHeader
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Organisation { get; set; }

        public byte[] RawAvatarBytes { get; set; }
    }
}
