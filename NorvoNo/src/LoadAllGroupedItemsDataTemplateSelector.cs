/*
 * Selects cells for grouped task lists. Items that implement IUsedWithLoadMoreStrategy and report
 * IsLoadMore get the load-more cell, and every other item gets the task entity cell.
 */
using System;

using NorvoNo.BL;
using NorvoNo.Reference;
using Xamarin.Forms;

namespace NorvoNo
{
    public class LoadAllGroupedItemsDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate defaultTemplate;
        private readonly DataTemplate loadMoreTemplate;

        public LoadAllGroupedItemsDataTemplateSelector(FullObjectType fullObjectType)
        {
            // This is the only supported type. Constructing the selector for any other object type
            // throws NotImplementedException, and that includes subclasses such as
            // CompactListItemTemplate.
            if (fullObjectType.ObjectType == ObjectType.Task)
            {
                this.defaultTemplate = new DataTemplate(typeof(TaskEntityItemViewCell));
            }
            else
            {
                throw new NotImplementedException();
            }

            this.loadMoreTemplate = new DataTemplate(typeof(LoadMoreStrategyLoadMoreCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            IUsedWithLoadMoreStrategy moreable = item as IUsedWithLoadMoreStrategy;
            // Items without the interface, and null items, fall through to the task cell.
            if (moreable != null)
            {
                if (moreable.IsLoadMore)
                {
                    return this.loadMoreTemplate;
                }
            }

            return this.defaultTemplate;
        }
    }
}
