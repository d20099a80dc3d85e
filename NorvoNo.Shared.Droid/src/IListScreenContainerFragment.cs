/*
 * List fragment settings: a default search query and a recently-viewed list model flag.
 */
namespace NorvoNo.Shared.Droid
{
    public interface IListScreenContainerFragment
    {
        string DefaultSearchQuery { get; set; }
        bool UseRecentlyViewedListModel { get; set; }
    }
}
