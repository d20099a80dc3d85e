/*
 * Exposes a selection id and redeclares the equality members on the interface.
 */
namespace NorvoNo
{
    public interface IBulkSelection
    {
        long SelectionId { get; }

        new int GetHashCode();
        new bool Equals(object obj);
    }
}
