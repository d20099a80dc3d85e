/*
 * Chooses a link search cell. A ListHeader flagged IsAddNew gets the add-new cell, and one flagged
 * IsBusyIndicator gets the load-more cell. Every other item gets the default LinkSearchCell.
 */
using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
    public class LinkSearchDataTemplate : DataTemplateSelector
    {
        private readonly DataTemplate addNewDataTemplate;
        private readonly DataTemplate defaultDataTemplate;
        private readonly DataTemplate busyIndicatorDataTemplate;

        public LinkSearchDataTemplate()
        {
            this.addNewDataTemplate = new DataTemplate(typeof(AddNewCell));
            this.defaultDataTemplate = new DataTemplate(typeof(LinkSearchCell));
            this.busyIndicatorDataTemplate = new DataTemplate(typeof(LoadMoreStrategyLoadMoreCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            ListHeader header = item as ListHeader;
            if (header != null)
            {
                // IsAddNew is checked first, so a header with both flags set shows the add-new
                // cell.
                if (header.IsAddNew)
                {
                    return this.addNewDataTemplate;
                }

                if (header.IsBusyIndicator)
                {
                    return this.busyIndicatorDataTemplate;
                }
            }

            return this.defaultDataTemplate;
        }
    }
}
