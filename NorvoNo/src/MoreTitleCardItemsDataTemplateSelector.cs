/*
 * Chooses between a title card item cell and a load-more cell for a list.
 */
using System;

using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
    public class MoreTitleCardItemsDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate defaultTemplate;
        private readonly DataTemplate loadMoreTemplate;

        public MoreTitleCardItemsDataTemplateSelector(TitleCardProcessor titleCardProcessor, FullObjectType fullObjectType, Type modelType)
        {
            // The factory lambda builds a new cell for each use, with the processor, type and
            // model type captured at construction.
            this.defaultTemplate = new DataTemplate(() => new MoreTitleCardItemsViewCell(titleCardProcessor, fullObjectType, modelType));
            this.loadMoreTemplate = new DataTemplate(typeof(LoadMoreStrategyLoadMoreCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Items must implement IUsedWithLoadMoreStrategy or be null, because any other type
            // makes the cast throw InvalidCastException. A null item yields a null result, which
            // does not equal true, so it gets the default cell.
            if ((true) == ((IUsedWithLoadMoreStrategy)item)?.IsLoadMore)
            {
                return this.loadMoreTemplate;
            }

            return this.defaultTemplate;
        }
    }
}
