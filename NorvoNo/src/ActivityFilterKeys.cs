/*
 * String keys naming the past and upcoming activity filters.
 */
namespace NorvoNo
{
    public class ActivityFilterKeys
    {
        public const string Past = "Past";
        public const string Upcoming = "Upcoming";
    }
}
