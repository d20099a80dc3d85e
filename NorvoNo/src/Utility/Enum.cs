/*
 * Typed wrappers over Enum.Parse; the int overload parses the number's decimal text.
 */
using System;

namespace NorvoNo.Utility
{
	public static class Enum<T>
	{
		public static T Parse(string value)
		{	
			return (T)Enum.Parse(typeof(T), value);
		}

		public static T Parse(int value)
		{	
			return Parse(value.ToString());
		}
	}
}
