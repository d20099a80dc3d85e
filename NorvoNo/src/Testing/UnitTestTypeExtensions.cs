/*
 * Finds a type's public methods by test attribute or by name, and reads the type's category names
 * from its attribute data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NorvoNo.Testing
{
	public static class UnitTestTypeExtensions
	{
		public static MethodInfo GetMethodWithAttribute(this Type type, UnitTestAttribute attribute, bool includeInheritedAttributes = false)
		{
			return type.GetMethods().FirstOrDefault(x => x.HasCustomAttribute(attribute.ToReflectionName(), includeInheritedAttributes));
		}

        public static MethodInfo GetMethodWithName(this Type type, string name)
        {
            // Returns the first public method with this name, so with overloads only one is found.
            return type.GetMethods().FirstOrDefault(x => x.Name == name);
        }

		public static IEnumerable<string> GetCategories(this Type type)
		{
			return type.CustomAttributes.GetCategories();
		}

    }
}
