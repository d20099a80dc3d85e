/*
 * Validate returns the errors found for a validation type and whether a value is required.
 */
using System.Collections.Generic;
using NorvoNo.Validation;

namespace NorvoNo.Presentation
{
    public interface IValidatableElement
    {
        IEnumerable<ValidationError> Validate(ValidationType validationType, bool isRequired);
    }
}
