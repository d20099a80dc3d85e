/*
 * Completes a password reset identified by ResetIdentifier. ResetPassword either validates and
 * submits a new password, or only checks that the reset link is still active. It then maps the
 * server status to a localized ErrorMessage. Status and Data mirror the server reply, and
 * UserInfos is filled on success.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.SAL;
using System;

namespace NorvoNo.ViewModels
{
	public class ResetPasswordConfirmViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public Guid ResetIdentifier { get; set; }
		public string Password { get; set; }
		public string PasswordConfirm { get; set; }
		public List<AuthUserInfo> UserInfos { get; private set; }
		string errorMessage;
		/// <summary>
		/// Raises PropertyChanged only when the message actually changes.
		/// </summary>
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
		public string Data { get; private set; }

		/// <summary>
		/// With checkExpired true the password checks are skipped and only the link is tested. With
		/// false the password must be non-blank, at least 6 characters and equal to the
		/// confirmation, so "abc12" fails. Local failures set Status to "error" without a server
		/// call.
		/// </summary>
		public bool ResetPassword(bool checkExpired)
		{
			ErrorMessage = null;

			if (!checkExpired)
			{
				if (String.IsNullOrWhiteSpace(Password) || Password.Length < 6)
				{
					Status = "error";
					ErrorMessage = ResourceName.Req_Password.ToLocalized();
					return false;
				}

				if (Password != PasswordConfirm)
				{
					Status = "error";
					ErrorMessage = ResourceName.Req_PasswordnConfirmPassword.ToLocalized();
					return false;
				}
			}

			var result = !checkExpired ? AlrivanAPI.ResetPasswordConfirm(ResetIdentifier, Password) : AlrivanAPI.ResetPasswordConfirmActive(ResetIdentifier);
			Status = result.Status;
			Data = result.Data;

			bool isSuccess = false;

			// Statuses not listed here return false and leave ErrorMessage null.
			switch (result.Status)
			{
				case "success":
					UserInfos = result.UserInfos;
					isSuccess = true;
					break;

				case "invalid_credentials":
					ErrorMessage = ResourceName.Msg_Invalid_Credentials.ToLocalized();
					break;

				case "reset_link_expired":
					ErrorMessage = ResourceName.Msg_ResetLink_Expired.ToLocalized();
					break;

				case "required_fields_missing":
					// Lists every missing field by its localized name, separated by commas.
					string[] missingFields = result.ValidationErrors.Select(e => e.FieldName.ToLocalized()).ToArray();
					this.ErrorMessage = string.Format(ResourceName.Msg_MissingRequiredFields.ToLocalized(), string.Join(", ", missingFields));
					break;

				case "error":
					ErrorMessage = ResourceName.Msg_Error_PleaseTryAgain.ToLocalized();
					break;
			}

			return isSuccess;
		}

		void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
