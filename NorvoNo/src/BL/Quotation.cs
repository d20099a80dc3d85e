/*
 * Read-only quotation shape; all six properties are object-typed getters, and nothing in the class
 * sets them.
 */
namespace NorvoNo.BL
{
    public class Quotation
    {
        public object QUOTE_ID { get; }
        public object OPPORTUNITY_ID { get; }
        public object ORGANISATION_ID { get; }
        public object SHIPPING_HANDLING { get; }
        public object TAX { get; }
        public object QUOTE_STATUS { get; }
    }
}
