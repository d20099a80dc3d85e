/*
 * Compares two links, with separate checks for duplicates and for equality.
 */
namespace NorvoNo
{
    public interface IGenericLink
    {
        bool IsDuplicate(IGenericLink link);
        bool IsEqualLink(IGenericLink link);
    }
}
