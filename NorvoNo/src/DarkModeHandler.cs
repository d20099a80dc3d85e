/*
 * Keeps a persisted "force dark mode" flag and applies it to Xamarin.Forms (on iOS only) and to
 * the platform handler, then sends a theme-changed message. The flag is read from settings once,
 * in the static constructor; the setter saves the new value, then applies it and sends the message
 * in the same order Initialize uses.
 */
using System;
using NorvoNo.Utility;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
	public static class DarkModeHandler
	{
		const string Key = nameof(DarkModeHandler);
		static Boolean forceDarkModeEnabled;

		static DarkModeHandler()
		{
			// The flag is stored as the integer value of an OSAppTheme; any stored value other
			// than Dark means off.
			forceDarkModeEnabled = AlrivanServices.Settings.GetAsInteger(Key) == (Int32)OSAppTheme.Dark;
		}

		public static void Initialize()
		{
			UpdateFormsDarkMode();
			UpdatePlatformDarkMode();

			MessagingCenter.Send(new Object(), "Messaging_ThemeChanged");
		}

		public static Boolean DarkModeEnabled
		{
			get
			{
				if (AlrivanServices.PlatformResolver.IsUnitTest)
					return false;

				// Without an Application only the OS theme counts; otherwise an explicit Dark user
				// theme wins, and Unspecified falls back to the OS theme.
				return Application.Current == null 
					? AppInfo.RequestedTheme == AppTheme.Dark
					: Application.Current.UserAppTheme == OSAppTheme.Dark || (Application.Current.UserAppTheme == OSAppTheme.Unspecified && AppInfo.RequestedTheme == AppTheme.Dark);
			}
		}

		public static Boolean ForceDarkModeEnabled
		{
			get { return forceDarkModeEnabled; }
			set
			{ 
				forceDarkModeEnabled = value;
				var theme = value ? OSAppTheme.Dark : OSAppTheme.Unspecified;

				// Turning the flag off stores Unspecified rather than Light, so the OS theme
				// applies again.
				AlrivanServices.Settings.PutAndSave(Key, (Int32)theme, false, false);

				UpdateFormsDarkMode();
				UpdatePlatformDarkMode();
				MessagingCenter.Send(new Object(), "Messaging_ThemeChanged");
			}
		}

		private static void UpdatePlatformDarkMode()
		{
			ServiceContainer.Resolve<IPlatformDarkModeHandler>().Update(forceDarkModeEnabled);
		}

		private static void UpdateFormsDarkMode()
		{
			// Only update form on iOS because we want changing the native toggle to affect dark mode. We don't want that on Android
			// Android's setting is only available in API 29+
			if (Device.RuntimePlatform == Device.iOS)
			{
				Application.Current.UserAppTheme = forceDarkModeEnabled ? OSAppTheme.Dark : OSAppTheme.Unspecified;
			}
		}
	}
}
