/*
 * Fills the inherited options strip with formatting buttons, each calling an action on the given
 * editor, then adds the done button. Buttons appear in a fixed order: font size, bold, italic,
 * strikethrough, link, bulleted list, numbered list, indent, outdent and merge field. Font size,
 * link and merge field depend on the editor's flags at construction time, so changing those flags
 * later does not change a toolbar that already exists. Each button carries its own automation id.
 */
using NorvoNo.Reference;
using Xamarin.Forms;

namespace NorvoNo
{
    public class RedactorEditorToolbarView : WebEditorToolbar
    {
        public RedactorEditorToolbarView(RedactorHtmlEditorView redactorHtmlEditorView)
        {
            // The font-size button appears only when the editor allows font sizes.
            if (redactorHtmlEditorView.FontSizeEnabled)
                optionsStackLayout.Children.Add(CreateButton(null, redactorHtmlEditorView.ShowFontSizePicker, null, "format-size", null, AutomationIds.RichTextInput_FontSize));
            
            // Bold, italic and strikethrough are always added.
            optionsStackLayout.Children.Add(CreateButton("bold", redactorHtmlEditorView.Bold, "richtext_toolbar_bold.svg", null, null, AutomationIds.RichTextInput_Bold));
            optionsStackLayout.Children.Add(CreateButton("italic", redactorHtmlEditorView.Italic, "richtext_toolbar_italic.svg", null, null, AutomationIds.RichTextInput_Italic));
            optionsStackLayout.Children.Add(CreateButton("deleted", redactorHtmlEditorView.Strikethrough, null, "format-strikethrough", null, AutomationIds.RichTextInput_Strikethrough));

            // The link button appears only when links are enabled.
            if (redactorHtmlEditorView.LinkEnabled)
                optionsStackLayout.Children.Add(CreateButton(null, redactorHtmlEditorView.BeginInsertLink, "richtext_toolbar_insert_link.svg", null, null, AutomationIds.RichTextInput_Hyperlink));

            optionsStackLayout.Children.Add(CreateButton(null, redactorHtmlEditorView.UnorderedList, null, "format-list-bulleted", null, AutomationIds.RichTextInput_UnorderedList));
            optionsStackLayout.Children.Add(CreateButton(null, redactorHtmlEditorView.OrderedList, null, "format-list-numbers", null, AutomationIds.RichTextInput_OrderedList));

            optionsStackLayout.Children.Add(CreateButton(null, redactorHtmlEditorView.Indent, "richtext_toolbar_indent.svg", null, null, AutomationIds.RichTextInput_Indent));
            optionsStackLayout.Children.Add(CreateButton(null, redactorHtmlEditorView.Outdent, "richtext_toolbar_outdent.svg", null, null, AutomationIds.RichTextInput_Outdent));

            // The merge-field button appears only when enabled. Its image is a path under redactor
            // on iOS and a bare resource name elsewhere.
            if (redactorHtmlEditorView.MergeFieldEnabled)
                optionsStackLayout.Children.Add(CreateButton(null, redactorHtmlEditorView.ShowMergeField, null, null, Device.RuntimePlatform == Device.iOS ? "redactor/advanced_menu.png" : "advanced_menu", AutomationIds.RichTextInput_MergeField));

            // The done button is added last, so it follows all the formatting options.
            AddDoneButton();
        }
    }
}
