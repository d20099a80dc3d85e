/*
 * Picks a list cell for an entity row. Real rows are ListHeader items with a nonzero ID, and their
 * cell depends on the object type given at construction: Task, Ticket and SupportMacro each get
 * their own cell, and other types get the generic entity cell. Items that are not ListHeaders, or
 * that have ID 0, get a placeholder cell. The placeholder shows an avatar when the object type
 * reports HasListAvatar().
 */
using System;

using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
    public class EntityListItemDataTemplate : DataTemplateSelector
    {
        /// <summary>
        /// Fixed for the life of the selector, so every real row in one list gets the same cell
        /// type.
        /// </summary>
        private readonly FullObjectType fullObjectType;
        private readonly DataTemplate entityPlaceholderDataTemplate;
        private readonly DataTemplate avatarEntityPlaceholderDataTemplate;
        private readonly DataTemplate entityDataTemplate;
        private readonly DataTemplate taskEntityDataTemplate;
        private readonly DataTemplate ticketEntityDataTemplate;
        private readonly DataTemplate supportMacroDataTemplate;

        public EntityListItemDataTemplate(FullObjectType fullObjectType)
        {
            this.fullObjectType = fullObjectType;
            this.entityPlaceholderDataTemplate = new DataTemplate(typeof(EntityPlaceholderCell));
            this.avatarEntityPlaceholderDataTemplate = new DataTemplate(typeof(AvatarEntityPlaceholderCell));
            this.entityDataTemplate = new DataTemplate(typeof(EntityItemViewCell));
            this.taskEntityDataTemplate = new DataTemplate(typeof(TaskEntityItemViewCell));
            this.ticketEntityDataTemplate = new DataTemplate(typeof(TicketEntityItemViewCell));
            this.supportMacroDataTemplate = new DataTemplate(typeof(SupportMacroCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            ListHeader header = item as ListHeader;
            // A null item, a non-ListHeader item, or a header with ID 0 all take the placeholder
            // branch.
            if (header != null && header.ID != 0)
            {
                // The name match ignores case, so "task" and "TASK" both select the task cell.
                if (String.Equals(this.fullObjectType.ObjectName, "Task", StringComparison.OrdinalIgnoreCase))
                {
                    return this.taskEntityDataTemplate;
                }
                else if (String.Equals(this.fullObjectType.ObjectName, "Ticket", StringComparison.OrdinalIgnoreCase))
                {
                    return this.ticketEntityDataTemplate;
                }
                else if (String.Equals(this.fullObjectType.ObjectName, "SupportMacro", StringComparison.OrdinalIgnoreCase))
                {
                    return this.supportMacroDataTemplate;
                }

                // Object names other than the three matched above land here, for example
                // "Contact".
                return this.entityDataTemplate;
            }
            else
            {
                if (this.fullObjectType.HasListAvatar())
                {
                    return this.avatarEntityPlaceholderDataTemplate;
                }

                return this.entityPlaceholderDataTemplate;
            }
        }
    }
}
