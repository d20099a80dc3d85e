/*
 * Checks that the Forms platform, running headless, raises Appearing and Disappearing in the order
 * a renderer would as a page is pushed and then popped. The collection attribute runs this test
 * one at a time with the other app tests against the shared AppHost. All Forms work goes through
 * UiThread.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace NorvoNo.Tests
{
	[Collection(AppCollection.Name)]
	public class HeadlessFormsTests
	{
		/// <summary>
		/// Exposes the activity's protected LoadApplication so the test can hand it an application.
		/// </summary>
		class HostActivity : FormsAppCompatActivity
		{
			public void Load(Application application) => LoadApplication(application);
		}

		[Fact]
		public void PushedAndPoppedPagesGetAppearingAsFromARenderer()
		{
			var log = new List<string>();
			var root = new SplashPage();
			var pushed = new SplashPage();
			root.Appearing += (s, e) => log.Add("root appearing");
			root.Disappearing += (s, e) => log.Add("root disappearing");
			pushed.Appearing += (s, e) => log.Add("pushed appearing");
			pushed.Disappearing += (s, e) => log.Add("pushed disappearing");

			UiThread.Start();
			UiThread.Invoke(() =>
			{
				var activity = new HostActivity();
				Xamarin.Forms.Forms.Init(activity, null);
				activity.Load(new Application { MainPage = new NavigationPage(root) });
			});
			// Each navigation waits for its task and then for the UI thread to go idle, so the
			// events it raised are in the log before the asserts read it.
			UiThread.InvokeAsync(() => root.Navigation.PushAsync(pushed)).Wait();
			UiThread.WaitForIdle(TimeSpan.FromMilliseconds(100), TimeSpan.FromSeconds(10));
			Assert.Same(pushed, Platform.Current.CurrentPage);

			UiThread.InvokeAsync(() => root.Navigation.PopAsync()).Wait();
			UiThread.WaitForIdle(TimeSpan.FromMilliseconds(100), TimeSpan.FromSeconds(10));

			// Loading shows root first. The push hides root before pushed appears, and the pop
			// reverses that.
			Assert.Equal(new[] { "root appearing", "root disappearing", "pushed appearing", "pushed disappearing", "root appearing" }, log);
			Assert.Same(root, Platform.Current.CurrentPage);
		}
	}
}
