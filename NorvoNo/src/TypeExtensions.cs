/*
 * Type helpers: mapping a type's short name to an ObjectType, walking the base-class chain for an
 * open generic type, and null-tolerant assignability.
 */
using static NorvoNo.AlrivanServices;
using System;
using System.Reflection;

namespace NorvoNo
{
    public static class TypeExtensions
    {
        public static Reference.ObjectType GetObjectType(this Type type)
        {
            // Uses the unqualified name, case-sensitively; a null type or a name with no enum
            // member gives NotAvailable.
            if (type != null && Enum.TryParse(type.Name, out Reference.ObjectType objectType))
            {
                return objectType;
            }

            return Reference.ObjectType.NotAvailable;
        }

        public static bool IsSubclassOfRawGeneric(this Type toCheck, Type generic)
        {
            // Checks the type itself and then each base class, but no interfaces; e.g. a class
            // deriving from List<int> matches typeof(List<>).
            while (toCheck != null && toCheck != typeof(object))
            {
                var cur = toCheck.IsGenericType ? toCheck.GetGenericTypeDefinition() : toCheck;
                if (generic == cur)
                {
                    return true;
                }

                toCheck = toCheck.BaseType;
            }
            return false;
        }

        public static bool CanBeTreatedAsType(this Type type, Type typeToCompareWith)
        {
            // Either argument being null gives false instead of throwing.
            if (type == null || typeToCompareWith == null)
            {
                return false;
            }

            var result = typeToCompareWith.IsAssignableFrom(type);
            return result;
        }
    }
}
