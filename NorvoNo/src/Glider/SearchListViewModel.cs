/*
 * Variant of the flat list that fetches pages from the record search call using the current
 * SearchQuery. It needs no filter, requests no total count, and uses pages of 50.
 */
using System.Collections.Generic;
using NorvoNo.SAL;

namespace NorvoNo.Glider
{
	public class SearchListViewModel<T> : FlatListViewModel<T> where T:class, new()
	{
		public SearchListViewModel (FullObjectType fullObjectType) : base (fullObjectType)
		{
			DefaultPageSize = 50;
			ShowFilterBar = false;
		}

		protected override IList<T> GetItems (APICollectionParameters collectionParameters, APIResponseHeaders responseHeaders)
		{
			collectionParameters.SearchQuery = this.SearchQuery;
			// Top is overwritten with DefaultPageSize, replacing the limit taken from the page
			// range.
			collectionParameters.Top = DefaultPageSize;
			collectionParameters.CountTotal = false;
			return API.GetRecordListSearch<T> (
				AlrivanServices.UserSettings.ApiKey,
				collectionParameters,
				responseHeaders,
				fetchDataRequestParameters);
		}

		protected override bool FilterRequired
		{
			get
			{
				return false;
			}
		}

		protected override FlatListViewModel<T> NewInstance() 
		{			
			return new SearchListViewModel<T>(FullObjectType) { SearchQuery = this.SearchQuery };
		}
	}
}
