/*
 * Shows toast messages on the application context. The one-argument overload passes
 * CustomToastDuration.Short to the two-argument form, which maps the custom duration to an Android
 * toast length.
 */
using Android.Widget;
using Android.App;


namespace NorvoNo.Shared.Droid
{
	public class ToastProvider: IToastProvider
	{
		public void ShowToast (string message)
		{
			ShowToast (message, CustomToastDuration.Short);
		}

		public void ShowToast (string message, CustomToastDuration duration)
		{
			var toastLength = duration == CustomToastDuration.Short ? ToastLength.Long : ToastLength.Short;
			Toast.MakeText (Application.Context, message, toastLength).Show ();
		}
	}
}
