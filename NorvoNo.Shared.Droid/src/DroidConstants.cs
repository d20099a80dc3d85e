/*
 * Holds the asset paths of the three font files used on Android, as static strings.
 */
namespace NorvoNo.Shared.Droid
{
    public static class DroidConstants
    {
        public static string AlrivanFontPath = "fonts/alrivan.ttf";
        public static string AlrivanFontRegularPath = "fonts/DuplicateSans-Regular.otf";
        public static string AlrivanFontBoldPath = "fonts/DuplicateSans-Bold.otf";
    }
}
