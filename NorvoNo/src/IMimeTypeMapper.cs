/*
 * Maps a MIME type string to a platform-specific string.
 */
namespace NorvoNo
{
    public interface IMimeTypeMapper
    {
        string MapPlatform(string mimeType);
    }
}
