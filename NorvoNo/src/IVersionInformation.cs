/*
 * Exposes a four-part version number: major, minor, patch and build.
 */
namespace NorvoNo
{
    public interface IVersionInformation
    {
        int Major { get; }
        int Minor { get; }
        int Patch { get; }
        int Build { get; }
    }
}
