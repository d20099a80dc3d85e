/*
 * Opens this app's application-details screen in the system settings. The package URI names the
 * current package. The flags start the screen in a new task that is kept out of the history and
 * the recents list.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Provider;
using NorvoNo.Shared.Droid;
using Xamarin.Essentials;

namespace NorvoNo.Shared.Droid
{
	public class SystemSettingsLauncher : ISystemSettingsLauncher
	{
		public SystemSettingsLauncher()
		{
		}

		public void OpenSettings()
		{
			using (var intent = new Intent())
			{
				intent.SetAction(Settings.ActionApplicationDetailsSettings);
				intent.AddCategory(Intent.CategoryDefault);
				intent.SetData(Android.Net.Uri.Parse("package:" + Application.Context.PackageName));
				intent.AddFlags(ActivityFlags.NewTask);
				intent.AddFlags(ActivityFlags.NoHistory);
				intent.AddFlags(ActivityFlags.ExcludeFromRecents);
				Application.Context.StartActivity(intent);
			}
		}
	}
}
