/*
 * Flat list of suggested support macros with the filter bar hidden. Each fetch calls
 * GetSuggestedMacros and maps the results to ListHeader rows.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.Glider;

namespace NorvoNo.ViewModels
{
	public class SupportMacroFlatListModel : FlatListViewModel<ListHeader>
	{
		public SupportMacroFlatListModel() : base(new FullObjectType("SupportMacro"))
		{
			ShowFilterBar = false;
		}

		/// <summary>
		/// Returns a new SupportMacroFlatListModel, so a new instance keeps this type and its
		/// constructor settings.
		/// </summary>
		protected override FlatListViewModel<ListHeader> NewInstance()
		{
			return new SupportMacroFlatListModel();
		}

		protected override IList<ListHeader> GetItems(APICollectionParameters collectionParameters, APIResponseHeaders responseHeaders)
		{
			// Turns off total counting on the passed parameters before the request.
			collectionParameters.CountTotal = false;
			return API.GetSuggestedMacros(AlrivanServices.UserSettings.ApiKey, collectionParameters).Select(x => SupportMacroMapper.Map(x)).ToList();
		}
	}
}
