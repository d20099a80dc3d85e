/*
 * Describes a menu as a title and a list of items, where each item has localized text, a command
 * number, and checked and enabled states. Clicks reach subscribers through the ItemClicked event,
 * and Cleanup removes every handler.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;

namespace NorvoNo.Presentation
{
    public class MenuItemMetadata
    {
        public MenuItemMetadata()
        {
        }

        public MenuItemMetadata(ResourceName text, int command, bool isChecked = false, bool enabled = true)
        {
            // The resource text is localized once, when the item is built; this constructor always
            // sets Kind to Regular.
            Text = text.ToLocalized();
            Command = command;
            Kind = MenuItemKind.Regular;
            IsChecked = isChecked;
            Enabled = enabled;
        }
        
        public MenuItemKind Kind { get; set; }
        public string Text { get; set; }
        public int Command { get; set; }
        public bool IsChecked { get; set; }
        public bool Enabled { get; set; }
        public string AutomationId { get; set; }
    }

    public class MenuMetadata: ICleanable
    {
        public string Title { get; set; }
        public List<MenuItemMetadata> Items { get; set; } = new List<MenuItemMetadata>();
        public event Action<MenuItemMetadata> ItemClicked;

        public void Cleanup()
        {
            // Dropping all handlers releases the subscribers, so a discarded menu no longer holds
            // references to them.
            ItemClicked = null;
        }

        public void InvokeItemClicked(MenuItemMetadata item)
        {
            ItemClicked?.Invoke(item);
        }
    }
}
