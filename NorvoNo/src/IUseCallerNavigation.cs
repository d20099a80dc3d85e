using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// Holds a settable Xamarin.Forms navigation that belongs to the caller.
    /// </summary>
    public interface IUseCallerNavigation
    {
        INavigation CallerNavigation { get; set; }
    }
}
