/*
 * Supplies the current import limit: the mock limit from HackPanelSettings when UseMockImportLimit
 * is set, otherwise a record fetched with API.GetRecord using the API key of the resolved
 * IUserSettings.
 */
using Newtonsoft.Json;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.SAL.Managers;
using NorvoNo.Reference;
using NorvoNo.Repositories;

namespace NorvoNo.SAL
{
	public class ImportLimitProvider: IImportLimitProvider
	{
		public ImportLimit? ImportLimit
		{
			get
			{
				if (HackPanelSettings.UseMockImportLimit)
				{
					return HackPanelSettings.MockImportLimit;
				}

				return API.GetRecord<ImportLimit>(ServiceContainer.Resolve<IUserSettings>(true).ApiKey, true);
			}
		}
	}
}
