/*
 * Provides a searchable list of support macros. The list model copies its search text into the
 * request parameters, fetches macros through the API with the user's API key, and maps each macro
 * to a generic list header row.
 */
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NorvoNo.ViewModels
{
    public class SupportMacroSearchListModel : SearchListViewModel<ListHeader>
    {
        public SupportMacroSearchListModel() : base(new FullObjectType("SupportMacro"))
        {
        }

        /// <summary>
        /// Gives the base class a new object of this same search list type rather than a plain base
        /// list.
        /// </summary>
        protected override FlatListViewModel<ListHeader> NewInstance()
        {
            return new SupportMacroSearchListModel();
        }

        protected override IList<ListHeader> GetItems(APICollectionParameters collectionParameters, APIResponseHeaders responseHeaders)
        {
            collectionParameters.SearchQuery = this.SearchQuery;
            // The request is sent with CountTotal set to false, so it asks for no total count.
            collectionParameters.CountTotal = false;

            return API.GetSearchMacros(AlrivanServices.UserSettings.ApiKey, collectionParameters)
                .Select(x => SupportMacroMapper.Map(x))
                .ToList();
        }
    }

    static class SupportMacroMapper
    {
        /// <summary>
        /// Name becomes the title, description the subtitle and category name the side detail; the
        /// ID is copied unchanged.
        /// </summary>
        public static ListHeader Map(SupportMacro supportMacro)
        {
            return new ListHeader
            {
                ID = supportMacro.ID,
                TITLE = new FieldValue { STRING_VALUE = supportMacro.NAME },
                SUBTITLE = new FieldValue { STRING_VALUE = supportMacro.DESCRIPTION },
                SIDE_DETAIL = new FieldValue { STRING_VALUE = supportMacro.CATEGORY_NAME }
            };
        }
    }
}
