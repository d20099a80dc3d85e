/*
 * Defines the AppPlatform enum and an interface that reports the platform, extension and test
 * modes, library and cache paths, version info and how the app was installed.
 */
namespace NorvoNo
{
    public enum AppPlatform
    {
        Android,
        iOS,
        /// <summary>
        /// IOS and Ios share iOS's value, so all three compare equal.
        /// </summary>
        IOS = iOS,
        Ios = iOS
    }

    public interface IPlatformResolver
    {
        AppPlatform Platform { get; }
        string ApiPlatformDescription { get; }
        bool IsDynamicCodeGenerationSupported { get; }
        bool IsExtension { get; }
        bool IsUITest { get; }
        bool IsUnitTest { get; }
        StandardApp StandardApp { get; }
        string LibraryPath { get; }
        string CachePath { get; }
        IVersionInformation VersionInfo { get; }
        bool WasInstalledPrivately { get; }
    }
}
