/*
 * View contract with separate Load and UpdateView calls, neither taking arguments.
 */
namespace NorvoNo
{
    public interface ILoadableView
    {
        void Load();

        void UpdateView();
    }
}
