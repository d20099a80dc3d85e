/*
 * Builds the toolbar for a rich-text editor, and its content depends on the editor's Mode. Edit
 * mode puts formatting, link, undo, file and image buttons plus a done button into
 * optionsStackLayout. Detail mode puts only the file and image buttons there and adds submit and
 * macro buttons directly as toolbar children. Each button calls into the editor when tapped, and
 * commands are null-checked at that point, so an unset command makes its button do nothing.
 * UpdateButtonVisibility switches between the submit and macro buttons, and does so only in Detail
 * mode.
 */
using CSharpForMarkup;
using NorvoNo.Reference;
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;
using LayoutOptions=Xamarin.Forms.LayoutOptions;

namespace NorvoNo
{
    public class FroalaEditorToolbarView : WebEditorToolbar
    {
        /// <summary>
        /// These icon names go in the argument after the SVG file name, and that SVG argument is
        /// null whenever one of these icons is used.
        /// </summary>
        public const string MacroIcon = "flash-auto";
        public const string SubmitIcon = "send";
        public const string FileAttachmentIcon = "paperclip";
        /// <summary>
        /// Assigned only in Detail mode; in Edit mode both stay null, which makes
        /// UpdateButtonVisibility do nothing.
        /// </summary>
        Xamarin.Forms.View submitButton;
        Xamarin.Forms.View macroButton;

        public FroalaEditorToolbarView(FroalaHtmlEditorView froalaHtmlEditorView)
        {
            // A mode other than these two adds no buttons and leaves submitButton and macroButton
            // null.
            switch (froalaHtmlEditorView.Mode)
            {
                case FroalaHtmlEditorView.FroalaToolbarMode.Edit:
                    {
                        // Only bold, italic and underline pass a label text; every later button
                        // passes null for it.
                        optionsStackLayout.Children.Add(CreateButton("bold", froalaHtmlEditorView.Bold, "richtext_toolbar_bold.svg", automationId: AutomationIds.RichTextInput_Bold));
                        optionsStackLayout.Children.Add(CreateButton("italic", froalaHtmlEditorView.Italic, "richtext_toolbar_italic.svg", automationId: AutomationIds.RichTextInput_Italic));
                        optionsStackLayout.Children.Add(CreateButton("underline", froalaHtmlEditorView.Underline, "richtext_toolbar_underline.svg", automationId: AutomationIds.RichTextInput_Underline));
                        optionsStackLayout.Children.Add(CreateButton(null, froalaHtmlEditorView.Outdent, "richtext_toolbar_outdent.svg", automationId: AutomationIds.RichTextInput_Outdent));
                        optionsStackLayout.Children.Add(CreateButton(null, froalaHtmlEditorView.Indent, "richtext_toolbar_indent.svg", automationId: AutomationIds.RichTextInput_Indent));
                        optionsStackLayout.Children.Add(CreateButton(null, froalaHtmlEditorView.InsertLink, "richtext_toolbar_insert_link.svg", automationId: AutomationIds.RichTextInput_Hyperlink));
                        optionsStackLayout.Children.Add(CreateButton(null, froalaHtmlEditorView.Undo, "richtext_toolbar_undo.svg", automationId: AutomationIds.RichTextInput_Undo));
                        // The lambda reads UploadFileCommand when the button is tapped, not when
                        // the toolbar is built, so a command assigned later is still picked up.
                        optionsStackLayout.Children.Add(CreateButton(null, () => { froalaHtmlEditorView.UploadFileCommand?.Execute(null); }, null, FileAttachmentIcon, automationId: AutomationIds.RichTextInput_UploadFile));
                        optionsStackLayout.Children.Add(CreateButton(null,
                                                               () =>
                                                               {
                                                                   froalaHtmlEditorView.InsertImageCommand?.Execute(null);
                                                               },
                                                               "richtext_toolbar_insert_image.svg", null, automationId: AutomationIds.RichTextInput_UploadFile));
                        AddDoneButton();
                        break;
                    }
                case FroalaHtmlEditorView.FroalaToolbarMode.Detail:
                    {
                        // Only Detail mode overrides the background; Edit mode keeps the base
                        // toolbar's.
                        BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
                        optionsStackLayout.Children.Add(CreateButton(null, () => { froalaHtmlEditorView.UploadFileCommand?.Execute(null); }, null, FileAttachmentIcon, automationId: AutomationIds.RichTextInput_UploadFile));
                        optionsStackLayout.Children.Add(CreateButton(null, () =>
                        {
                            froalaHtmlEditorView.InsertImageCommand?.Execute(null);
                        }, "richtext_toolbar_insert_image.svg", null, automationId: AutomationIds.RichTextInput_UploadFile));

                        // The submit and macro buttons go into Children, outside
                        // optionsStackLayout, and each gets a right margin equal to the toolbar's
                        // horizontal padding.
                        submitButton = CreateButton(null, () =>
                        {
                            froalaHtmlEditorView.SubmitCommand?.Execute(null);
                        }, null, SubmitIcon, automationId: null);
                        submitButton.Margin = new Thickness(0, 0, FormThemes.FroalaToolbarHorizontalPadding, 0);
                        // Submit starts hidden and macro starts visible, which is the same state
                        // UpdateButtonVisibility sets for empty text.
                        submitButton.IsVisible = false;
                        Children.Add(submitButton);

                        macroButton = CreateButton(null, () =>
                        {
                            froalaHtmlEditorView.MacroCommand?.Execute(null);
                        }, null, MacroIcon, automationId: null);
                        macroButton.Margin = new Thickness(0, 0, FormThemes.FroalaToolbarHorizontalPadding, 0);
                        Children.Add(macroButton);
                        break;
                    }
            }
        }

        /// <summary>
        /// Shows exactly one of the two Detail-mode buttons. For example, text "" or null shows
        /// macro and hides submit, while "hi" hides macro and shows submit.
        /// </summary>
        public void UpdateButtonVisibility(string text)
        {
            if (macroButton != null && submitButton != null)
            {
                macroButton.IsVisible = string.IsNullOrEmpty(text);
                // Submit is derived from macro's new value, so the two buttons can never be
                // visible at the same time.
                submitButton.IsVisible = !macroButton.IsVisible;
            }
        }
    }
}
