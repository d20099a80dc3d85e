/*
 * Format checks a field may need: none, email, website, phone or country.
 */
namespace NorvoNo.Validation
{
    public enum ValidationType
    {
        None,
        Email,
        Website,
        Phone,
        Country
    }
}
