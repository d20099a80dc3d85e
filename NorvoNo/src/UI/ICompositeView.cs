/*
 * A view holding child views that can be added, inserted at an index, or removed.
 */
namespace NorvoNo.UI
{
    public interface ICompositeView : IGenericView
    {
        void AddSubview(IGenericView view);
        void AddSubviewAt(IGenericView view, int index);
        void RemoveSubview(IGenericView view);
        void RemoveAll();
    }
}
