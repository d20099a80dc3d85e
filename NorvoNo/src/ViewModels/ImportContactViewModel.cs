/*
 * Holds one contact and creates it on the server with the current user's API key, returning the
 * API's result.
 */
using NorvoNo.BL;
using NorvoNo.Glider;

namespace NorvoNo.ViewModels
{
	public class ImportContactViewModel
	{
		private Contact contact;

		public ImportContactViewModel(Contact contact)
		{
			this.contact = contact;
		}

		public Contact Save()
		{
			return API.CreateRecord(AlrivanServices.UserSettings.ApiKey, contact);
		}
	}
}
