/*
 * Read-only opportunity line item shape: each property is an object-typed getter, with no setter
 * or constructor to assign it.
 */
namespace NorvoNo.BL
{
    public class OpportunityLineItem
    {
        public object OPPORTUNITY_ID { get; }
        public object CURRENCY_CODE { get; }
        public object PRICEBOOK_ENTRY_ID { get; }
        public object SORT_ORDER { get; }
        public object QUANTITY { get; }
        public object UNIT_PRICE { get; }
        public object SERVICE_DATE { get; }
    }
}
