/*
 * Requests a password reset for Email. IsValid checks that the address isn't blank. ResetPassword
 * calls the server with the confirm flag and maps the returned status to a localized ErrorMessage,
 * which raises PropertyChanged only when the message changes.
 */
using System.Linq;
using System.ComponentModel;
using NorvoNo.SAL;

namespace NorvoNo.ViewModels
{
	public class ResetPasswordViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public string Email { get; set; }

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
		/// Sets ErrorMessage only on failure; a passing check leaves any earlier message in place.
		/// </summary>
		public bool IsValid()
		{
			if (string.IsNullOrWhiteSpace(this.Email))
			{
				ErrorMessage = ResourceName.Req_Email.ToLocalized();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Doesn't call IsValid itself, so callers validate first. Returns true only for "success";
		/// unlisted statuses give false with no message.
		/// </summary>
		public bool ResetPassword(bool confirm = false)
		{
			ErrorMessage = null;

			var result = AlrivanAPI.ResetPassword(this.Email, confirm);

			bool isSuccess = false;
			Status = result.Status;
			switch (result.Status)
			{
				case "success":
					isSuccess = true;
					break;

				case "invalid_credentials":
					ErrorMessage = ResourceName.Msg_ResetPasswordCredentials.ToLocalized();
					break;
				case "invalid_email":
					ErrorMessage = ResourceName.Msg_EmailAccount_NotFound.ToLocalized();
					break;

				case "required_fields_missing":
					// Joins the localized names of all missing fields with commas.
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
