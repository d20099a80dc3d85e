/*
 * View contract that shows a validation error or hides the current one.
 */
using NorvoNo.Validation;

namespace NorvoNo
{
    public interface IValidationErrorView
    {
        void ShowError(ValidationError validationError);

        void HideError();
    }
}
