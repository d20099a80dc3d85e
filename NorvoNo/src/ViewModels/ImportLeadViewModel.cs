/*
 * Holds one lead and creates it on the server through the API with the current user's key.
 */
using NorvoNo.BL;
using NorvoNo.Glider;

namespace NorvoNo.ViewModels
{
	public class ImportLeadViewModel
	{
		private Lead lead;

		public ImportLeadViewModel(Lead lead)
		{
			this.lead = lead;
		}

		public Lead Save()
		{
			return API.CreateRecord(AlrivanServices.UserSettings.ApiKey, lead);
		}
	}
}
