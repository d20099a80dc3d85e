/*
 * Exposes a base path string used for animations.
 */
namespace NorvoNo
{
    public interface IAnimationBasePath
    {
        string BasePath { get; }
    }
}
