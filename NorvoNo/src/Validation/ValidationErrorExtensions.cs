/*
 * Turns validation errors into localized text. The list form joins each error's own message one
 * per line, and each type picks its text and fills in property name, maximum length or value as
 * its format needs.
 */
using System.Linq;
using System.Text;
using System.Collections.Generic;


namespace NorvoNo.Validation
{
	public static class ValidationErrorExtensions
	{
		/// <summary>
		/// The text kept under the error type's name, the same key its ResourceName member has.
		/// </summary>
		public static string ToLocalized(this ValidationErrorType errorType)
		{
			// The error type's name is used as the lookup key.
			return errorType.ToString().ToLocalized();
		}

		public static string ToLocalizedErrorMessage(this IEnumerable<ValidationError> errors)
		{
			if (!errors.Any())
				return ResourceName.ERROR_GENERAL.ToLocalized();

			StringBuilder message = new StringBuilder();
			foreach (var error in errors)
			{
				// AppendLine leaves a line break after the last message as well.
				message.AppendLine(error.ToLocalizedErrorMessage());
			}
			return message.ToString();
		}

		public static string ToLocalizedErrorMessage(this ValidationError error)
		{
			switch (error.ErrorType)
			{
				case ValidationErrorType.FieldRequired:
					// The format gets the property name as its first argument.
					return string.Format(ValidationErrorType.FieldRequired.ToLocalized(), error.PropertyName);
				case ValidationErrorType.FieldLengthExceeded:
					// Arguments are property name then maximum length.
					return string.Format(ValidationErrorType.FieldLengthExceeded.ToLocalized(), error.PropertyName, error.MaxLength);
				case ValidationErrorType.DuplicatesNotAllowed:
					// PropertyValue here is the comma-joined duplicates from DuplicatesValidate.
					return string.Format(ValidationErrorType.DuplicatesNotAllowed.ToLocalized(), error.PropertyName, error.PropertyValue);
				case ValidationErrorType.InvalidEmail:
				case ValidationErrorType.InvalidWebsite:
				case ValidationErrorType.InvalidPhoneNumber:
					// These three types have fixed text with no field details.
					return error.ErrorType.ToLocalized();
				case ValidationErrorType.FieldRequiredIfAnotherSpecified:
					return string.Format(ResourceName.ERROR_FIELD_REQUIRED_IF_ANOTHER_SPECIFIED.ToLocalized(), error.PropertyName, error.OtherPropertyName.ToLocalized());
				case ValidationErrorType.PermissionsIncorrectIndividual:
				case ValidationErrorType.PermissionsIncorrectTeam:
					return ResourceName.ERROR_PERMISSIONS_INCORRECT.ToLocalized();
				case ValidationErrorType.InvalidCountry:
					return ResourceName.ERROR_PROPER_COUNTRY.ToLocalized();
				case ValidationErrorType.InvalidNumberLength:					
					// MaxLength is used as the only format argument.
					return string.Format(ResourceName.ERROR_INVALID_LENGTH_PHONE.ToLocalized(), error.MaxLength);
				default:
					// Any type not listed falls back to the general error.
					return ResourceName.ERROR_GENERAL.ToLocalized();
			}

		}
	}
}
