/*
 * Supplies a culture name as a string through GetCultureName.
 */
namespace NorvoNo
{
    public interface ICultureProvider
    {
        string GetCultureName();
    }
}
