/*
 * Selects the search result cell for GlobalSearchListHeader items, and the avatar placeholder cell
 * for any other item, including null. Both templates are created once in the constructor.
 */
using NorvoNo.ORM;
using Xamarin.Forms;

namespace NorvoNo
{
    public class GlobalSearchDataTemplate : DataTemplateSelector
    {
        private readonly DataTemplate globalSearchDataTemplate;
        private readonly DataTemplate placeholderDataTemplate;

        public GlobalSearchDataTemplate()
        {
            this.globalSearchDataTemplate = new DataTemplate(typeof(GlobalSearchCell));
            this.placeholderDataTemplate = new DataTemplate(typeof(AvatarEntityPlaceholderCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is GlobalSearchListHeader)
            {
                return this.globalSearchDataTemplate;
            }
            else
            {
                return this.placeholderDataTemplate;
            }
        }
    }
}
