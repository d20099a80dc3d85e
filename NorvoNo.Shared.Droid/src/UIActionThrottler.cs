/*
 * Queues the base InvokeAction on the main thread through Device.BeginInvokeOnMainThread, so
 * throttled actions run on the UI thread.
 */
using Xamarin.Forms;

namespace NorvoNo.Shared.Droid
{
	public class UIActionThrottler : ActionThrottler
	{
		#region Methods
		protected override void InvokeAction()
		{
			Device.BeginInvokeOnMainThread(() => base.InvokeAction());
		}	
		#endregion
	}
}
