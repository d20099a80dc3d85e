/*
 * Holds the bindable state of a tab bar: the tab titles, the selected index, a selection command
 * and the text colours for selected and unselected tabs. No drawing is done here, and nothing in
 * this class invokes SelectionCommand or changes Selection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace NorvoNo
{
    public class TabBarView : View
    {
        public static readonly BindableProperty SelectionProperty = BindableProperty.Create(nameof(Selection), typeof(int), typeof(TabBarView));
        public static readonly BindableProperty SelectionCommandProperty = BindableProperty.Create(nameof(SelectionCommand), typeof(ICommand), typeof(TabBarView));
        public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(TabBarView));
        public static readonly BindableProperty UnselectedTextColorProperty = BindableProperty.Create(nameof(UnselectedTextColor), typeof(Color), typeof(TabBarView));

        /// <summary>
        /// An ObservableCollection, so callers edit the titles in place and collection-change
        /// notifications go out. The private setter keeps the instance fixed.
        /// </summary>
        public IList<string> Tabs { get; private set; } = new ObservableCollection<string>();

        public TabBarView()
        {
            // Makes the first tab selected by default.
            Selection = 0;
        }

        public int Selection
        {
            get => (int)GetValue(SelectionProperty);
            set => SetValue(SelectionProperty, value);
        }

        public ICommand SelectionCommand
        {
            get => (ICommand)GetValue(SelectionCommandProperty);
            set => SetValue(SelectionCommandProperty, value);
        }

        public Color SelectedTextColor
        {
            get => (Color)GetValue(SelectedTextColorProperty);
            set => SetValue(SelectedTextColorProperty, value);
        }

        public Color UnselectedTextColor
        {
            get => (Color)GetValue(UnselectedTextColorProperty);
            set => SetValue(UnselectedTextColorProperty, value);
        }
    }
}
