/*
 * Lets members be checked for a UnitTestAttribute, through its reflection name and the
 * string-based overload, and reads category names from their attribute data.
 */
using System.Collections.Generic;
using System.Reflection;

namespace NorvoNo.Testing
{
	public static class UnitTestMemberInfoExtensions
	{
		public static bool HasCustomAttribute(this MemberInfo memberInfo, UnitTestAttribute attribute, bool includeInheritedAttributes = false)
		{
			return memberInfo.HasCustomAttribute(attribute.ToReflectionName(), includeInheritedAttributes);
		}

		public static IEnumerable<string> GetCategories(this MemberInfo memberInfo)
		{
			return memberInfo.CustomAttributes.GetCategories();
		}

    }
}
