/*
 * Two values, Cleanup and Dispose, with no other members.
 */
namespace NorvoNo
{
    public enum CleanupText
    {
        Cleanup,
        Dispose
    }
}
