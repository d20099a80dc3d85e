/*
 * Android list adapter that can also be told to reload its data.
 */
namespace NorvoNo.Shared.Droid
{
    public interface IBaseListAdapter : Android.Widget.IListAdapter
    {
        void Reload();
    }
}
