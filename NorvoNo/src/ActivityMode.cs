/*
 * Two activity time filters: past or upcoming.
 */
namespace NorvoNo
{
    public enum ActivityMode
    {
        Past,
        Upcoming
    }
}
