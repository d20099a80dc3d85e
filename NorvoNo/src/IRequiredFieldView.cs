/*
 * View contract exposing a settable flag that marks the field required.
 */
namespace NorvoNo
{
    public interface IRequiredFieldView
    {
        bool IsRequired { get; set; }
    }
}
