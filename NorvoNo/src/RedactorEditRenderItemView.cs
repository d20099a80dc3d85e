/*
 * Builds a form row for editing rich-text HTML: a title label, a RedactorHtmlEditorView with a
 * help view beside it, a required indicator, an error view and a separator line. The title stays
 * invisible while the HTML is empty and appears once there is content. Edits flow from the
 * editor's HtmlChanged through OnHtmlChanged, which updates the title, raises TextChanged and
 * clears the error. Separator margins, padding and the error view's row differ between iOS and
 * other platforms. Toolbar flags and the controller pass straight through to the editor.
 */
using System;
using System.Collections.Generic;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class RedactorEditRenderItemView : EditRenderItemView, IErrorMessageView, IRequiredFieldView
    {
        /// <summary>
        /// Initial HeightRequest of the editor, before any content.
        /// </summary>
        const double EmptyHeight = 40;
        /// <summary>
        /// The fields are protected so that subclasses can reach the child views.
        /// </summary>
        protected readonly Label titleView;
        protected readonly RedactorHtmlEditorView valueView;
        protected readonly EditFieldHelpView editFieldHelpView;
        protected readonly EditFieldErrorView editFieldErrorView;
        protected readonly EditFieldRequiredIndicatorView editFieldRequiredView;

        /// <summary>
        /// Raised with the new HTML on each editor change. Cleared in Cleanup.
        /// </summary>
        public event Action<string> TextChanged;

        /// <summary>
        /// placeholder and shouldCleanHtml are passed unchanged to the editor constructor.
        /// </summary>
        public RedactorEditRenderItemView(string placeholder, bool shouldCleanHtml = true)
        {
            // Height of the separator row: the theme separator height on iOS and 1 unit elsewhere.
            var lineBreakHeight = IsIOS ? FormThemes.SeparatorHeight : 1;

            Content = new Grid
            {
                RowDefinitions = new Dictionary<Row, GridLength>
                {
                    {Row.Title, GridLength.Auto},
                    {Row.Value, GridLength.Auto},
                    {Row.LineBreak, new GridLength(lineBreakHeight, GridUnitType.Absolute)}
                }.ToRowDefinitions(),

                RowSpacing = 0,
                ColumnSpacing = 0,

                Children = 
                {
                    new Label
                    {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary

                    }.Margin(0)
                     .Font(FormThemes.EditTitleTextSize)
                     .FillExpandH()
                     .Assign(out titleView)
                     .Row(Row.Title),

                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 0,
                        Children =
                        {

                            new RedactorHtmlEditorView(placeholder, shouldCleanHtml)
                            {
                                HeightRequest = EmptyHeight
                            }.Font(16)
                             .FillExpandH()
                             .Assign(out valueView),

                            new EditFieldHelpView
                            {
                                IsVisible = false

                            }.CenterV()
                             .Right()
                             .Assign(out editFieldHelpView)
                        }
                    }.Row(Row.Value),

                    new EditFieldErrorView
                    {
                        IsVisible = false

                    }.CenterV()
                     .Right()
                     .Assign(out editFieldErrorView),

                    new EditFieldRequiredIndicatorView
                    {
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.End,
                        IsVisible = false

                    }.Assign(out editFieldRequiredView)
                     .Row(Row.Value)
                }
            }.Assign(out var grid)
             .FillExpandH();

            // The error view gets no row in the initializer, so it is placed here. On iOS it goes
            // in the title row spanning two rows, with a full-width separator and theme padding.
            // Elsewhere it goes in the value row, with an inset separator and fixed padding.
            if (Device.RuntimePlatform == Device.iOS)
            {
                 // The separator is added after the other children, so it sits alone in the
                 // LineBreak row.
                 grid.Children.Add(new BoxView
                 {
                     Color = PresentationTheme.CustomAppTheme.SeparatorLineColor

                 }.FillExpandH()
                  .Row(Row.LineBreak));

                valueView.Margin = new Thickness(0, 2);
                grid.Padding = FormThemes.EditItemViewThickness;
                editFieldErrorView.Row(Row.Title, 2);
            }
            else
            {
                grid.Children.Add(new BoxView
                {
                    Color = PresentationTheme.CustomAppTheme.SeparatorLineColor

                }.FillExpandH()
                 .Margin(4,0)
                 .Row(Row.LineBreak));

                // The 4-unit side margins line the editor up with the separator, which is inset by
                // 4.
                valueView.Margin = new Thickness(4, 10, 4, 0);
                grid.Padding = new Thickness(16, 5, 16, 12);
                editFieldErrorView.Row(Row.Value);
            }

            valueView.HtmlChanged += OnHtmlChanged;
            // The row starts with the title hidden. The Html setter never touches the title, so
            // the title shows up only when the editor raises HtmlChanged.
            UpdateTitleViewOpacity(null);
        }

        enum Row { Title, Value, LineBreak }

        /// <summary>
        /// Order: fix the title first, then notify subscribers, then hide any error.
        /// </summary>
        void OnHtmlChanged(string value)
        {
            UpdateTitleViewOpacity(value);
            TextChanged?.Invoke(value);
            ErrorMessage = null;
        }

        void UpdateTitleViewOpacity(string value)
        {
            // Uses opacity rather than IsVisible, so the title keeps its space and the editor does
            // not jump when text first appears.
            titleView.Opacity = string.IsNullOrEmpty(value) ? 0 : 1;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // The editor is cleaned up together with this row, and TextChanged subscribers are
            // dropped.
            valueView.Cleanup();
            TextChanged = null;
        }

        public string Title
        {
            get => titleView.Text;
            set
            {
                titleView.Text = value;
                // The help view is given the same title as the label.
                editFieldHelpView.Title = value;
            }
        }

        public string Html
        {
            get => valueView.Html;
            set => valueView.Html = value;
        }

        /// <summary>
        /// Read-only. The placeholder is fixed when the editor is constructed.
        /// </summary>
        public string Placeholder => valueView.Placeholder;

        public string HelpText
        {
            get => editFieldHelpView.HelpText;
            set
            {
                editFieldHelpView.HelpText = value;
                // The help view is hidden when the text is null or empty.
                editFieldHelpView.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        public string ErrorMessage
        {
            get => editFieldErrorView.ErrorMessage;
            set
            {
                // A null or empty message hides the error view; OnHtmlChanged relies on this.
                editFieldErrorView.IsVisible = !string.IsNullOrEmpty(value);
                editFieldErrorView.ErrorMessage = value;
            }
        }

        public RedactorHtmlEditorView ValueView => valueView;

        /// <summary>
        /// The toolbar reads LinkEnabled, FontSizeEnabled and MergeFieldEnabled when it is built,
        /// so they must be set before it is created to take effect.
        /// </summary>
        public bool LinkEnabled
        {
            get => valueView.LinkEnabled;
            set => valueView.LinkEnabled = value;
        }

        public bool FontSizeEnabled
        {
            get => valueView.FontSizeEnabled;
            set => valueView.FontSizeEnabled = value;
        }

        public bool MergeFieldEnabled
        {
            get => valueView.MergeFieldEnabled;
            set => valueView.MergeFieldEnabled = value;
        }

        /// <summary>
        /// The controller is forwarded to the editor and not stored here.
        /// </summary>
        public IWebviewEditorController Controller
        {
            get => valueView.Controller;
            set => valueView.Controller = value;
        }

        public bool IsRequired
        {
            // Required state is the visibility of the indicator.
            get => editFieldRequiredView.IsVisible;
            set => editFieldRequiredView.IsVisible = value;
        }
    }
}
