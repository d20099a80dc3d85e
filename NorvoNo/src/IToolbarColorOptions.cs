using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// A page that tells the platform toolbar which colour to tint its item icons with.
    /// </summary>
    public interface IToolbarColorOptions
    {
        Color ToolbarItemTintColor { get; }
    }
}
