/*
 * Builds and compiles an expression that calls a type's single-Context constructor, giving a
 * Func<Context, View> factory. The type needs such a constructor, and each call compiles a new
 * delegate.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Views;

namespace NorvoNo.Shared.Droid
{
	public class AndroidViewUtilityProvider : IViewUtilityProvider
	{
		public Delegate GetConstructorForViewType(Type type)
		{
			var constructorInfo = type.GetConstructor(new Type[] { typeof(Context) });
			var argumentExpression = Expression.Parameter(typeof(Context));
			var newExpression = Expression.New(constructorInfo, argumentExpression);
			var lambdaExpression = System.Linq.Expressions.Expression.Lambda(typeof(Func<Context, View>), newExpression, new[] { argumentExpression });
			return lambdaExpression.Compile();
		}
	}
}
