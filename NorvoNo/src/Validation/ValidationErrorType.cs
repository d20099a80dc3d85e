/*
 * Reasons a field can fail validation: required values, length, format, duplicates, team or
 * individual permissions, and value ranges or expiry.
 */
namespace NorvoNo.Validation
{
    public enum ValidationErrorType
    {
        /// <summary>
        /// None is 0, so it is the default value of an unset field.
        /// </summary>
        None,
        FieldRequired,
        FieldLengthExceeded,
        InvalidEmail,
        DuplicatesNotAllowed,
        DuplicateValueNotAllowed,
        InvalidWebsite,
        InvalidPhoneNumber,
        InvalidCountry,
        PermissionsIncorrectTeam,
        PermissionsIncorrectIndividual,
        FieldRequiredIfAnotherSpecified,
        InvalidNumberLength,
        InvalidValue,
        InsufficientValue,
        ExcessValue,
        ExpiredValue,
        NotSupportedValue
    }
}
