/*
 * Read-only product shape with two object-typed, getter-only properties.
 */
namespace NorvoNo.BL
{
    public class Product
    {
        public object PRODUCT_ID { get; }
        public object ACTIVE { get; }
    }
}
