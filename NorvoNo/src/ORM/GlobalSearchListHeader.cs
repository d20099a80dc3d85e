using NorvoNo.BL;
using NorvoNo.Glider;

namespace NorvoNo.ORM
{
    public class GlobalSearchListHeader : ListHeader, Glider.ISearchResult, IContentType
    {
        #region Search Result

        public ISearchQuery SearchQuery { get; set; }

        /// <summary> Column name matched by search string </summary>
        public string MatchedColumn { get; set; }

        /// <summary> Value of the cell containing a string </summary>
        public string MatchedValue { get; set; }

        #endregion

        /// <summary>
        /// Always mirrors ID; assignments are ignored.
        /// </summary>
        public long ObjectID
        {
            get { return ID; }
            set { }
        }

        public bool IsPlaceholder { get; set; }

        /// <summary>
        /// Always reports OBJECT_NAME; assignments are ignored.
        /// </summary>
        public string ContentType
        {
            get { return OBJECT_NAME; }
            set { }
        }
    }
}
