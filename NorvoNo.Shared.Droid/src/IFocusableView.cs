/*
 * View that can be asked to take focus through Focus.
 */
namespace NorvoNo.Shared.Droid
{
    public interface IFocusableView
    {
        void Focus();
    }
}
