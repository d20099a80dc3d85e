using NorvoNo.BL;

namespace NorvoNo
{
    /// <summary>
    /// Base type for items in a related items list.
    /// </summary>
    public abstract class RelatedItem : IUsedWithLoadMoreStrategy
    {
        /// <summary>
        /// Gets/sets whether the instance is a load more indicator.
        /// </summary>
        bool IUsedWithLoadMoreStrategy.IsLoadMore { get; set; }

        /// <summary>
        /// Gets the title of the item in the list.
        /// </summary>
        protected virtual string Title => null;

        /// <summary>
        /// Gets the title of the item in the list.
        /// </summary>
        public override string ToString()
        {
            // A load-more placeholder always shows the localized loading text, whatever Title
            // returns.
            if (((IUsedWithLoadMoreStrategy)this).IsLoadMore)
            {
                return ResourceName.StatusLoading.ToLocalized();
            }
            else
                return Title;
        }
    }
}
