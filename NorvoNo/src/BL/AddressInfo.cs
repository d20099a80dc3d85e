/*
 * Plain postal address with five string parts, implementing IAddress.
 */
namespace NorvoNo.BL
{
    public class AddressInfo : IAddress
    {
        public string STREET { get; set; }
        public string CITY { get; set; }
        public string STATE { get; set; }
        public string POSTCODE { get; set; }
        public string COUNTRY { get; set; }

        public override string ToString()
        {
            // Uses the ToSingleLineString extension for IAddress to produce a one-line form.
            return this.ToSingleLineString();
        }
    }
}
