/*
 * Callback contract notified through DataLoaded, which takes no arguments.
 */
namespace NorvoNo.Glider
{
    public interface IListViewModelCallback
    {
        void DataLoaded();
    }
}
