/*
 * A form row for editing HTML, holding a title, an Edit-mode FroalaHtmlEditorView with an optional
 * help icon, an attachment list, an error view, a required indicator and a separator line. The
 * constructor lays these out in a grid indexed by the Row enum, then sets separator, margins,
 * padding and the error view's row according to the platform. Every HTML change from the editor
 * passes through OnHtmlChanged, which shows the title only when content exists, re-raises
 * HtmlChanged and clears any error. The editor's upload and insert-image commands both route into
 * ticketFileAttachmentView, so attachments and inserted images share that view.
 */
using System;
using System.Collections.Generic;
using CSharpForMarkup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorvoNo
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public class FroalaHtmlEditorRenderItemView : EditRenderItemView, IErrorMessageView, ISelectedFileAttachmentsViewModel<TempFileAttachment>, IRequiredFieldView
    {
        #region Layout
        protected Label titleView;
        protected FroalaHtmlEditorView valueView;
        protected EditFieldHelpView editFieldHelpView;
        protected EditFieldErrorView editFieldErrorView;
        protected TicketFileAttachmentView ticketFileAttachmentView;
        protected EditFieldRequiredIndicatorView editFieldRequiredView;
        /// <summary>
        /// Created empty in the constructor; this class never adds to it and only hands it out
        /// through SelectedFileAttachments.
        /// </summary>
        List<TempFileAttachment> selectedFileAttachments;
        #endregion

        #region Events
        public event Action<string> HtmlChanged;

        /// <summary>
        /// Has no storage of its own: handlers are attached to and removed from
        /// ticketFileAttachmentView, so subscribers receive that view's notifications.
        /// </summary>
        public event Action<IEnumerable<TempFileAttachment>> FileAttachmentsChanged
        {
            add
            {
                ticketFileAttachmentView.FileAttachmentsChanged += value;
            }
            remove
            {
                ticketFileAttachmentView.FileAttachmentsChanged -= value;
            }
        }
        #endregion

        public FroalaHtmlEditorRenderItemView(string placeholder)
        {
            selectedFileAttachments = new List<TempFileAttachment>();
            // This value becomes the LineBreak row height: the theme's separator height on iOS and
            // 1 unit elsewhere.
            var separatorRowHeight = IsIOS ? FormThemes.SeparatorHeight : 1;
            Content = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = DictRowHelpers.ToRowDefinitions<Row>(new Dictionary<Row, GridLength>
                {
                    {Row.Title, GridLength.Auto},
                    {Row.Value, GridLength.Auto},
                    {Row.Files, GridLength.Auto },
                    {Row.LineBreak, new GridLength(separatorRowHeight) }
                }),
                Children = {
                    (new Label
                    {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                    }).Margin(new Thickness(0))
                    .Font(FormThemes.EditTitleTextSize)
                    .FillExpandH().Assign(out titleView)
                    .Row(Row.Title),
                    (new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 0,
                        Children =
                        {
                            (
                                new FroalaHtmlEditorView(placeholder, FroalaHtmlEditorView.FroalaToolbarMode.Edit)
                                {
                                    HeightRequest=20,
                                    UploadFileCommand=new Command(OnUploadFile),
                                    InsertImageCommand=new Command(OnInsertImage),
                                }
                            ).Font(FormThemes.EditValueTextSize).FillExpandH().Assign(out valueView),


                            (
                                new EditFieldHelpView
                                {
                                    IsVisible = false
                                }.CenterV().Right()
                            ).Assign(out editFieldHelpView)
                        }
                    }).Row(Row.Value),
                    (
                        new TicketFileAttachmentView(this, true)
                    ).Row(Row.Files).Assign(out ticketFileAttachmentView),
                    (
                        new EditFieldErrorView
                        {
                            IsVisible = false
                        }.CenterV().Right()
                    ).Assign(out editFieldErrorView),
                    new EditFieldRequiredIndicatorView
                    {
                        HorizontalOptions=LayoutOptions.End,
                        VerticalOptions=LayoutOptions.End,
                        IsVisible = false
                    }.Assign(out editFieldRequiredView).Row(Row.Value,Row.Files)
                }
            }.FillExpandH().Assign(out Grid grid);

            if (Device.RuntimePlatform == Device.iOS)
            {
                grid.Children.Add(
                (new BoxView
                {
                    Color = PresentationTheme.CustomAppTheme.SeparatorLineColor
                }).FillExpandH().Row(Row.LineBreak));
                ValueView.Margin = 0;
                grid.Padding = FormThemes.EditItemViewThickness;
                // On iOS the error view spans two rows starting at Title; on other platforms it
                // sits in the Value row next to the editor.
                editFieldErrorView.Row(Row.Title, 2);
            }
            else
            {
                grid.Children.Add(
                (new BoxView
                {
                    Color = PresentationTheme.CustomAppTheme.SeparatorLineColor
                }).Margin(4, 0).FillExpandH().Row(Row.LineBreak));
                ValueView.Margin = new Thickness(4, 10, 4, 0);
                grid.Padding = new Thickness(16, 5, 16, 12);
                editFieldErrorView.Row(Row.Value);
            }

            // The subscription is made after the grid exists. The title is then hidden by passing
            // null, because it starts with no content.
            valueView.HtmlChanged += OnHtmlChanged;
            UpdateTitleViewOpacity(null);
        }

        /// <summary>
        /// The attachment view is passed along so an inserted image is handled together with the
        /// file attachments.
        /// </summary>
        async void OnInsertImage()
        {
            await valueView.InsertImage(ticketFileAttachmentView);
        }

        async void OnUploadFile()
        {
            await ticketFileAttachmentView.AsyncAddAttachment();
        }

        void OnHtmlChanged(string value)
        {
            UpdateTitleViewOpacity(value);
            HtmlChanged?.Invoke(value);
            // Any edit clears the error message, which also hides the error view through the
            // ErrorMessage setter.
            ErrorMessage = null;
        }

        void UpdateTitleViewOpacity(string value)
        {
            // Opacity is used rather than IsVisible, so the title keeps its layout space. For
            // example, null or "" gives 0 and "<p>a</p>" gives 1.
            titleView.Opacity = string.IsNullOrEmpty(value) ? 0 : 1;
        }

        /// <summary>
        /// Tears down the base view, the editor and the attachment view, and sets HtmlChanged to
        /// null to drop every external handler.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            valueView.Cleanup();
            HtmlChanged = null;
            ticketFileAttachmentView.Cleanup();
        }
        #region IErrorMessageView implementation
        public string Title
        {
            get
            {
                return titleView.Text;
            }
            set
            {
                titleView.Text = value;
                // The same title is copied to the help view.
                editFieldHelpView.Title = value;
            }
        }

        public string Html
        {
            get
            {
                return valueView.Html;
            }
            set
            {
                valueView.Html = value;
            }
        }

        /// <summary>
        /// Read-only; the placeholder is fixed when the editor is created in the constructor.
        /// </summary>
        public string Placeholder => valueView.Placeholder;

        public string HelpText
        {
            get => editFieldHelpView.HelpText;
            set
            {
                editFieldHelpView.HelpText = value;
                // The help icon shows only when there is non-empty help text.
                editFieldHelpView.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        public string ErrorMessage
        {
            get => editFieldErrorView.ErrorMessage;
            set
            {
                // A null or empty message hides the error view; any other text shows it.
                editFieldErrorView.IsVisible = !string.IsNullOrEmpty(value);
                editFieldErrorView.ErrorMessage = value;
            }
        }

        public View ValueView
        {
            get { return valueView; }
        }

        public List<TempFileAttachment> SelectedFileAttachments
        {
            get { return selectedFileAttachments; }
        }

        /// <summary>
        /// Passes straight through to the editor, so getting and setting both act on
        /// valueView.Controller.
        /// </summary>
        public IWebviewEditorController Controller { get => valueView.Controller; set => valueView.Controller = value; }

        /// <summary>
        /// Has no separate field; the required state is simply whether the indicator is visible.
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return editFieldRequiredView.IsVisible;
            }
            set
            {
                editFieldRequiredView.IsVisible = value;
            }
        }

        #endregion
        #region Row Enum
        /// <summary>
        /// The enum values serve as grid row indices from 0 to 3, so their order sets the vertical
        /// layout.
        /// </summary>
        enum Row
        {
            Title = 0,
            Value,
            Files,
            LineBreak
        }
        #endregion
    }
}
