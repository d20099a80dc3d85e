/*
 * Holds a title and a list of toolbar items for an action-mode bar; only setting Title raises
 * PropertyChanged, so bound views see title changes but not replacements of, or edits to,
 * ToolbarItems.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace NorvoNo
{
    public class ActionModeToolbar : INotifyPropertyChanged
    {
        string title;

        public IList<ToolbarItem> ToolbarItems { get; set; } = new List<ToolbarItem>();

        public event PropertyChangedEventHandler PropertyChanged;

        public ActionModeToolbar()
        {
        }

        public string Title
        {
            get => title;
            set
            {
                title = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title)));
            }
        }
    }
}
