/*
 * Hosts the sign-in page inside a navigation page with no navigation bar, and pushes a welcome
 * page modally the first time it appears, if one is needed. After a successful sign-in it runs the
 * login sync on a background task. It then either completes the application login or removes the
 * stored login and returns to the login view. Auth results and password resets arriving from
 * outside are passed on to the sign-in page.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using NorvoNo.Glider;
using NorvoNo.ViewModels;

namespace NorvoNo
{
	/// <summary>
	/// Container for the signin UI flow.
	/// </summary>
	public class SigninNavigationPage : NavigationPage, ILoginSyncHandlerDelegate, IProgress<ProgressUpdate>
	{
		SigninPage signInPage;
		/// <summary>
		/// This flag makes the welcome check run only on the first OnAppearing.
		/// </summary>
		bool initialized;

		public SigninNavigationPage()
			: base(new SigninPage(new SigninViewModel()))
		{
			SetHasNavigationBar(this, false);

			signInPage = (SigninPage) CurrentPage;
			signInPage.SigninSuccessful += OnSigninSuccessful;
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			if (!initialized)
			{
				initialized = true;

				if (WelcomePage.NeedsToShow)
				{
					await Navigation.PushModalAsync(new WelcomePage
					{
						LoginCommand = new Command(OnWelcomeLogin),
					});
				}
			}
		}

		async void OnWelcomeLogin()
		{
			await Navigation.PopModalAsync();
		}

		async void OnSigninSuccessful()
		{
			var result = await Task.Run(async () =>
			{
				// This page serves as both the sync delegate and the progress reporter, and
				// progress messages only reach the console.
				return await new LoginSyncHandler(this, this).Login();
			});

			if (result.Success)
			{
				WelcomePage.NeedsToShow = false;

				AlrivanApplication.Current.Login();
			}
			else
			{
				AlrivanServices.UserSettings.RemoveLogin(false);

				signInPage.ShowLoginView();
			}

			// The error dialog is checked separately from Success, so an error code is shown on
			// either path.
			if (!string.IsNullOrEmpty(result.ErrorCode))
			{
				AlrivanServices.DialogPresenter.Show("signin_loginerror_title".ToLocalized(), result.ErrorCode, null);
			}
		}

		public async void CompleteAuthWithResult(bool success, string queryString)
		{
			await signInPage.CompleteAuthWithResult(success, queryString);
		}

		public async void PasswordReset(Guid resetIdentifier)
		{
			await signInPage.PasswordReset(resetIdentifier);
		}

		public void ShowSlowNetworkNotification(LoginSyncHandler handler)
		{
		}

		public void HideSlowNetworkNotification(LoginSyncHandler handler)
		{
		}

		public void Report(ProgressUpdate value)
		{
			Console.WriteLine(value.Message);
		}
	}
}
