/*
 * Shows calendar entries either as search results or as same-day entries.
 */
namespace NorvoNo
{
    public enum CalendarEntryDisplayMode
    {
        SearchResults,
        SameDayEntries
    }
}
