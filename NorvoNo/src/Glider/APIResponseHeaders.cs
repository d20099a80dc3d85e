using System;
using Xamarin.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
namespace NorvoNo.Glider
{
	/// <summary>
	/// Holds values read from response headers of a REST call; every member stays null or false
	/// until something fills it in, so callers must allow for a header that was absent.
	/// </summary>
	public class APIResponseHeaders
	{
		/// <summary>
		/// An empty constructor, so an instance can start with every field unset.
		/// </summary>
		public APIResponseHeaders()
		{

		}

		/// <summary>
		/// Total number of records available for the query used to retrieve the list.
		/// This data is taken from "X-Total-Count" response header.
		/// Requires "count_total=true" parameter in API query.
		/// </summary>
		public int? TotalCount { get; set; }

		/// <summary>
		/// Date of the response from the server.
		/// This data is taken from "Date" response header.
		/// </summary>
		public DateTime? Date { get; set; }

		/// <summary>
		/// Will be true in incremental sync request if there is no information of deleted records in this instance on server side,
		/// and the client should remove all locally records that have deleted==false and remoteId which are not available in current response from server
		/// </summary>
		public bool IsFullResync { get; set; }
	}
}
