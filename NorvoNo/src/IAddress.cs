/*
 * Describes an address as street, city, state, postcode and country strings.
 */
namespace NorvoNo
{
    public interface IAddress
    {
        string STREET { get; set; }

        string CITY { get; set; }

        string STATE { get; set; }

        string POSTCODE { get; set; }

        string COUNTRY { get; set; }
    }
}
