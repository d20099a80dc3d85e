/*
 * Constant event category strings; the Intro value is lowercase.
 */
namespace NorvoNo
{
    public static class EventCategory
    {
        public const string Login = "Login";
        public const string Intro = "intro";
    }
}
