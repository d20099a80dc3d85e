/*
 * Read-only pricebook entry shape tying product, pricebook and currency to a price; all six
 * properties are object-typed getters.
 */
namespace NorvoNo.BL
{
    public class PricebookEntry
    {
        public object PRICEBOOK_ENTRY_ID { get; }
        public object PRODUCT_ID { get; }
        public object PRICEBOOK_ID { get; }
        public object CURRENCY_CODE { get; }
        public object PRICE { get; }
        public object ACTIVE { get; }
    }
}
