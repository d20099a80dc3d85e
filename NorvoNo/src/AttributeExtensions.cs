/*
 * Matches an attribute by its exact, case-sensitive short type name without namespace, so
 * "ObsoleteAttribute" matches and "Obsolete" does not.
 */
using System;
namespace NorvoNo
{
    public static class AttributeExtensions
    {
        public static bool IsAttributeWithName(this Attribute attribute, string name)
        {
            return (attribute.GetType().Name == (name));
        }
    }
}
