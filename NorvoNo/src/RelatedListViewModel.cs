/*
 * Lists the child records of one parent record for one section, loading them page by page with no
 * filter bar. GetItems builds a sub-resource path from the model type and the URL-encoded render
 * id, then passes it to API.GetChildRecordList with the parent type and record id. NewInstance
 * copies the constructor arguments.
 */
using System;
using System.Collections.Generic;
using System.Net;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Xamarin.Forms;
namespace NorvoNo
{
    public class RelatedListViewModel<TChild>: FlatListViewModel<TChild>, IRelatedListViewModel where TChild : class, new()
    {
        /// <summary>
        /// parentType goes to the base as FullObjectType, which GetItems later sends as the
        /// parent's type.
        /// </summary>
        public RelatedListViewModel(FullObjectType parentType, long parentRecordId, FullObjectType listObjectType, string sectionRenderId): base(parentType)
        {
            RecordId = parentRecordId;
            RelatedListObjectType = listObjectType;
            SectionRenderId = sectionRenderId;
            UseLoadMoreStrategy = true;
            ModelType = typeof(TChild);
            ShowFilterBar = false;
        }

        public long RecordId { get; set; }
        public string SectionRenderId { get; set; }

        public FullObjectType RelatedListObjectType { get; set; }

        public Type ModelType { get; }

        protected override FlatListViewModel<TChild> NewInstance()
        {
            // The same four values are passed, so the copy fetches from the same parent and
            // section.
            return new RelatedListViewModel<TChild>(this.FullObjectType, RecordId, RelatedListObjectType, SectionRenderId);
        }

        private string SubResource
        {
            get
            {
                // The activity model uses the "Activity" subresource, and every other child type
                // uses "Related".
                if (ModelType == typeof(ActivityItem))
                    return "Activity";
                else
                    return "Related";
            }
        }

        protected override IList<TChild> GetItems(APICollectionParameters collectionParameters, APIResponseHeaders responseHeaders)
        {
            // The render id is URL-encoded because it becomes a path segment. For example, "a b/c"
            // becomes "a+b%2Fc".
            var encodedRenderId = WebUtility.UrlEncode(SectionRenderId);
            // For example, ActivityItem with render id "a b/c" gives "Activity/a+b%2Fc".
            var subResource = SubResource + "/" + encodedRenderId;

            return API.GetChildRecordList<TChild>(FullObjectType, AlrivanServices.UserSettings.ApiKey, RecordId, subResource, collectionParameters, responseHeaders, fetchDataRequestParameters);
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
