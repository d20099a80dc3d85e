/*
 * Carries the untranslated text in its message so warning reports identify it.
 */
using System;

namespace NorvoNo
{
	public class UnlocalizedStringException : Exception
	{
		public UnlocalizedStringException(string unlocalizedString)
			: base("String '" + unlocalizedString + "' is not localized")
		{
		}
	}
}
