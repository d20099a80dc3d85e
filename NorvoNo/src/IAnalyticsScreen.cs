/*
 * Lets a screen supply the name analytics should record for it.
 */
namespace NorvoNo
{
    public interface IAnalyticsScreen
    {
        string AnalyticsScreenName { get; }
    }
}
