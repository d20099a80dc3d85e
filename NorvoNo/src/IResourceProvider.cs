/*
 * Looks up localized strings, either directly or through a Try variant that reports success.
 */
namespace NorvoNo
{
    public interface IResourceProvider
    {
        string GetLocalizedString(string inputString);
        bool TryGetLocalizedString(string inputString, out string outputString);
    }
}
