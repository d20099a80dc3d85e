/*
 * Applies dark mode updates, passing whether forced dark mode is enabled.
 */
namespace NorvoNo
{
    public interface IPlatformDarkModeHandler
    {
        void Update(bool forceDarkModeEnabled);
    }
}
