/*
 * Returns the device's primary locale as a culture name. It reads the locale list on Android 7.0
 * and later and the single locale before that, and otherwise falls back to the current UI culture.
 */
using System;
using System.Globalization;
using Android.Content;

namespace NorvoNo.Shared.Droid
{
	public class AndroidCultureProvider : ICultureProvider
	{
		Context context;
		public AndroidCultureProvider(Context context)
		{
			this.context = context;
		}

		public string GetCultureName()
		{
			if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
			{
				if ((context.Resources.Configuration.Locales?.Size() ?? 0) > 0)
				{
					return SanitizeDeviceLocale(context.Resources.Configuration.Locales.Get(0).ToString());
				}
			}
			else
			{
				if (context.Resources.Configuration.Locale != null)
				{
					return SanitizeDeviceLocale(context.Resources.Configuration.Locale.ToString());
				}
			}
			return CultureInfo.CurrentUICulture.Name;
		}

		private string SanitizeDeviceLocale(string locale)
		{
			// Android locales use underscores, so "en_US" becomes "en-US".
			return locale.Replace("_", "-");
		}
	}
}
