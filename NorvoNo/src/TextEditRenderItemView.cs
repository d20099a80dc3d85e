/*
 * Edit field with a title label above a single-line text entry, plus help, required-indicator and
 * error views. Typing drives the rest. Each text change hides the title while the entry is empty,
 * forwards the new text through ValueTextChanged and clears any error message. Most public
 * properties read and write the child views directly instead of storing their own state, so a
 * value set here appears on screen at once. Cleanup unhooks the entry's handler and drops
 * subscribers.
 */
using CSharpForMarkup;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NorvoNo
{
    public class TextEditRenderItemView : EditRenderItemView, IErrorMessageView, IRequiredFieldView
    {
        public event Action<string> ValueTextChanged;

        protected Label titleView;
        protected Entry valueView;
        protected RelativeLayout valueRelativeLayout;
        protected StackLayout helpIconStackLayout;
        protected EditFieldHelpView editFieldHelpView;
        protected EditFieldErrorView editFieldErrorView;
        protected EditFieldRequiredIndicatorView editFieldRequiredView;

        /// <summary>
        /// Enum order gives the grid row numbers: Title is row 0 and Value is row 1.
        /// </summary>
        private enum Row
        {
            Title,
            Value,
        }

        public TextEditRenderItemView()
        {
            Content = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                    new Dictionary<Row, GridLength>{
                        { Row.Title, GridLength.Auto},
                        { Row.Value, GridLength.Auto},
                    }.ToRowDefinitions<Row>(),
                Children = {
                    new Label
                    {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary
                    }.Margin(0)
                    .Font(size: FormThemes.EditTitleTextSize)
                    .FillExpandH()
                    .Assign(out titleView)
                    .Row(Row.Title),

                    CreateValueRow(new Entry
                    {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                        PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                        Keyboard = Keyboard.Plain,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    }.Margin(0)
                    .Font(size: FormThemes.EntryFieldTextSize)
                    .FillExpandH()
                    .Assign(out valueView),
                    out editFieldHelpView, out helpIconStackLayout, out editFieldRequiredView)
                    .Row(Row.Value),

                    new EditFieldErrorView
                    {
                        IsVisible = false
                    }        
        .CenterV()
        .Right()
        .Assign(out editFieldErrorView)
                }
            }
        .Padding(FormThemes.EditItemViewThickness).FillExpandH();

            if (Device.RuntimePlatform == Device.iOS)
            {
                // Only iOS gets bold entry text.
                valueView.FontAttributes = FontAttributes.Bold;
                valueView.PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary;
                // On iOS the error view starts at the title row and spans two rows, covering both
                // title and value; on other platforms it sits only in the value row.
                editFieldErrorView.Row(Row.Title, 2);
            }
            else
            {
                editFieldErrorView.Row(Row.Value);
            }
            valueView.TextChanged += OnValueTextChanged;

            // Starts with the title hidden, because the entry begins empty.
            UpdateTitleViewOpacity(null);
        }

        private void OnValueTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateTitleViewOpacity(e.NewTextValue);
            this.ValueTextChanged?.Invoke(e.NewTextValue);
            // Any edit clears the error, and through the ErrorMessage setter that also hides the
            // error view.
            this.ErrorMessage = null;
        }


        private void UpdateTitleViewOpacity(string value)
        {
            // Example: null or "" gives opacity 0 and "a" gives 1. The hidden label still keeps
            // its space in the layout.
            titleView.Opacity = string.IsNullOrEmpty(value) ? 0 : 1;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Unhooks the handler attached in the constructor so the entry no longer calls back
            // into this view.
            valueView.TextChanged -= OnValueTextChanged;
            ValueTextChanged = null;
        }

        public string Title 
        {
            get { return titleView.Text; }
            set
            {
                titleView.Text = value;
                // The help view receives the same title as the label.
                editFieldHelpView.Title = value;
            }
        }
        
        public string Value 
        {
            get { return valueView.Text; }
            set
            {
                valueView.Text = value;
            }
        }
        
        public string Placeholder 
        {
            get { return valueView.Placeholder; }
            set
            {
                 valueView.Placeholder = value;
            }
        }
        
        public int MaxLength 
        {
            get
            {
                return valueView.MaxLength;
            }
            set
            {
                valueView.MaxLength = value;
            }
        }
        
        public string HelpText
        {
            get { return editFieldHelpView.HelpText; }
            set
            {
                //hide / show help icon
                editFieldHelpView.HelpText = value;
                // Help is shown only for non-empty text; null or "" hides it.
                editFieldHelpView.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        public Keyboard Keyboard
        {
            get
            {
                return valueView.Keyboard;
            }

            set
            {
                valueView.Keyboard = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return editFieldErrorView.ErrorMessage;
            }
            set
            {
                //hide / show error message
                editFieldErrorView.IsVisible = !string.IsNullOrEmpty(value);
                // Visibility is set from the new value before the text, so null or "" both hides
                // the view and clears the message.
                editFieldErrorView.ErrorMessage = value;
            }
        }

        /// <summary>
        /// Exposes the entry itself as a View.
        /// </summary>
        public View ValueView
        {
            get
            {
                return valueView;
            }
        }

        public bool IsRequired 
        { 
            get
            {
                // Required state is stored only as the indicator's visibility.
                return editFieldRequiredView.IsVisible;
            }
            set
            {
                editFieldRequiredView.IsVisible = value;
                // The error view's margin depends on whether the indicator is shown, so the two
                // always change together.
                editFieldErrorView.Margin = FormThemes.EditRenderItemErrorMargin(value);
            }
        }
    }
}
