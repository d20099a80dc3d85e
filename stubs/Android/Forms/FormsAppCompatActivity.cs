// Stand-in of Xamarin.Forms.Platform.Android (FormsAppCompatActivity): loads the Forms application, shows its main
// page through the Platform and passes the activity's lifecycle, back button and app links on to the application.
using System;
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : AppCompatActivity
	{
		Xamarin.Forms.Application application;
		Platform platform;
		bool started, paused;

		public FormsAppCompatActivity () { }
		protected FormsAppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		protected void LoadApplication (Xamarin.Forms.Application application)
		{
			if (application == null)
				throw new ArgumentNullException (nameof (application));
			if (this.application != null)
				this.application.PropertyChanged -= OnApplicationPropertyChanged;
			this.application = application;
			Xamarin.Forms.Application.Current = application;
			platform ??= new Platform (this);
			application.NavigationProxy.Inner = platform;
			application.PropertyChanged += OnApplicationPropertyChanged;
			// SetPage only records the page and posts a refresh that sends Appearing. No Android
			// view is set as the activity's content, unlike Xamarin.Forms.
			platform.SetPage (application.MainPage);
			if (started && !paused)
				application.SendStart ();
			CheckForAppLink (Intent);
		}

		protected override void OnNewIntent (global::Android.Content.Intent intent)
		{
			base.OnNewIntent (intent);
			CheckForAppLink (intent);
		}

		// A VIEW intent carrying a link reaches the Forms application as an app link request.
		void CheckForAppLink (global::Android.Content.Intent intent)
		{
			if (intent?.Action == global::Android.Content.Intent.ActionView && !string.IsNullOrWhiteSpace (intent.DataString))
				application?.SendOnAppLinkRequestReceived (new Uri (intent.DataString));
		}

		void OnApplicationPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof (Xamarin.Forms.Application.MainPage))
				platform.SetPage (application.MainPage);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			if (started)
				return;
			started = true;
			application?.SendStart ();
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			paused = true;
			application?.SendSleep ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			if (!paused)
				return;
			paused = false;
			application?.SendResume ();
		}

		public override void OnBackPressed ()
		{
			if (platform != null && platform.SendBackButtonPressed ())
				return;
			base.OnBackPressed ();
		}
	}
}
