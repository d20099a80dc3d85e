/*
 * Picks a navigation drawer cell for each drawer item view model. The dashboard, error and
 * hack-panel view models each map to a dedicated cell, and all other items get the standard
 * navigation cell. The four templates are created once in the constructor and shared by every row.
 */
using NorvoNo.ORM;

using Xamarin.Forms;

namespace NorvoNo
{
    public class NavigationDrawerItemDataTemplate : DataTemplateSelector
    {
        public enum ItemCol
        {
            Icon,
            Text,
            Action
        }

        private readonly DataTemplate navigationItemTemplate;
        private readonly DataTemplate dashboardItemTemplate;
        private readonly DataTemplate hackPanelItemTemplate;
        private readonly DataTemplate errorMessageItemTemplate;

        public NavigationDrawerItemDataTemplate()
        {
            this.dashboardItemTemplate = this.CreateDashboardNavigationItemTemplate();
            this.navigationItemTemplate = this.CreateNavigationItemTemplate();
            this.errorMessageItemTemplate = this.CreateOopsErrorMessageItemTemplate();
            this.hackPanelItemTemplate = this.CreateHackPanelItemTemplate();
        }

        private DataTemplate CreateDashboardNavigationItemTemplate()
        {
            return new DataTemplate(typeof(DashboardNavigationItemViewCell));
        }

        private DataTemplate CreateNavigationItemTemplate()
        {
            return new DataTemplate(typeof(NavigationItemViewCell));
        }

        private DataTemplate CreateOopsErrorMessageItemTemplate()
        {
            return new DataTemplate(typeof(OopsNavigationDrawerItemViewCell));
        }

        private DataTemplate CreateHackPanelItemTemplate()
        {
            return new DataTemplate(typeof(HackPanelItemViewCell));
        }

        /// <summary>
        /// The checks use the runtime type in this order. An item that matches none of them, or is
        /// null, gets the navigation item template.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is NavigationDrawerDashboardItemViewModel)
            {
                return this.dashboardItemTemplate;
            }
            else if (item is NavigationDrawerErrorItemViewModel )
            {
                return this.errorMessageItemTemplate;
            }
            else if (item is NavigationDrawerHackPanelItemViewModel)
            {
                return this.hackPanelItemTemplate;
            }
            else
            {
                return this.navigationItemTemplate;
            }
        }
    }
}
