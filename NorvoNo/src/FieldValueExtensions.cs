/*
 * Picks one display string from a field value, checking date, decimal, boolean, string list and
 * single string in that order, so the first set one wins; a null field value gives null.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;

namespace NorvoNo {
    public static class FieldValueExtensions {
        public static string ToDisplayValue(this FieldValue fieldValue) {
            if (fieldValue == null)
                return null;

            if (fieldValue.DATE_VALUE != null) {
                if (fieldValue.DATE_VALUE == null) {
                    return null;
                }
                return fieldValue.DATE_VALUE.GetValueOrDefault().ToDetailDateString();
            }

            if (fieldValue.DECIMAL_VALUE.HasValue) {
                return fieldValue.DECIMAL_VALUE.ToString();
            }

            if (fieldValue.BOOLEAN_VALUE.HasValue) {
                return fieldValue.BOOLEAN_VALUE.ToString();
            }

            if (fieldValue.STRING_VALUES != null) {
                // Joined with a bare comma, e.g. ["a", "b"] gives "a,b".
                return string.Join(",", fieldValue.STRING_VALUES);
            }

            return fieldValue.STRING_VALUE;
        }
    }
}
