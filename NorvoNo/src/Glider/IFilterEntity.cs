/*
 * Read-only contract exposing a string Title and a string Id.
 */
namespace NorvoNo.Glider
{
    public interface IFilterEntity
    {
        string Title { get; }
        string Id { get; }
    }
}
