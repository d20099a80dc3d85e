#if NETCOREAPP3_0
#nullable enable
#endif

namespace NorvoNo.DeviceContact
{
  public class DeviceAddressBook
  {
    public string? Id { get; set; }
    public string? Name { get; set; }
  }
}
