/*
 * Returns a constructor delegate for a given view type.
 */
using System;

namespace NorvoNo
{
	public interface IViewUtilityProvider
	{
		Delegate GetConstructorForViewType(Type type);
	}
}
