/*
 * Typed accessors over the parameter map inherited from APIParameters: each property reads and
 * writes one query key, and each getter returns the stored object cast to the property's type.
 * Assigning null removes the key, so it is left out of the query. ToValuesList in the base class
 * turns the map into Name=Value pairs, so setting these properties is all a caller needs to do
 * before building a request.
 */
using NorvoNo;
using Xamarin.Forms;
using System.Linq;
using System.Web;

namespace NorvoNo.Glider
{
	/// <summary>
	/// Parameters that are used for retrieving lists from API (incremental sync, list of records matching search query etc)
	/// </summary>
	public class APICollectionParameters : APIParameters
	{
        /// <summary>
        /// The query keys under which the properties below keep their values in the map; these
        /// texts reach the request as they stand.
        /// </summary>
        private const string BriefName = "brief";
        private const string IDsName = "ids";
        private const string SkipName = "skip";
        private const string TopName = "top";
        private const string CountTotalName = "count_total";
        private const string IncludeLinksName = "include_links";
		private const string PushRegistrationIdName = "registration_id";
		private const string FilterViewIdName = "view_id";
		private const string SearchQueryName = "query";
		private const string ObjectNameParameterName = "object_name";
		private const string PricebookIdName = "pricebook_id";
		private const string GroupIdName = "group_id";
		private const string SortFieldNameName = "sort_field_name";
		private const string SortDirectionName = "sort_direction";
		private const string GroupByFieldNameName = "group_field_name";
		private const string GroupByDirectionName = "group_direction";

        #region List Parameters
        public bool? Brief
        {
            get
            {
                // The cast throws InvalidCastException if a value other than a bool was placed
                // under this key through SetValue or Map.
                return (bool?)GetValue(BriefName);
            }
            set
            {
                SetValue(BriefName, value);
            }
        }

        public long[] IDs
        {
            get
            {
                return (long[])GetValue(IDsName);
            }
            set
            {
                SetValue(IDsName, value);
            }
        }

        /// <summary>
        /// Number of records to skip when retrieving list of records (does nothing when used with ids_after)
        /// </summary>
        public int? Skip
        {
            get
            {
                // Null when the key is absent; 0 is stored and sent as a real value.
                return (int?)GetValue(SkipName);
            }
            set
            {
                SetValue(SkipName, value);
            }
        }

        /// <summary>
        /// Records count to retrieve when retrieving list of records.
        /// </summary>
        public int? Top
        {
            get
            {
                return (int?)GetValue(TopName);
            }
            set
            {
                SetValue(TopName, value);
            }
        }

        /// <summary>
        /// Like the other bool flags, this is written as True or False, since the base class uses
        /// ToString.
        /// </summary>
        public bool? IncludeLinks
        {
            get
            {
                return (bool?)GetValue(IncludeLinksName);
            }
            set
            {
                SetValue(IncludeLinksName, value);
            }
        }

        /// <summary>
        /// When "true", the server adds X-Total-Count header to response with total count of records in collection (available in incremental sync only)
        /// </summary>
        public bool? CountTotal
        {
            get
            {
                return (bool?)GetValue(CountTotalName);
            }
            set
            {
                SetValue(CountTotalName, value);
            }
        }
        #endregion

		public long? PushRegistrationId
		{
			get
			{
				return (long?)GetValue(PushRegistrationIdName);
			}
			set
			{
				SetValue(PushRegistrationIdName, value);
			}
		}

		public string FilterViewId
		{
			get
			{
				return (string)GetValue(FilterViewIdName);
			}
			set
			{
				// Stored URL-encoded, so the getter returns the encoded text; for example, a space
				// comes back as '+'.
				SetValue(FilterViewIdName, HttpUtility.UrlEncode(value));
			}
		}

		public string SearchQuery
		{
			get
			{
				return (string)GetValue(SearchQueryName);
			}
			set
			{
				// Kept as given; escaping happens when the base class builds the value list.
				SetValue(SearchQueryName, value);
			}
		}

		public string ObjectNameParameter
		{
			get
			{
				return (string)GetValue(ObjectNameParameterName);
			}
			set
			{
				SetValue(ObjectNameParameterName, value);
			}
		}

		public long? PricebookId
		{
			get
			{
				return (long?)GetValue(PricebookIdName);
			}
			set
			{
				SetValue(PricebookIdName, value);
			}
		}

		public string GroupId
		{
			get
			{
				return (string)GetValue(GroupIdName);
			}
			set
			{
				SetValue(GroupIdName, value);
			}
		}

		public string SortFieldName
		{
			get
			{
				return (string)GetValue(SortFieldNameName);
			}
			set
			{
				SetValue(SortFieldNameName, value);
			}
		}

		/// <summary>
		/// Free text; no check against allowed values is made here.
		/// </summary>
		public string SortDirection
		{
			get
			{
				return (string)GetValue(SortDirectionName);
			}
			set
			{
				SetValue(SortDirectionName, value);
			}
		}

		public string GroupByFieldName
		{
			get
			{
				return (string)GetValue(GroupByFieldNameName);
			}
			set
			{
				SetValue(GroupByFieldNameName, value);
			}
		}

		public string GroupByDirection
		{
			get
			{
				return (string)GetValue(GroupByDirectionName);
			}
			set
			{
				SetValue(GroupByDirectionName, value);
			}
		}
	}
}
