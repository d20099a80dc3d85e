/*
 * Answers platform questions for the Android build: fixed flags, storage folders, and lazily
 * computed values for the API platform string, the package version and how the app was installed.
 * Each lazy value is read from the application context on first access and kept in a field, so
 * later reads skip the package manager.
 */
using System;
using System.Security;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using NorvoNo.Testing;

namespace NorvoNo.Shared.Droid
{
	public class AndroidPlatformResolver : IPlatformResolver, IPartTimeTestable
	{
		string apiPlatformDescription;
		VersionInformation versionInfo;

		public AndroidPlatformResolver(StandardApp standardApp)
		{
			StandardApp = standardApp;
		}

		public AppPlatform Platform => AppPlatform.Android;

		public string ApiPlatformDescription
		{
			get
			{
				if(apiPlatformDescription == null)
				{
					var platform = PlatformHelper.PlatformDescription;
					var platformVersion = Build.Display;
					// Produces "Android,<platform description>,<Build.Display>" once and reuses it
					// afterwards.
					apiPlatformDescription = string.Format("{0},{1},{2}", new object[] { "Android", platform, platformVersion });
				}
				return apiPlatformDescription;
			}
		}

		public bool IsDynamicCodeGenerationSupported
		{
			get
			{
				return true;
			}
		}

		public bool IsExtension { get { return false; } }

		public bool IsUITest { get { return false; } }

		public bool IsUnitTest { get; set; }

		public StandardApp StandardApp { get; private set; }

		public string LibraryPath { get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); } }

		public string CachePath { get { return Android.App.Application.Context.CacheDir.AbsolutePath; } }

		public IVersionInformation VersionInfo
		{
			get
			{
				if(versionInfo == null)
				{
					var context = Android.App.Application.Context;
					var packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
#pragma warning disable CA1422 // Validate platform compatibility
					// The int VersionCode is read below API 28 (P), and LongVersionCode from then
					// on.
					long versionNumber = Build.VERSION.SdkInt < BuildVersionCodes.P ? packageInfo.VersionCode : packageInfo.LongVersionCode;
#pragma warning restore CA1422 // Validate platform compatibility
					versionInfo = new VersionInformation(versionNumber);
				}
				return versionInfo;
			}
		}

		/// <summary>
		/// Stays null until the first read, then holds the computed answer.
		/// </summary>
		bool? wasInstalledPrivately;
		public bool WasInstalledPrivately 
		{ 
			get
			{
				if(!wasInstalledPrivately.HasValue)
				{
					var packageName = Android.App.Application.Context.PackageName;
					var installerName = Android.App.Application.Context.PackageManager?.GetInstallerPackageName(packageName);
					Console.WriteLine($"installerName is '{installerName}'");

					// True when no installer package is recorded or the installer is one of the
					// two package-installer names, compared ignoring case; any other installer
					// gives false.
					bool wasInstalledPrivately = string.IsNullOrWhiteSpace(installerName) || 
						installerName.Equals("com.google.android.packageinstaller", StringComparison.OrdinalIgnoreCase) ||
					    installerName.Equals("com.android.packageinstaller", StringComparison.OrdinalIgnoreCase);
					// The local variable shadows the field, so this assignment needs the this
					// qualifier.
					this.wasInstalledPrivately = wasInstalledPrivately;
				}

				return wasInstalledPrivately.Value;
			}
		}
	}
}
