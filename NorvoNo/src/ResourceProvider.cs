/*
 * Resolves localized strings through a subclass's GetPlatformString and caches each answer, misses
 * included, in a dictionary guarded by a lock. GetLocalizedString falls back to the input text and
 * reports a warning when no translation exists.
 */
using System;
using System.Collections.Generic;
using static NorvoNo.AlrivanServices;

namespace NorvoNo
{
	[Serializable]
	public abstract class ResourceProvider : IResourceProvider
	{
		protected const string NotFoundString = "STRING_NOT_FOUND";
		private readonly Dictionary<string, string> cachedLocalizations = new Dictionary<string, string>();

		public string GetLocalizedString(string inputString)
		{
			if (inputString == null)
			{
				throw new ArgumentNullException("inputString");
			}

			string localizedString;
			if (TryGetLocalizedString(inputString, out localizedString))
			{
				return localizedString;
			}

			// Throwing and catching at once gives the reported exception a stack trace.
			try
			{
				throw new UnlocalizedStringException(inputString);
			}
			catch (Exception ex)
			{
				CrashReporter.ReportWarning(ex, "UnlocalizedString", inputString);
			}

			return inputString;
		}

		public bool TryGetLocalizedString(string inputString, out string outputString)
		{
			if (inputString == null)
			{
				throw new ArgumentNullException("inputString");
			}

			lock (this.cachedLocalizations)
			{
				string result;
				if (this.cachedLocalizations.TryGetValue(inputString, out result))
				{
					outputString = result;
					return outputString != null;
				}

				outputString = GetPlatformString(inputString);
				// A miss is cached as null, and a null from the platform is cached the same way,
				// so later lookups of that key return false without asking the platform again.
				var cacheValue = outputString == NotFoundString ? null : outputString;
				this.cachedLocalizations.Add(inputString, cacheValue);

				if (outputString == null || outputString == NotFoundString)
				{
					outputString = null;
					return false;
				}

				return true;
			}
		}

		protected abstract string GetPlatformString(string inputString);
	}
}
