/*
 * Known deep link targets; AudioRecorder is zero, then Login and Search.
 */
namespace NorvoNo
{
    public enum KnownDeepLinkPath
    {
        AudioRecorder,
        Login,
        Search
    }
}
