/*
 * Holds one validation failure, naming the field, its value, any length limit, the error type and
 * optional text, with a generic fallback instance.
 */
using NorvoNo.BL;

namespace NorvoNo.Validation
{
	public class ValidationError
	{
		public string PropertyName { get; set; }

		public string OtherPropertyName { get; set; } //For two fields validation

		public object PropertyValue { get; set; }

		public object AutoCorrectedValue { get; set; }

		public int MaxLength { get; set; }

		public ValidationErrorType ErrorType { get; set; }

		public string Message { get; set; }

		/// <summary>
		/// Uses the field-required type with the general error text as field name, so its message
		/// reads as that name being required.
		/// </summary>
		public static ValidationError GenericError()
		{
			return new ValidationError
			{
				ErrorType = ValidationErrorType.FieldRequired,
				PropertyName = ResourceName.ERROR_GENERAL.ToLocalized(),
				PropertyValue = "",
				MaxLength = 255
			};
		}

		public override int GetHashCode()
		{
			// The hash comes only from PropertyValue, so it throws when that value is null.
			return PropertyValue.GetHashCode();
		}
	}
}
