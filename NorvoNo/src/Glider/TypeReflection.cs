/*
 * Calls a generic method by name through reflection. Every CallGeneric overload funnels into the
 * last one, which looks the method up by argument types when all are known, otherwise by name
 * alone, then closes it over the given type arguments and invokes it. ArgumentWithType pairs each
 * value with a declared type so that null arguments can still take part in the lookup, and Arg<T>
 * builds one from the compile-time type.
 */
using System;
using System.Linq;
using System.Reflection;

namespace NorvoNo.Glider
{
    public static class TypeReflection
    {
        public class ArgumentWithType
        {
            public object Argument { get; set; }
            public Type Type { get; set; }

            public ArgumentWithType(object argument, Type type)
            {
                Argument = argument;
                Type = type;
            }
        }

        public static object CallGeneric<T, TParam>(T instance, string methodName, BindingFlags flags, params ArgumentWithType[] argumentsWithType)
        {
            // CallGeneric<Foo, Bar>(obj, "M", flags) searches typeof(Foo) for M and closes it over
            // Bar.
            return CallGeneric<T>(instance, typeof(TParam), methodName, flags, argumentsWithType);
        }

        public static object CallGeneric<T>(T instance, Type genericParameterType, string methodName, BindingFlags flags, params ArgumentWithType[] argumentsWithType)
        {
            return CallGeneric<T>(instance, new Type[] { genericParameterType }, methodName, flags, argumentsWithType);
        }

        public static object CallGeneric<T>(T instance, Type[] genericParameterTypes, string methodName, BindingFlags flags, params ArgumentWithType[] argumentsWithType)
        {
            // typeof(T) is the static type at the call site, not the runtime type of instance.
            return CallGeneric(instance, typeof(T), genericParameterTypes, methodName, flags, argumentsWithType);
        }

        public static object CallGeneric(object instance, Type type, Type genericParameterType, string methodName, BindingFlags flags, params ArgumentWithType[] argumentsWithType)
        {
            return CallGeneric(instance, type, new Type[] { genericParameterType }, methodName, flags, argumentsWithType);
        }

        public static object CallGeneric(object instance, Type type, Type[] genericParameterTypes, string methodName, BindingFlags flags, params ArgumentWithType[] argumentsWithType)
        {
            var arguments = argumentsWithType.Select(x => x.Argument).ToArray();
            var typesOfArguments = argumentsWithType.Select(x => x.Type).ToArray();
            // One unknown type disables the signature lookup entirely and leaves only the by-name
            // lookup.
            if (typesOfArguments.Any(x => x == null))
            {
                typesOfArguments = null;
            }
            MethodInfo method = null;
            if (typesOfArguments != null)
            {
                // This can return null for a generic method whose parameters use its type
                // parameter, since the concrete types then do not match; the by-name lookup below
                // covers that case.
                method = type.GetMethod(methodName, flags, null, typesOfArguments, null);
            }
            if (method == null)
            {
                // If several methods share this name and flags, GetMethod throws
                // AmbiguousMatchException.
                method = type.GetMethod(methodName, flags);
            }
            method = method.MakeGenericMethod(genericParameterTypes);
            // For a static method instance may be null; an exception thrown inside the method
            // arrives wrapped in TargetInvocationException.
            return method.Invoke(instance, arguments);
        }

        /// <summary>
        /// The type comes from T, not from the value, so Arg((string)null) still carries
        /// typeof(string).
        /// </summary>
        public static ArgumentWithType Arg<T>(T argument)
        {
            return new ArgumentWithType(argument, typeof(T));
        }
    }
}
