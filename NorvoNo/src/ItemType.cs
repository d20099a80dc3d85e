/*
 * Item kinds: Single, which is zero, Aggregate, and an AddNew entry.
 */
namespace NorvoNo
{
    public enum ItemType
    {
        Single,
        Aggregate,
        AddNew
    }
}
