/*
 * Checks single field values, lists of values for duplicates, and pairs of fields that depend on
 * each other, returning ValidationError objects for ValidationErrorExtensions to turn into text.
 * Single-field checks run in order: blank handling first, then the format for email or website,
 * then length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.Validation;
using NorvoNo.BL;



namespace NorvoNo.Validation
{
	public static class Validator
	{
		public static IEnumerable<ValidationError> Validate(string value, ValidationType validationType, 
			ResourceName propertyName, bool isRequired, int maxLength = 0)
		{
			// The property name is localized first, so errors carry display text.
			return Validate(value, validationType, propertyName.ToLocalized(), isRequired, maxLength);
		}

		public static IEnumerable<ValidationError> Validate(string value, ValidationType validationType, 
			string propertyName, bool isRequired, int maxLength = 0)
		{
			List<ValidationError> errors = new List<ValidationError>();
			try
			{
				// A blank optional value passes before any format or length check.
				if (!isRequired && string.IsNullOrWhiteSpace(value))
				{
					return errors;
				}

				// A blank required value gives exactly one FieldRequired error and stops.
				if (isRequired && string.IsNullOrWhiteSpace(value))
				{
					errors.Add(new ValidationError
					{
						ErrorType = ValidationErrorType.FieldRequired,
						PropertyName = propertyName,
						PropertyValue = value,
						MaxLength = maxLength
					});
					return errors;
				}

				// Only Email and Website get a format check; other types go straight to the length
				// check.
				switch (validationType)
				{
					case ValidationType.Email:
						{
							if (!UtilityFunctions.IsValidEmailAddress(value))
							{
								errors.Add(new ValidationError
								{
									ErrorType = ValidationErrorType.InvalidEmail,
									PropertyName = propertyName,
									PropertyValue = value,
									MaxLength = maxLength
								});
							}
							break;
						}
					case ValidationType.Website:
						{
							if (!UtilityFunctions.IsValidURL(value))
							{
								errors.Add(new ValidationError
								{
									ErrorType = ValidationErrorType.InvalidWebsite,
									PropertyName = propertyName,
									PropertyValue = value,
									MaxLength = maxLength
								});
							}
							break;
						}
				}

				//CHECK IF LENGTH EXCEEDED
				if (!IsLengthOk(value, maxLength))
				{
					// Length is checked even after a format error, so one value can produce two
					// errors.
					errors.Add(new ValidationError
					{
						ErrorType = ValidationErrorType.FieldLengthExceeded,
						PropertyName = propertyName,
						PropertyValue = value,
						MaxLength = maxLength
					});
				}
			}
			catch (Exception ex)
			{
                // On an exception the warning is reported and a generic error is added after any
                // errors already collected.
                AlrivanServices.CrashReporter.ReportWarning(ex);
                errors.Add(new ValidationError
				{
					ErrorType = ValidationErrorType.FieldRequired,
					PropertyName = ResourceName.ERROR_GENERAL.ToLocalized(),
					PropertyValue = "",
					MaxLength = maxLength
				});
			}
			return errors;
		}

		public static ValidationError DuplicatesValidate(string[] toValidate, ResourceName propertyResourceName, bool ignoreCase)
		{
			// Null or empty input gives null, meaning no error.
			if (toValidate == null || toValidate.Length == 0) {
				return null;
			}

			// The value per key is false after the first sighting and true once a repeat has been
			// recorded, so each repeated value is listed once. With ignoreCase and "a", "A", "a":
			// "a" is stored false, "A" is listed and the key set true, the last "a" is skipped,
			// giving "A".
			var checkDictionary = new Dictionary<string, bool>();
			var duplicates = new List<string>();
			foreach (var value in toValidate) {
				// Null and empty entries are never counted.
				if (!string.IsNullOrEmpty(value)) {
					var reference = ignoreCase ? value.ToLower () : value;
					var isDuplicate = checkDictionary.ContainsKey (reference);
					if (isDuplicate && !checkDictionary [reference]) {
						duplicates.Add (value);
					}
					checkDictionary [reference] = isDuplicate;
				}
			}

			if (duplicates.Count > 0) {
				return new ValidationError {
					ErrorType = ValidationErrorType.DuplicatesNotAllowed,
					PropertyName = propertyResourceName.ToLocalized(),
					PropertyValue = string.Join (",", duplicates)
				};
			}

			return null;
		}

		/// <summary>
		/// In the default mode value1 is required when value2 is set; any other mode requires
		/// value2 when value1 is set. Each error names the empty field and the filled one.
		/// </summary>
		public static IEnumerable<ValidationError> TwoFieldValidate(string value1, ResourceName propertyResourceName1, 
			string value2, ResourceName propertyResourceName2, TwoFieldValidationType validationType = TwoFieldValidationType.Value1RequiredIfValue2Specified)
		{
			List<ValidationError> errors = new List<ValidationError>();

			if (validationType == TwoFieldValidationType.Value1RequiredIfValue2Specified)
			{
				if (!string.IsNullOrWhiteSpace(value2) && string.IsNullOrWhiteSpace(value1))
				{
					errors.Add(new ValidationError
					{
						ErrorType = ValidationErrorType.FieldRequiredIfAnotherSpecified,
						PropertyName = propertyResourceName1.ToLocalized(),
						OtherPropertyName = propertyResourceName2.ToLocalized()
					});
				}
			}
			else if (!string.IsNullOrWhiteSpace(value1) && string.IsNullOrWhiteSpace(value2))
			{
				errors.Add(new ValidationError
				{
					ErrorType = ValidationErrorType.FieldRequiredIfAnotherSpecified,
					PropertyName = propertyResourceName2.ToLocalized(),
					OtherPropertyName = propertyResourceName1.ToLocalized()
				});
			}
			
			return errors;
		}

		#region private methods

		private static bool IsLengthOk(string value, int maxLength)
		{
			//0 means no limit
			if (maxLength == 0)
				return true;
			// A negative limit makes every value reaching this check fail.
			return (maxLength > 0 && value.Length <= maxLength);
		}


		#endregion

	}
}
