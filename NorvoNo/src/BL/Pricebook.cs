/*
 * Read-only pricebook shape with three object-typed, getter-only properties.
 */
namespace NorvoNo.BL
{
    public class Pricebook
    {
        public object PRICEBOOK_ID { get; }
        public object IS_STANDARD { get; }
        public object ACTIVE { get; }
    }
}
