/*
 * Gets a Firebase Cloud Messaging token for this device and hands it to background work for
 * registration. AcquireDeviceToken first checks network access and Google Play services, and
 * finishes with an error if either check fails. If both pass, it requests the token
 * asynchronously: the success listener enqueues a one-time RegistrationWorker with the token under
 * "TokenKey", and the failure listener reports the exception message. Configure opens the system
 * settings page for this app.
 */
using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Tasks;
using Android.Runtime;
using AndroidX.Work;
using Firebase.Messaging;
using NorvoNo.Notifications;
using Java.Lang;
using Java.Interop;
using Xamarin.Essentials;
using Object = Java.Lang.Object;

namespace NorvoNo.App.Crm.Droid
{
	public class AndroidPushRegistrationService : PushRegistrationService
	{
		private readonly Context context;

		public AndroidPushRegistrationService(Context context)
		{
			this.context = context;
		}

		protected override void AcquireDeviceToken()
		{
			if (!Connectivity.NetworkAccess.HasNetworkAccess())
			{
				// With no network, the method sets the message and completes through
				// OnRegistrationComplete instead of CompleteRegistrationWithError.
				ErrorMessage = ResourceName.NoConnectivity.ToLocalized();
				OnRegistrationComplete();
				return;
			}
			if (!this.IsPlayServicesAvailable)
			{
				// The property below sets ErrorMessage only for user-resolvable errors; for other
				// failures, whatever ErrorMessage already held is passed on.
				CompleteRegistrationWithError(ErrorMessage);
			}
			else
			{
				// The listeners run later, so this method returns before a token exists.
				// Registration finishes through the listeners.
				FirebaseMessaging.Instance.GetToken().AddOnSuccessListener(new TokenOnSuccess(context))
					.AddOnFailureListener(new TokenOnFailure(this));
			}
		}

		private bool IsPlayServicesAvailable
		{
			get
			{
				var googleApiAvailability = GoogleApiAvailability.Instance;
				int resultCode = googleApiAvailability.IsGooglePlayServicesAvailable(this.context);
				if (resultCode != ConnectionResult.Success)
				{
					if (googleApiAvailability.IsUserResolvableError(resultCode))
					{
						// Only errors the user can resolve get a readable message.
						ErrorMessage = googleApiAvailability.GetErrorString(resultCode);
					}
					return false;
				}
				return true;
			}
		}

		public override void Configure()
		{
			// Opens the system's app-details settings page for this package from the current
			// activity.
			var activity = Platform.CurrentActivity;
			var intent = new Intent(global::Android.Provider.Settings.ActionApplicationDetailsSettings);
			var uri = global::Android.Net.Uri.FromParts("package", activity.PackageName, null);
			intent.SetData(uri);
			activity.StartActivity(intent);
		}

		private class TokenOnFailure : Object, IOnFailureListener
		{
			private readonly AndroidPushRegistrationService service;

			public TokenOnFailure(AndroidPushRegistrationService service)
			{
				this.service = service;
			}

			public void OnFailure(Java.Lang.Exception e)
			{
				service.CompleteRegistrationWithError(e?.Message);
			}
		}

		public class TokenOnSuccess : Object, IOnSuccessListener, IJavaObject, System.IDisposable, IJavaPeerable
		{
			private Context context;

			public TokenOnSuccess(Context context)
			{
				this.context = context;
			}

			/// <summary>
			/// The context is cleared only on the finalizer path, where disposing is false.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (!disposing)
				{
					this.context = null;
				}
				base.Dispose(disposing);
			}

			public void OnSuccess(Object result)
			{
				// The token is handed to WorkManager, not processed in this callback. A result
				// that is not a Java string is ignored.
				var newToken = result as Java.Lang.String;
				if (newToken != null)
				{
					var data = new AndroidX.Work.Data.Builder()
						.PutString("TokenKey", (string)newToken).Build();
					var workRequest =
						new OneTimeWorkRequest.Builder(Java.Lang.Class.FromType(typeof(RegistrationWorker)))
						.SetInputData(data)
						.Build();
					WorkManager.GetInstance(this.context).Enqueue(workRequest);
				}
			}
		}
	}
}
