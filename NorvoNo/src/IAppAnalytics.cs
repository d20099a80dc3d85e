/*
 * Analytics contract for recording screen views and category-and-action events.
 */
namespace NorvoNo
{
    public interface IAppAnalytics
    {
        void TrackScreen(string screenName);

        void TrackEvent(string category, string action);
    }
}
