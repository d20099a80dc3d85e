/*
 * Protobuf row for a quote's line item in a related list, with ids, edit and delete flags and
 * display-ready formatted strings for price, total, quantity and discount.
 */
namespace NorvoNo.BL
{
    using System;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class RelatedQuotationLineItem : RelatedItem
    {
        [ProtoMember(1)]
        public long RECORD_ID { get; set; }

        [ProtoMember(2)]
        public bool CAN_EDIT { get; set; }

        [ProtoMember(3)]
        public bool CAN_DELETE { get; set; }

        [ProtoMember(4)]
        public string PRODUCT_NAME { get; set; }

        /// <summary>
        /// Tags jump from 4 to 9; protobuf matches members by tag number, so renumbering breaks
        /// reading data already serialized.
        /// </summary>
        [ProtoMember(9)]
        public long QUOTE_ID { get; set; }

        [ProtoMember(10)]
        public long PRODUCT_ID { get; set; }

        [ProtoMember(11)]
        public string UNIT_PRICE_FORMATTED { get; set; }

        [ProtoMember(12)]
        public string TOTAL_PRICE_FORMATTED { get; set; }

        [ProtoMember(13)]
        public string QUANTITY_FORMATTED { get; set; }

        [ProtoMember(14)]
        public string DISCOUNT_FORMATTED { get; set; }
    }
}
