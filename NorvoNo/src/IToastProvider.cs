using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// Shows toast messages, optionally with a custom duration.
    /// </summary>
    public interface IToastProvider
    {
	    void ShowToast(string message);

        void ShowToast(string message, CustomToastDuration duration);
    }
}
