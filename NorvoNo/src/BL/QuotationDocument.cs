/*
 * Read-only pairing of a quote identifier with a file identifier.
 */
namespace NorvoNo.BL
{
    public class QuotationDocument
    {
        public object QUOTE_ID { get; }
        public object FILE_ID { get; }
    }
}
