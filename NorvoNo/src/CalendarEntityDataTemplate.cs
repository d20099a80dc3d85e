/*
 * Chooses the cell layout for each calendar list item: entries that are CalendarEntryViewModel
 * instances get the entity cell, and everything else gets the placeholder cell. Both templates are
 * built once and reused.
 */
using NorvoNo.ViewModels;
using Xamarin.Forms;

namespace NorvoNo
{
    public class CalendarEntityDataTemplate : DataTemplateSelector
    {
        private readonly DataTemplate placeholderDataTemplate;
        private readonly DataTemplate entityDataTemplate;

        public CalendarEntityDataTemplate()
        {
            this.entityDataTemplate = new DataTemplate(typeof(CalendarEntityCell));
            this.placeholderDataTemplate = new DataTemplate(typeof(CalendarEntryPlaceholderCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any item that is not a CalendarEntryViewModel falls through to the placeholder,
            // including null.
            if (item is CalendarEntryViewModel)
            {
                return this.entityDataTemplate;
            }
            else
            {
                return this.placeholderDataTemplate;
            }
        }
    }
}
