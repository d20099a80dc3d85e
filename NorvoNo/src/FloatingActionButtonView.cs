/*
 * A view that draws nothing and holds no logic of its own. It exposes three bindable properties, a
 * toolbar item array, an icon image source and a command, so that XAML or code bindings can set
 * them. The class itself reads none of these values.
 */
using System.Windows.Input;

using Xamarin.Forms;

namespace NorvoNo
{
    public class FloatingActionButtonView : View
    {
        public FloatingActionButtonView()
        {
        }

        /// <summary>
        /// Declared as one-way with a null default, so a view that never gets a binding reports no
        /// toolbar items.
        /// </summary>
        public static readonly BindableProperty ToolbarItemsProperty = BindableProperty.Create(
            "ToolbarItems", typeof(ToolbarItem[]), typeof(FloatingActionButtonView), default(ToolbarItem[]), BindingMode.OneWay);

        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(
            "IconImageSource", typeof(ImageSource), typeof(FloatingActionButtonView), default(ImageSource), BindingMode.OneWay);
        public ImageSource IconImageSource
        {
            get
            {
                return (ImageSource)GetValue(IconImageSourceProperty);
            }
            set
            {
                SetValue(IconImageSourceProperty, value);
            }
        }

        public ToolbarItem[] ToolbarItems
        {
            get
            {
                // The getter uses `as` rather than a cast, so a stored value of another type reads
                // as null instead of throwing.
                return GetValue(ToolbarItemsProperty) as ToolbarItem[];
            }
            set { SetValue(ToolbarItemsProperty, value); }
        }

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create("Command", typeof(ICommand), typeof(FloatingActionButtonView), default(ICommand), BindingMode.OneWay, null);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
    }
}
