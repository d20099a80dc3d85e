using System.Threading.Tasks;
using Android.Content;
using Xamarin.Essentials;

namespace NorvoNo.Shared.Droid
{
	/// <summary>
	/// Closes the browser that Xamarin.Essentials.Browser opened on top of the app: the current
	/// activity is brought back to the top of its task, which finishes the browser above it.
	/// </summary>
	public class AndroidPlatformBrowserService : IPlatformBrowserService
	{
		public Task CloseBrowser()
		{
			var activity = Platform.CurrentActivity;
			if (activity != null)
			{
				var intent = new Intent(activity, activity.GetType());
				intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
				activity.StartActivity(intent);
			}
			return Task.CompletedTask;
		}
	}
}
