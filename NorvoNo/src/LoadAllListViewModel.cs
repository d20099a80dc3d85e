/*
 * A list view model that pages through all records of the object type in loadAllOptions via
 * API.GetLoadAllList, with load-more paging on, no filter bar and the sort taken from the options.
 * NewInstance rebuilds it from the same options, and GetItems adds the group id and the local UTC
 * offset to each fetch.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Xamarin.Forms;

namespace NorvoNo
{
    public class LoadAllListViewModel : FlatListViewModel<ListHeader>
    {
        LoadAllOptions loadAllOptions;

        public LoadAllListViewModel(LoadAllOptions loadAllOptions): base(loadAllOptions.FullObjectType)
        {
            this.loadAllOptions = loadAllOptions;
            UseLoadMoreStrategy = true;
            ShowFilterBar = false;
            SortFieldName = loadAllOptions.SortFieldName;
            SortOrder = loadAllOptions.SortOrder;
        }

        protected override FlatListViewModel<ListHeader> NewInstance()
        {
            return new LoadAllListViewModel(loadAllOptions);
        }

        protected override IList<ListHeader> GetItems(APICollectionParameters collectionParameters, APIResponseHeaders responseHeaders)
        {
            // The UTC offset is given in ticks. For example, a
            // +01:00 offset gives 36000000000.
            var utcOffset = TimeZoneInfo.Local.GetUtcOffset((DateTime.Now)).Ticks;
            // The group id is written into the shared parameters before each fetch, replacing any
            // earlier value.
            collectionParameters.GroupId = loadAllOptions.GroupId;
            return API.GetLoadAllList(AlrivanServices.UserSettings.ApiKey, loadAllOptions.FullObjectType, utcOffset, collectionParameters, responseHeaders, fetchDataRequestParameters);
        }

        protected override bool FilterRequired
        {
            get
            {
                return false;
            }
        }


    }
}
