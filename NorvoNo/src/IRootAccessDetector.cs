/*
 * Exposes a read-only IsRooted flag.
 */
namespace NorvoNo
{
    public interface IRootAccessDetector
    {
        bool IsRooted { get; }
    }
}
