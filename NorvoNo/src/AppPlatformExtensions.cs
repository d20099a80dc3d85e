/*
 * Lowercases the enum name to make the platform string, and the UTM source is that string with
 * "app" appended.
 */
using System;

namespace NorvoNo
{
    public static class AppPlatformExtensions
    {
        public static string ToPlatformString(this AppPlatform appPlatform)
        {
            return appPlatform.ToString().ToLower();
        }

        public static string ToUTMSource(this AppPlatform appPlatform)
        {
            return ToPlatformString(appPlatform) + "app";
        }
    }
}
