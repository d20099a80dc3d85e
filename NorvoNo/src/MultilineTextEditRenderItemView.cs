/*
 * Presents a titled multi-line text field built on an Editor that grows with its text. Typing
 * shows the title label once text exists, forwards the new text through TextChanged and clears any
 * error message. Title also sets the help view's title, while HelpText, ErrorMessage and
 * IsRequired toggle the help, error and required-indicator views. Cleanup calls the base cleanup,
 * detaches the editor handler and drops TextChanged subscribers. The parts are protected fields,
 * so subclasses can reach each one.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using CSharpForMarkup;

namespace NorvoNo
{
    public class MultilineTextEditRenderItemView : EditRenderItemView, IErrorMessageView, IRequiredFieldView
    {
        // UI elements
        protected Label titleView;
        protected Editor valueView;
        protected StackLayout valueStackLayout;
        protected EditFieldHelpView editFieldHelpView;
        protected EditFieldErrorView editFieldErrorView;
        protected EditFieldRequiredIndicatorView editFieldRequiredView;

        public event Action<string>  TextChanged;
        
        public MultilineTextEditRenderItemView()
        {
            // The grid reserves a third row of absolute height FormThemes.SeparatorHeight. The
            // grid is captured as grid so the iOS branch can add a line to it.
            var content =
                new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<Row, GridLength>
                    {
                        { Row.Title, GridLength.Auto },
                        { Row.Value, GridLength.Auto },
                        { Row.Separator, new GridLength(FormThemes.SeparatorHeight, GridUnitType.Absolute) },
                    }),

                    Children =
                {
                    new Label {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary }
                        .Margin(0)
                        .Font(FormThemes.EditTitleTextSize)
                        .FillExpandH()
                        .Assign(out titleView)
                        .Row(Row.Title),

                    EntityRenderItemView.CreateValueRow(
                        new Editor
                        {
                            AutoSize = EditorAutoSizeOption.TextChanges,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor
                        }
                        .Margin(0)
                        .FillExpandH()
                        .Font(16)
                        .Assign(out valueView),
                        out editFieldHelpView, out _, out editFieldRequiredView)
                        .Row(Row.Value),

                    new EditFieldErrorView
                        {
                            IsVisible = false
                        }
                        .CenterV()
                        .Right()
                        .Assign(out editFieldErrorView),
                },
                }
                .Padding(FormThemes.EditItemViewThickness)
                .FillExpandH()
                .Assign(out Grid grid);

            // On iOS the editor text is bold, the error view spans the title and value rows, and a
            // BoxView fills the separator row as a line. On other platforms the error view sits in
            // the value row, and the separator row stays empty but still takes its height.
            if (Device.RuntimePlatform == Device.iOS)
            {
                valueView.FontAttributes        = FontAttributes.Bold;
                valueView.PlaceholderColor      = PresentationTheme.CustomAppTheme.TextColorTertiary;

                editFieldErrorView.Row(Row.Title, 2);

                var boxView =
                    new BoxView
                    {
                        Color = PresentationTheme.CustomAppTheme.SeparatorLineColor,
                    }
                    .Row(Row.Separator);

                grid.Children.Add(boxView);
            }
            else
            {
                editFieldErrorView.Row(Row.Value);
            }

            valueView.TextChanged += OnValueTextChanged;

            Content = grid;

            UpdateTitleViewOpacity(null);
        }

        /// <summary>
        /// Row indices 0, 1 and 2, matching the keys of the row dictionary above.
        /// </summary>
        enum Row { Title, Value, Separator }

        void OnValueTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateTitleViewOpacity(e.NewTextValue);

            // Raised after the title opacity update and before the error is cleared. Handlers
            // receive the new text, which can be empty.
            TextChanged?.Invoke(e.NewTextValue);

            ErrorMessage = null;
        }

        void UpdateTitleViewOpacity(string value)
        {
            // Example: empty text gives opacity 0, leaving only the placeholder. "Notes" gives
            // opacity 1.
            titleView.Opacity = (string.IsNullOrEmpty(value) ? 0 : 1);
        }

        /// <summary>
        /// The base cleanup runs first. Then the handler added in the constructor is removed and
        /// TextChanged subscribers are released.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            valueView.TextChanged -= OnValueTextChanged;

            TextChanged = null;
        }





        public string Title
        {
            get => titleView.Text;
            // Also copies the title to the help view.
            set
            {
                titleView.Text = value;
                editFieldHelpView.Title = value;
            }
        }

        public string Value
        {
            get => valueView.Text;
            set => valueView.Text = value;
        }

        public string Placeholder
        {
            get => valueView.Placeholder;
            set => valueView.Placeholder = value;
        }

        /// <summary>
        /// Passed straight to the Editor's MaxLength, which limits how many characters can be
        /// entered.
        /// </summary>
        public int MaxLength
        {
            get => valueView.MaxLength;
            set => valueView.MaxLength = value;
        }

        public string HelpText
        {
            get => editFieldHelpView.HelpText;
            set
            {
                editFieldHelpView.HelpText = value;
                editFieldHelpView.IsVisible = string.IsNullOrEmpty(value) == false;
            }
        }

        //
        // IErrorMessageView properties
        //
        public string ErrorMessage
        {
            get => editFieldErrorView.ErrorMessage;
            set
            {
                // A null or empty message hides the error view, and any other text shows it.
                editFieldErrorView.IsVisible = string.IsNullOrEmpty(value) == false;
                editFieldErrorView.ErrorMessage = value;
            }
        }

        //
        // ValueView
        //
        public View ValueView => valueView;
        /// <summary>
        /// Shows or hides the required indicator and sets the error view's margin from FormThemes
        /// for that state.
        /// </summary>
        public bool IsRequired
        {
            get => editFieldRequiredView.IsVisible;
            set
            {
                editFieldRequiredView.IsVisible = value;
                editFieldErrorView.Margin = FormThemes.EditRenderItemErrorMargin(value);
            }
        }
    }
}
