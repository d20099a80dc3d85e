
/*
 * Opens the app store page from the application context, and builds feedback records stamped with
 * the app version, locale language, device model and build codename.
 */
namespace NorvoNo.Shared.Droid
{
	public class AppRatingProvider : AppRatingProviderBase
    {
		public override void LaunchFeedback()
		{
			var context = Android.App.Application.Context;
			context.ShowAppStore();
		}

		public override BL.Feedback CreateFeedback()
		{
			var feedback = new BL.Feedback();
			feedback.APP_VERSION = AlrivanServices.PlatformResolver.VersionInfo.ToPrettyVersionFull(true);
			feedback.DEVICE_LOCALE = Java.Util.Locale.Default.Language;
			feedback.DEVICE_MODEL = Android.OS.Build.Model;
			feedback.OS_VERSION = Android.OS.Build.VERSION.Codename;

			return feedback;
		}
	}
}
