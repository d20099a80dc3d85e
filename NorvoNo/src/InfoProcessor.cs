/*
 * Turns a parent object's sections into a vertical stack of collapsible section views, and leaves
 * it to subclasses to turn each render item into one or more item views. CreateView walks the
 * sections and builds each one's items through the abstract CreateRenderTypeView. It stamps every
 * resulting view with this processor's object type, id and action provider, then passes each
 * section view to OnSectionViewCreated for adjustment. Registered cleanables are cleaned before
 * each rebuild and on Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
    public abstract class InfoProcessor<T> : ICleanable where T : IEntitySectionParent
    {
        /// <summary>
        /// Cleaned on every CreateView and on Cleanup, but emptied only by CreateView.
        /// </summary>
        protected List<ICleanable> cleanables;
        protected FullObjectType fullObjectType;
        protected INavigation navigation;
        protected long objectId;
        public abstract List<EntityRenderItemView> CreateRenderTypeView(EntityRenderItem entityRenderItem);

        public InfoProcessor(FullObjectType fullObjectType, long objectId, INavigation navigation)
        {
            this.navigation = navigation;
            this.fullObjectType = fullObjectType;
            this.objectId = objectId;
            cleanables = new List<ICleanable>();
        }

        public virtual void Cleanup()
        {
            cleanables.ForEach(x => x.Cleanup());
            navigation = null;
        }

        public virtual StackLayout CreateView(T entitySectionParent)
        {
            // Releases whatever the previous build registered before dropping it, so calling
            // CreateView again does not leave old items live.
            cleanables.ForEach(x => x.Cleanup());
            cleanables.Clear();

            var stackLayout = new StackLayout();
            foreach (var section in entitySectionParent.SECTIONS)
            {
                // A null SECTION_LABEL gives a null header.
                var toggleView = new ToggleStateView
                {
                    Padding = 0,
                    Header = section.SECTION_LABEL?.ToUpperInvariant(),
                    Content = CreateSectionItems(section)
                };
                // Hides only the header row; the section content is still shown.
                toggleView.HeaderView.IsVisible = !section.SECTION_LABEL_HIDDEN;

                OnSectionViewCreated(section, toggleView);

                stackLayout.Children.Add(toggleView);
            }

            return stackLayout;
        }

        protected virtual void OnSectionViewCreated(EntitySection section, ToggleStateView toggleStateView)
        {
            {
                // A section with no definition defaults to visible.
                toggleStateView.IsVisible = section.SECTION_DEFINITION?.SECTION_VISIBLE ?? true;
            }
        }

        private View CreateSectionItems(EntitySection section)
        {
            // The check is true for both a null and an empty RENDER_ITEMS list, and the section
            // then gets null content.
            if (section.RENDER_ITEMS?.Any() != true) { return null; }

            var stackLayout = new StackLayout();
            for (int i = 0; i < section.RENDER_ITEMS.Count; i++)
            {
                EntityRenderItem entityRenderItem = section.RENDER_ITEMS[i];
                foreach (var entityRenderItemView in CreateRenderTypeView(entityRenderItem))
                {
                    // Each view gets this processor's object type and id so its actions target the
                    // object being shown.
                    entityRenderItemView.UserActionProvider = fullObjectType.ToUserActionProvider();
                    entityRenderItemView.FullObjectType = fullObjectType;
                    entityRenderItemView.ObjectId = objectId;
                    stackLayout.Children.Add(entityRenderItemView);
                }
            }

            return stackLayout;
        }

        protected EntityRenderItemView CreateErrorView(EntityRenderItem entityRenderItem)
        {
            // Subclasses can return this for render items they cannot draw; the message names the
            // item's RENDER_ITEM_TYPE.
            return new ErrorView() { Error = "Error rendering " + entityRenderItem.RENDER_ITEM_TYPE };
        }
    }
}
