/*
 * Holds the state of a themed radio button as bindable properties: checked and unchecked colours,
 * a checked flag, padding and a command. The class defines no drawing, layout or tap handling of
 * its own. Each property simply reads and writes its BindableProperty, so values can come from
 * bindings and styles.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace NorvoNo
{
    public class ThemedRadioButton : View
    {
        /// <summary>
        /// None of these properties is given a default value, so each starts at its type's default:
        /// false for IsChecked, a zero Thickness for Padding and null for Command.
        /// </summary>
        public static readonly BindableProperty CheckedColorProperty = BindableProperty.Create(nameof(CheckedColor), typeof(Color), typeof(ThemedRadioButton));

        public static readonly BindableProperty UncheckedColorProperty = BindableProperty.Create(nameof(UncheckedColor), typeof(Color), typeof(ThemedRadioButton));

        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(ThemedRadioButton));

        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(ThemedRadioButton));

        /// <summary>
        /// The command is only stored here; nothing in this class executes it.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ThemedRadioButton));

        public ThemedRadioButton()
        {
        }

        public Thickness Padding
        {
            get
            {
                return (Thickness)GetValue(PaddingProperty);
            }
            set
            {
                SetValue(PaddingProperty, value);
            }
        }

        public bool IsChecked
        {
            get
            {
                return (bool)GetValue(IsCheckedProperty);
            }
            set
            {
                SetValue(IsCheckedProperty, value);
            }
        }

        public Color CheckedColor
        {
            get
            {
                return (Color)GetValue(CheckedColorProperty);
            }
            set
            {
                SetValue(CheckedColorProperty, value);
            }
        }

        public Color UncheckedColor
        {
            get
            {
                return (Color)GetValue(UncheckedColorProperty);
            }
            set
            {
                SetValue(UncheckedColorProperty, value);
            }
        }

        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }
    }
}
