/*
 * View contract exposing a settable error message string.
 */
namespace NorvoNo
{
    public interface IErrorMessageView
    {
        string ErrorMessage { get; set; }
    }
}
