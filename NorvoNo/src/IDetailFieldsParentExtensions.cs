/*
 * Builds a name from a parent's detail fields, taking the string values of its FIRST_NAME,
 * LAST_NAME and SALUTATION entries.
 */
using NorvoNo.BL;
using System;
using System.Linq;

namespace NorvoNo
{
    public static class IDetailFieldsParentExtensions
    {
        public static IName ToName(this IDetailFieldsParent detailFieldsParent)
        {
            // Field IDs match case-sensitively and the first match wins; a missing field leaves
            // that part null.
            return new Name
            {
                FIRST_NAME = detailFieldsParent.FIELDS.FirstOrDefault(x => String.Equals(x.FIELD_ID, "FIRST_NAME"))?.STRING_VALUE,
                LAST_NAME = detailFieldsParent.FIELDS.FirstOrDefault(x => String.Equals(x.FIELD_ID, "LAST_NAME"))?.STRING_VALUE,
                SALUTATION = detailFieldsParent.FIELDS.FirstOrDefault(x => String.Equals(x.FIELD_ID, "SALUTATION"))?.STRING_VALUE
            };
        }
    }
}
