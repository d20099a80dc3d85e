/*
 * Tests whether a member carries an attribute chosen by name rather than by type. Inherited
 * attributes are searched only when includeInheritedAttributes is true.
 */
using System;
using System.Linq;
using System.Reflection;

namespace NorvoNo
{
    public static class MemberInfoExtensions
    {
        public static bool HasCustomAttribute(this MemberInfo memberInfo, string attributeName, bool includeInheritedAttributes = false)
        {
            return memberInfo.GetCustomAttributes(includeInheritedAttributes)
                             .OfType<Attribute>()
                             .Any((attribute) => AttributeExtensions.IsAttributeWithName(attribute, attributeName));
        }
    }

}
