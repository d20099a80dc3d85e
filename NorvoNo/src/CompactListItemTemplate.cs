/*
 * Adds a "load all" row to the grouped task list on top of the base selector. LoadAllHolder items
 * get the LoadAllCell, and every other item is passed to the base selection.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class CompactListItemTemplate : LoadAllGroupedItemsDataTemplateSelector
    {
        private readonly DataTemplate loadMoreTemplate;

        public CompactListItemTemplate(FullObjectType fullObjectType)
            : base(fullObjectType)
        {
            // The base constructor runs first and throws for any object type other than Task.
            this.loadMoreTemplate = new DataTemplate(typeof(LoadAllCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // LoadAllHolder implements no interface, so without this check the base selector would
            // give it the task cell.
            if (item is LoadAllHolder)
            {
                return this.loadMoreTemplate;
            }

            return base.OnSelectTemplate(item, container);
        }
    }
}
