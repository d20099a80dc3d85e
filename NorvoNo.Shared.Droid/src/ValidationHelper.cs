/*
 * Validates an EditText's text through Validator and, on failure, puts a localized message for the
 * first error into the field's Error property. Messages come from resource strings keyed by the
 * error type name and are filled with the property's localized name, a maximum length or the
 * offending value. FormInvalidMessage supplies the generic form-level text.
 */
using System;
using Android.Content;
using System.Linq;
using Android.Widget;
using NorvoNo.Validation;

namespace NorvoNo.Shared.Droid
{
	public static class ValidationHelper
	{
		#region Methods
		public static bool IsFieldValid (Context context, ref EditText editor, ValidationType validationType, ResourceName propertyResourceName = ResourceName.UnknownError, bool isRequired = false, int maxLength = 0)
		{			
			IResourceProvider resourceProvider = ServiceContainer.Resolve<IResourceProvider>();
			var validationErrors = Validator.Validate (editor.Text, validationType, propertyResourceName, isRequired, maxLength);
			// Only the first error is shown. The result is false when any error exists; on success
			// it is true and Error is left untouched.
			if (validationErrors.Any ()) {
				var firstError = validationErrors.First ();
				string errorMessage;
				switch (firstError.ErrorType) {
				case ValidationErrorType.FieldRequired:
					// The template receives the property's localized name as argument 0.
					errorMessage = string.Format (resourceProvider.GetLocalizedString (ValidationErrorType.FieldRequired.ToString ()), resourceProvider.GetLocalizedString (propertyResourceName.ToString ()));
					break;
				case ValidationErrorType.FieldLengthExceeded:
					// Example: the length-exceeded template gets the field name as {0} and
					// firstError.MaxLength as {1}.
					errorMessage = string.Format (resourceProvider.GetLocalizedString (ValidationErrorType.FieldLengthExceeded.ToString ()), resourceProvider.GetLocalizedString(propertyResourceName.ToString()), firstError.MaxLength);
					break;
				case ValidationErrorType.InvalidValue:
					errorMessage = string.Format (ValidationErrorType.InvalidValue.ToLocalized(),propertyResourceName.ToLocalized(), firstError.PropertyValue);
					break;
				case ValidationErrorType.InsufficientValue:
				case ValidationErrorType.ExcessValue:
				case ValidationErrorType.ExpiredValue:
				case ValidationErrorType.NotSupportedValue:
					// These four types pass only the offending value, as argument 0; the property
					// name is not supplied.
					errorMessage = string.Format(resourceProvider.GetLocalizedString(firstError.ErrorType.ToString()), firstError.PropertyValue.ToString());
					break;
				default:
					// Error types not listed above fall back to a generic invalid-value string
					// from Android resources.
					errorMessage = context.Resources.GetText (Resource.String.InvalidFieldValue);
					break;
				}
				editor.Error = errorMessage;
				return false;
			}
			return true;
		}

		public static string FormInvalidMessage (Context context)
		{
			return context.Resources.GetText (Resource.String.PleaseCorrectErrors);
		}
		#endregion
	}
}
