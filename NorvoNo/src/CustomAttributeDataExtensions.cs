/*
 * Matches a reflected attribute by its type's simple name, ignoring namespace, with a
 * case-sensitive ordinal comparison.
 */
using System.Reflection;

namespace NorvoNo
{
    public static class CustomAttributeDataExtensions
    {
        public static bool IsAttributeWithName(this CustomAttributeData attribute, string name)
        {
            return attribute.AttributeType.Name == name;
        }
    }
}
