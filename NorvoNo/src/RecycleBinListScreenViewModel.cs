/*
 * Builds the recycle bin list screen from two list models of one class: a filtered default list
 * and a search list. The screen offers a filter with two views, "my items" as the default and "all
 * items", and no tag filter, bulk options or sort fields. Each list model fetches a page from the
 * recycle bin API. The search mode skips the call until a non-blank query is entered.
 */
using NorvoNo.Screens;
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Glider;

namespace NorvoNo
{
    public class RecycleBinListScreenViewModel : ListScreenViewModel<ListHeader>
    {
        public RecycleBinListScreenViewModel()
        {
            Title = ResourceName.recycle_bin.ToLocalized();
            DefaultListModel = new RecycleBinFlatListViewModel(false);
            SearchListModel = new RecycleBinFlatListViewModel(true);
            SetFeatures(ListScreenFeature.Filter);
        }

        protected override FilterViewOptions LoadFilterViewOptions()
        {
            return new FilterViewOptions
            {
                CAN_FILTER_BY_TAGS = false,
                BULK_OPTIONS = null,
                SORT_FIELDS = null,
                FILTER_VIEW_GROUPS = new List<FilterViewGroup>
                {
                    new FilterViewGroup {GROUP_NAME = ResourceName.recycle_bin.ToLocalized() ,
                        ITEMS = new List<FilterView>
                        {
                            new FilterView{IS_DEFAULT = true, VIEW_ID = "MYITEMS", NAME = ResourceName.recycle_bin_my_items.ToLocalized()},
                            new FilterView{VIEW_ID = "ALLITEMS", NAME = ResourceName.recycle_bin_all_items.ToLocalized()},
                        }
                    },
                }
            };
        }
    }

    public class RecycleBinFlatListViewModel : SearchListViewModel<ListHeader>
    {
        private readonly bool isSearch;

        /// <summary>
        /// The search mode hides the filter bar and, through FilterRequired, does not require a
        /// filter.
        /// </summary>
        public RecycleBinFlatListViewModel(bool isSearch) : base(FullObjectType.Empty)
        {
            this.isSearch = isSearch;

            ShowFilterBar = !isSearch;
        }

        protected override bool FilterRequired => !isSearch;

        /// <summary>
        /// Copies carry both the mode and the current query, so a new instance keeps searching the
        /// same text.
        /// </summary>
        protected override FlatListViewModel<ListHeader> NewInstance()
        {
            return new RecycleBinFlatListViewModel(isSearch)
            {
                SearchQuery = SearchQuery
            };
        }

        /// <summary>
        /// In search mode, a blank or whitespace query returns an empty list with a total of 0,
        /// without calling the API. Otherwise the page size is set, and search requests pass the
        /// query and turn off total counting.
        /// </summary>
        protected override IList<ListHeader> GetItems(APICollectionParameters collectionParameters, APIResponseHeaders responseHeaders)
        {
            var searchQueryIsEmpty = string.IsNullOrWhiteSpace(SearchQuery);

            if (isSearch && searchQueryIsEmpty)
            {
                responseHeaders.TotalCount = 0;
                return new List<ListHeader>();
            }

            collectionParameters.Top = DefaultPageSize;

            if (isSearch)
            {
                collectionParameters.SearchQuery = searchQueryIsEmpty ? null : SearchQuery;
                collectionParameters.CountTotal = false;
            }

            return API.GetRecycleBinList(AlrivanServices.UserSettings.ApiKey, collectionParameters, responseHeaders, new HTTPRequestParameters(false) { Timeout = 120_000 });
        }
    }
}
