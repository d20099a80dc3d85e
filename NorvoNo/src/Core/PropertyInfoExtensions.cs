/*
 * Builds a compiled delegate that sets a property on an instance of T from an untyped value, and
 * tests whether a property's type is a Nullable<> form.
 */
using System;
using System.Reflection;
using System.Linq.Expressions;


namespace NorvoNo.Core
{
	public static class PropertyInfoExtensions
	{
		public static Action<T, object> GetValueSetter<T>(this PropertyInfo propertyInfo)
		{
			try
			{
				if (typeof(T) != propertyInfo.DeclaringType)
					throw new ArgumentException();

				ParameterExpression instance = Expression.Parameter(propertyInfo.DeclaringType, "i");
				ParameterExpression argument = Expression.Parameter(typeof(object), "a");

				// The object argument is converted to the property type inside the delegate, so a
				// value of the wrong type throws when the setter is called, not while it is built.
				MethodCallExpression setterCall = Expression.Call(
				  instance,
				  propertyInfo.GetSetMethod(),
				  Expression.Convert(argument, propertyInfo.PropertyType));

				return (Action<T, object>)Expression.Lambda(setterCall, instance, argument).Compile();
			}
			catch (Exception ex)
			{
				AlrivanServices.CrashReporter.ReportWarning(ex);
			}

			// Any exception while building, including T differing from the declaring type, is
			// reported as a warning and yields a setter that does nothing.
			return (arg1, arg2) => { };
		}

		public static bool IsNullable(this PropertyInfo propertyInfo)
		{
			return propertyInfo.PropertyType.IsGenericType && propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>);
		}
	}
}
