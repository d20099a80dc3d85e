/*
 * Moves custom-field values between FieldDataHolder objects and plain Field lists, and tests or
 * formats a holder's value by its field type. A holder and a field match when FIELD_ID is equal
 * and FIELD_FOR is equal ignoring case. GetCustomFieldValues fills holders from stored fields.
 * SetCustomFieldValues writes holders back, updating matched fields and appending new ones only
 * when they have a value. Every copy goes through CopyCustomFieldValuesFrom, which copies all
 * value slots whatever the type and gives the target its own STRING_VALUES list.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using System.Linq;

namespace NorvoNo
{
    public static class CustomFieldExtensions
    {
        /// <summary>
        /// A null holder counts as empty, and a field type not listed counts as not empty. With
        /// checkBoolForFalse set, a checkbox holding false counts as empty, as well as an unset
        /// one.
        /// </summary>
        public static bool CustomFieldValueIsEmpty(this FieldDataHolder fieldDataHolder, bool checkBoolForFalse = false)
        {
            var isEmpty = true;

            if (fieldDataHolder != null)
            {
                switch (fieldDataHolder.FieldType)
                {
                    case FieldType.TEXT:
                    case FieldType.TEXTAREA:
                    case FieldType.COLOR_HEX:
                    case FieldType.DROPDOWN:
                    case FieldType.URL:
                    case FieldType.EMAIL:
                        return string.IsNullOrEmpty(fieldDataHolder.FieldValue.STRING_VALUE);
                    case FieldType.DATE:
                    case FieldType.DATETIME:
                        return !fieldDataHolder.FieldValue.DATE_VALUE.HasValue;
                    case FieldType.CURRENCY:
                    case FieldType.NUMERIC:
                    case FieldType.YEAR:
                        return !fieldDataHolder.FieldValue.DECIMAL_VALUE.HasValue;
                    case FieldType.CHECKBOX:
                        if (checkBoolForFalse)
                        {
                            return fieldDataHolder.FieldValue.BOOLEAN_VALUE.HasValue ? !fieldDataHolder.FieldValue.BOOLEAN_VALUE.Value : true;
                        }
                        return !fieldDataHolder.FieldValue.BOOLEAN_VALUE.HasValue;
                    case FieldType.MULTISELECT:
                        // A null or zero-length selection list counts as empty.
                        return !(fieldDataHolder.FieldValue.STRING_VALUES?.Any() ?? false);
                    default:
                        return false;
                }
            }

            return isEmpty;
        }

        public static void GetCustomFieldValues(this List<FieldDataHolder> fieldDataHolders, List<Field> fieldValues)
        {
            if (fieldValues != null)
            {
                foreach (var fieldDataHolder in fieldDataHolders)
                {
                    var fieldMeta = fieldDataHolder.FieldDefinition;
                    // If several fields match, the first one is used; a holder with no match keeps
                    // its current values.
                    var existingField = fieldValues.FirstOrDefault(x => x.FIELD_ID == fieldMeta.CUSTOM_FIELD_ID && string.Equals(x.FIELD_FOR, fieldMeta.FIELD_FOR, StringComparison.OrdinalIgnoreCase));
                    if (existingField != null)
                    {
                        fieldDataHolder.FieldValue.CopyCustomFieldValuesFrom(existingField);
                    }
                }
            }
        }

        public static void CopyCustomFieldValuesFrom(this Field toField, Field fromField)
        {
            if (fromField != null)
            {
                toField.STRING_VALUE = fromField.STRING_VALUE;
                toField.BOOLEAN_VALUE = fromField.BOOLEAN_VALUE;
                toField.DECIMAL_VALUE = fromField.DECIMAL_VALUE;
                toField.DATE_VALUE = fromField.DATE_VALUE;
                // ToList gives the target its own list, so later edits to one field's selections
                // don't reach the other; null stays null.
                toField.STRING_VALUES = fromField.STRING_VALUES?.ToList();
            }
        }

        public static void SetCustomFieldValues(this List<FieldDataHolder> fieldDataHolders, List<Field> fields)
        {
            // A null list makes this a no-op; fields is changed in place, and no new list is
            // returned.
            if (fields != null)
            {
                //create a copy of the list options
                var pendingFields = fields.ToList();

                //copy over all the custom fields from the fieldDataHolder -- update if a value already exists
                foreach (var fieldDataHolder in fieldDataHolders)
                {
                    var fieldMeta = fieldDataHolder.FieldDefinition;
                    var pendingField = pendingFields.FirstOrDefault(x => x.FIELD_ID == fieldMeta.CUSTOM_FIELD_ID && string.Equals(x.FIELD_FOR, fieldMeta.FIELD_FOR, StringComparison.OrdinalIgnoreCase));
                    if (pendingField != null)
                    {
                        //this is an existing field value -- update it
                        pendingField.CopyCustomFieldValuesFrom(fieldDataHolder.FieldValue);
                    }
                    else if (!fieldDataHolder.CustomFieldValueIsEmpty())
                    {
                        //this is a new value -- create a new pending value
                        var newField = new Field(fieldDataHolder.FieldDefinition);
                        newField.CopyCustomFieldValuesFrom(fieldDataHolder.FieldValue);
                        pendingFields.Add(newField);
                    }
                }

                //copy the pending fields back into the source list
                foreach (var pendingField in pendingFields)
                {
                    // Entries taken from the original list match themselves here; appended ones
                    // find no match and go on the end of fields.
                    var existingField = fields.FirstOrDefault(x => x.FIELD_ID == pendingField.FIELD_ID && string.Equals(x.FIELD_FOR, pendingField.FIELD_FOR, StringComparison.OrdinalIgnoreCase));
                    if (existingField != null)
                    {
                        existingField.CopyCustomFieldValuesFrom(pendingField);
                    }
                    else
                    {
                        //these are fields that were not set by the source and should be set
                        fields.Add(pendingField);
                    }
                }
            }
        }

        /// <summary>
        /// A null holder and the types not in the switch (DATETIME, NUMERIC, YEAR, MULTISELECT)
        /// give an empty string. Text-like types return STRING_VALUE as it is, which may be null.
        /// </summary>
        public static string CustomFieldDisplayValue(this FieldDataHolder fieldDataHolder)
        {
            var value = "";

            var fieldValue = fieldDataHolder?.FieldValue;
            if (fieldDataHolder != null)
            {
                switch (fieldDataHolder.FieldType)
                {
                    case FieldType.TEXT:
                    case FieldType.TEXTAREA:
                    case FieldType.COLOR_HEX:
                    case FieldType.DROPDOWN:
                    case FieldType.URL:
                    case FieldType.EMAIL:
                        value = fieldValue.STRING_VALUE;
                        break;
                    case FieldType.DATE:
                        // Dates show as the short date only, with no time.
                        value = fieldValue.DATE_VALUE.HasValue ? fieldValue.DATE_VALUE.Value.ToDetailDateString() : "";
                        break;
                    case FieldType.CHECKBOX:
                        value = fieldValue.BOOLEAN_VALUE.HasValue ? (fieldValue.BOOLEAN_VALUE.Value ? LocalizationExtensions.ToLocalized(ResourceName.Yes) : LocalizationExtensions.ToLocalized(ResourceName.No)) : "";
                        break;
                    case FieldType.CURRENCY:
                        // Formats with the current culture's general number format, with no
                        // currency symbol and no fixed number of decimals.
                        value = fieldValue.DECIMAL_VALUE.HasValue ? fieldValue.DECIMAL_VALUE.ToString() : "";
                        break;
                    default:
                        break;
                }
            }

            return value;
        }
    }
}
