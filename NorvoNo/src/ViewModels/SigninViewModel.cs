/*
 * Signs a user in either with email and password or, when ApiKey is set, with the API key alone,
 * and yields the AuthUserInfo accounts on success. SignIn validates and then picks the path. Each
 * path sets ErrorMessage on failure, and that raises PropertyChanged. The static helpers post the
 * sign-in outcome to the security log on a background task.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.SAL;

namespace NorvoNo.ViewModels
{
	using TplTask = System.Threading.Tasks.Task;

	/// <summary>
	/// Encapsulates a view model for displaying a welcome back screen
	/// </summary>
	public class SigninViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public SigninViewModel()
		{
		}

		public string Email { get; set; }
		public string Password { get; set; }
		/// <summary>
		/// If set attempts to sign in using the API Key and password is not required
		/// </summary>
		public string ApiKey { get; set; }
		public List<AuthUserInfo> UserInfos { get; private set; }
		string errorMessage;
		public string ErrorMessage
		{
			get { return errorMessage; }
			private set
			{
				if (errorMessage == value) return;
				errorMessage = value;
				OnPropertyChanged("ErrorMessage");
			}
		}
		public string Status { get; private set; }

		/// <summary>
		/// A non-empty API key skips the email and password check, even when both are blank.
		/// Otherwise a whitespace-only email or password fails.
		/// </summary>
		public bool IsValid()
		{
			ErrorMessage = null;
			if (!string.IsNullOrEmpty(ApiKey))
				return true;
			if (string.IsNullOrWhiteSpace(Email) || string.IsNullOrWhiteSpace(Password))
			{
				ErrorMessage = ResourceName.Req_EmailAndPassword.ToLocalized();
				return false;
			}
			return true;
		}

		/// <summary>
		/// The path depends only on whether ApiKey is empty. IsValid clears ErrorMessage again.
		/// </summary>
		public bool SignIn()
		{
			ErrorMessage = null;
			if (!IsValid())
				return false;
			if (string.IsNullOrEmpty(ApiKey))
				return SignInWithEmailAndPassword();
			return SignInWithAPIKey();
		}

		public AuthEligibility GetAuthEligibility()
		{
			return AlrivanAPI.GetAuthEligibility();
		}

		/// <summary>
		/// Status keeps the server's raw status string; statuses not listed return false with no
		/// message.
		/// </summary>
		bool SignInWithEmailAndPassword()
		{
			var result = AlrivanAPI.Signin(new Signin { Email = this.Email, Password = this.Password });

			bool isSuccess = false;
			Status = result.Status;
			switch (result.Status)
			{
				case "success":
					UserInfos = result.UserInfos;
					isSuccess = true;
					break;

				case "invalid_credentials":
					ErrorMessage = ResourceName.Msg_InvalidCredentials.ToLocalized();
					break;

				case "invalid_email":
					ErrorMessage = ResourceName.Msg_EmailAccount_NotFound.ToLocalized();
					break;

				case "google_apps_account_exists":
					// The entered email is formatted into the message.
					this.ErrorMessage = string.Format(ResourceName.Msg_MatchingGoogleAccountExists.ToLocalized(), this.Email);
					break;

				case "google_apps_and_standard_account_exists":
					this.ErrorMessage = string.Format(ResourceName.Msg_MatchingGoogleAndStandardAccountExists.ToLocalized(), this.Email);
					break;

				case "required_fields_missing":
					string[] missingFields = result.ValidationErrors.Select(e => e.FieldName.ToLocalized()).ToArray();
					this.ErrorMessage = string.Format(ResourceName.Msg_MissingRequiredFields.ToLocalized(), string.Join(", ", missingFields));
					break;

				case "error":
					ErrorMessage = ResourceName.Msg_Error_PleaseTryAgain.ToLocalized();
					break;
			}
			return isSuccess;
		}

		/// <summary>
		/// The key must parse as a GUID before any server call, and the returned account info must
		/// be non-null and flagged valid. Success yields one AuthUserInfo built from that account,
		/// carrying the key string as entered. This path leaves Status unchanged.
		/// </summary>
		bool SignInWithAPIKey()
		{
			Guid apiKey;
			if (!Guid.TryParse(this.ApiKey, out apiKey))
			{
				this.ErrorMessage = "API key is not a valid GUID";
				return false;
			}
			bool isValid = false;
			string userSecurityToken;
			var info = AlrivanAPI.GetAccountInfo(apiKey, ref isValid, out userSecurityToken);
			if (info == null || !isValid)
			{
				this.ErrorMessage = "API key is not authorized";
				return false;
			}
			this.UserInfos = new List<AuthUserInfo>
				{
					new AuthUserInfo
						{
							ApiKey = this.ApiKey,
							UserId = info.USER_ID,
							InstanceName = info.INSTANCE_NAME,
							InstanceId = info.INSTANCE_ID				
						}
				};
			return true;
		}

		void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		/// <summary>
		/// Reports a failed sign in
		/// </summary>
		public static TplTask RegisterLoginFailedAsync(AuthUserInfo userInfo)
		{
			// Runs on the thread pool, so an exception from the post surfaces only through the
			// returned task.
			return TplTask.Run(() => { RegisterLogin(userInfo, false); });
		}

		/// <summary>
		/// Reports a successful sign in
		/// </summary>
		public static TplTask RegisterLoginSuccessfulAsync(AuthUserInfo userInfo)
		{
			return TplTask.Run(() => { RegisterLogin(userInfo, true); });
		}

		static void RegisterLogin(AuthUserInfo userInfo, bool actionSuccessful)
		{
			// new Guid throws when userInfo.ApiKey isn't GUID text, which faults the task.
			API.PostSecurityLog(new Guid(userInfo.ApiKey), new SecurityLog { ACTION_TYPE = SecurityLogActionType.USER_SIGNIN.ToString(), ACTION_SUCCESSFUL = actionSuccessful });
		}
	}
}
