/*
 * Defines the view models for navigation drawer rows. A shared base holds the label, icon,
 * colours, automation id and an optional right-hand action, and subclasses cover the dashboard,
 * list, error and panel rows. Colour and automation id changes are announced through
 * ElementHelpers. The dashboard row listens to the static PushNotificationCenter.StorageUpdated
 * event and re-announces HasNewNotifications when storage changes.
 */
using NorvoNo.BL;
using NorvoNo.Notifications;
using NorvoNo.Presentation;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;

namespace NorvoNo
{
    public abstract class NavigationDrawerItemViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string ObjectName { get; set; }
        public string LabelText { get; set; }
        public bool ShowRightActionButton { get; set; }
        public string Icon { get; set; }
        public ICommand RightActionCommand { get; set; }
        public AppMetadata AppMetadata { get; set; }
        public NavigationMenuItem NavigationMenuItem { get; set; }

        private Color iconColor;
        public Color IconColor { get { return iconColor; } set { iconColor = value; ElementHelpers.NotifyPropertyChanged(this, PropertyChanged); } }

        private Color textColor;
        public Color TextColor { get { return textColor; } set { textColor = value; ElementHelpers.NotifyPropertyChanged(this, PropertyChanged); } }

        private string automationId;
        public string AutomationId { get { return automationId; } set { automationId = value; ElementHelpers.NotifyPropertyChanged(this, PropertyChanged, nameof(AutomationId)); } }

        /// <summary>
        /// Lets subclasses raise change notifications, since a C# event can only be invoked from
        /// the class that declares it.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            ElementHelpers.NotifyPropertyChanged(this, PropertyChanged, propertyName);
        }
    }

    public class NavigationDrawerDashboardItemViewModel : NavigationDrawerItemViewModel, ICleanable
    {
        /// <summary>
        /// Subscribing to a static event keeps this instance reachable until Cleanup removes the
        /// handler.
        /// </summary>
        public NavigationDrawerDashboardItemViewModel()
        {
            PushNotificationCenter.StorageUpdated += OnStorageUpdated;
        }
        /// <summary>
        /// Read from PushNotificationCenter on each access rather than cached here.
        /// </summary>
        public bool HasNewNotifications => PushNotificationCenter.HasNewNotifications;


        public void Cleanup()
        {
            PushNotificationCenter.StorageUpdated -= OnStorageUpdated;
        }

        void OnStorageUpdated()
        {
            InvokePropertyChanged(nameof(HasNewNotifications));
        }
    }

    public class NavigationDrawerListItemViewModel : NavigationDrawerItemViewModel
    {

    }

    public class NavigationDrawerErrorItemViewModel : NavigationDrawerItemViewModel
    {

    }

    public class NavigationDrawerHackPanelItemViewModel : NavigationDrawerItemViewModel
    {

    }
}
