/*
 * Optional app features that can be referred to by name: card scanner, app rating.
 */
namespace NorvoNo.Utility
{
    public enum Feature
    {
        BusinessCardScanner,
        AppRating
    }
}
