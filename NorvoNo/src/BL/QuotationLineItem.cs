/*
 * Read-only quotation line item shape that adds pricebook, discount and list price to the
 * opportunity line item's fields, all as object-typed getters.
 */
namespace NorvoNo.BL
{
    public class QuotationLineItem
    {
        public object QUOTE_ID { get; }
        public object PRICEBOOK_ID { get; }
        public object CURRENCY_CODE { get; }
        public object PRICEBOOK_ENTRY_ID { get; }
        public object SORT_ORDER { get; }
        public object QUANTITY { get; }
        public object UNIT_PRICE { get; }
        public object DISCOUNT { get; }
        public object LIST_PRICE { get; }
    }
}
