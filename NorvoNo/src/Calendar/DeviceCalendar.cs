/*
 * Id and name of one device calendar. The parameterless constructor leaves both null.
 */
namespace NorvoNo.Calendar
{
    public class DeviceCalendar
    {
        public DeviceCalendar()
        {
        }

        public DeviceCalendar(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; set; }

        public string Name { get; set; }
    }
}
