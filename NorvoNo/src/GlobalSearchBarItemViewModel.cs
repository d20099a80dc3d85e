/*
 * Wraps a navigation menu item for the global search bar with a selection flag that raises
 * PropertyChanged on every assignment, even when the value is unchanged.
 */
using NorvoNo.BL;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NorvoNo
{
    public class GlobalSearchBarItemViewModel : INotifyPropertyChanged
    {
        #region Data Members

        bool isSelected;

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public NavigationMenuItem NavigationMenuItem { get; set; }
        public bool IsSelected { get { return isSelected; } set { isSelected = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected))); } }


    }
}
