/*
 * Checks a device contact against the minimum name rules for the chosen target record type. It
 * returns a localized "field required" message, or null when the contact passes. Validate handles
 * only Contact and Lead and throws NotImplementedException for any other type.
 */
using System;
using NorvoNo.Reference;
using NorvoNo.Validation;
using static NorvoNo.LocalizationExtensions;
using static NorvoNo.Validation.ValidationErrorExtensions;

namespace NorvoNo.DeviceContact
{
    public static class DeviceContactValidator
    {
        /// <summary>
        /// A null item is not guarded against here; both checks read its name properties directly.
        /// </summary>
        public static string Validate(DeviceContactDetail item, ObjectType objectType)
        {
            switch (objectType)
            {
                case ObjectType.Contact:
                    return ValidateAsContact(item);
                case ObjectType.Lead:
                    return ValidateAsLead(item);
                default:
                    throw new NotImplementedException(string.Format("{0} not supported by validator", objectType));
            }
        }

        private static string ValidateAsContact(DeviceContactDetail item)
        {
            // A contact needs at least one of first or last name. Only null or empty counts as
            // missing, so a name made only of spaces passes.
            if (string.IsNullOrEmpty(item.FirstName) && string.IsNullOrEmpty(item.LastName))
            {
                return new ValidationError
                {
                    ErrorType = ValidationErrorType.FieldRequired,
                    PropertyName = ResourceName.MESSAGE_CONTACT_DETAILS_FIRSTLAST_NAME.ToLocalized()
                }.ToLocalizedErrorMessage();
            }

            return null;
        }

        private static string ValidateAsLead(DeviceContactDetail item)
        {
            // A lead needs a last name; a first name alone is not enough, unlike the contact rule.
            if (string.IsNullOrEmpty(item.LastName))
            {
                return new ValidationError
                {
                    ErrorType = ValidationErrorType.FieldRequired,
                    PropertyName = ResourceName.MESSAGE_LEAD_DETIALS_LAST_NAME.ToLocalized()
                }.ToLocalizedErrorMessage();
            }

            // Null means no validation error.
            return null;
        }
    }
}
