/*
 * Shows a RecycleBinViewCell for ListHeader items and the avatar placeholder cell for anything
 * else, including null. Both templates are built once when the selector is created.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class RecycleBinListItemDataTemplate : DataTemplateSelector
    {
        private readonly DataTemplate placeholderDataTemplate;
        private readonly DataTemplate dataTemplate;

        public RecycleBinListItemDataTemplate()
        {
            this.placeholderDataTemplate = new DataTemplate(typeof(AvatarEntityPlaceholderCell));
            this.dataTemplate = new DataTemplate(typeof(RecycleBinViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is BL.ListHeader)
            {
                return this.dataTemplate;
            }
            else
            {
                return this.placeholderDataTemplate;
            }
        }
    }
}
