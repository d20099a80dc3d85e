/*
 * Hosts a web-based rich text editor inside a WebView and drives it by evaluating JavaScript
 * against an `editor` object in the loaded page. Toolbar actions set KeepEditorFocused and then
 * send a script, and the formatting and list actions then ask the page to refresh the native
 * toolbar. Link, font size and merge-field actions call editor.prepareInsert() first, show a modal
 * page through AlrivanServices.DialogPresenter, and on a choice dismiss it and send the value back
 * as script. Content goes in through Html and UpdateEditor and comes out through
 * InvokeHtmlChanged, while EditorHasFocus tracks focus, notifies listeners and the Controller, and
 * decides whether ContentHeight resizes the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Presentation;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace NorvoNo
{
    public class RedactorHtmlEditorView : WebView, ICleanable, IEditable, IRichTextEditor
    {
        #region Inner classes
        /// <summary>
        /// Filled from the JSON that editor.getSelectedLink() returns, then updated while the user
        /// types in the link dialog.
        /// </summary>
        public class HyperlinkInfo
        {
            public string Href { get; set; }
            public string Text { get; set; }
        }

        /// <summary>
        /// None is 0 and is not offered in the picker; the other names are sent to the page as
        /// text, e.g. FontSize.Large becomes editor.setFontSize('Large').
        /// </summary>
        public enum FontSize
        {
            None = 0,
            Tiny,
            Small,
            Normal,
            Large,
            XLarge,
            Huge
        }

        #endregion

        #region Constants

        /// <summary>
        /// Item source for the font size picker, pairing each selectable size with its label;
        /// labels are localized once, when this static field is initialized.
        /// </summary>
        private static readonly List<KeyValuePair<FontSize, string>> fontSizeOptions = new Dictionary<FontSize, string>()
        {
            { FontSize.Tiny, ResourceName.TextEditor_FontTiny.ToLocalized() },
            { FontSize.Small, ResourceName.TextEditor_FontSmall.ToLocalized() },
            { FontSize.Normal, ResourceName.TextEditor_FontNormal.ToLocalized() },
            { FontSize.Large, ResourceName.TextEditor_FontLarge.ToLocalized() },
            { FontSize.XLarge, ResourceName.TextEditor_FontXLarge.ToLocalized() },
            { FontSize.Huge, ResourceName.TextEditor_FontHuge.ToLocalized() }
        }.ToList();

        #endregion

        #region Fields

        /// <summary>
        /// Written only by the EditorHasFocus setter, so every change also reaches
        /// EditorFocusChanged and the Controller.
        /// </summary>
        private bool editorHasFocus;
        /// <summary>
        /// Keeps the last reported content height even while HeightRequest is held fixed during
        /// focus.
        /// </summary>
        private double contentHeight;

        #endregion

        #region Properties

        public bool LinkEnabled { get; set; } = true;
        public bool FontSizeEnabled { get; set; } = true;

        /// <summary>
        /// These explicit members forward to the WebView's own event and layout members, so
        /// IRichTextEditor callers act on this view directly.
        /// </summary>
        event EventHandler IRichTextEditor.SizeChanged
        {
            add => base.SizeChanged += value;
            remove => base.SizeChanged -= value;
        }

        double IRichTextEditor.HeightRequest
        {
            get => base.HeightRequest;
            set => base.HeightRequest = value;
        }

        double IRichTextEditor.Height => base.Height;

        Thickness IRichTextEditor.Margin
        {
            get => base.Margin;
            set => base.Margin = value;
        }

        #endregion

        #region Constructors

        public RedactorHtmlEditorView(string placeholder, bool shouldCleanHtml)
        {
            Placeholder = placeholder;
            ShouldCleanHtml = shouldCleanHtml;
        }

        #endregion

        #region ICleanable

        /// <summary>
        /// Clears all subscribers of the three events so no handler is called back after cleanup;
        /// Controller and KeepEditorFocused are left as they are.
        /// </summary>
        public void Cleanup()
        {
            HtmlChanged = null;
            EditorFocusChanged = null;
            Edited = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// On Android the script runs but its result is not used here and no dialog opens from this
        /// method. Elsewhere a null result opens nothing, an empty string opens the dialog with a
        /// blank HyperlinkInfo, and other text is parsed as JSON, e.g. {"Href":"a","Text":"b"}
        /// fills both fields.
        /// </summary>
        public async void BeginInsertLink()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                await EvaluateJavaScriptAsync("editor.getSelectedLink()");
                return;
            }

            string javascriptResult = await EvaluateJavaScriptAsync("editor.getSelectedLink()");
            if (javascriptResult != null)
            {
                HyperlinkInfo hyperlinkInfo = new HyperlinkInfo();
                if (!string.IsNullOrEmpty(javascriptResult))
                    hyperlinkInfo = JsonConvert.DeserializeObject<HyperlinkInfo>(javascriptResult);

                ShowInsertHyperlink(hyperlinkInfo);
            }
        }

        /// <summary>
        /// OneWayToSource, so values flow from the view out to the bound source; the change
        /// callback does nothing.
        /// </summary>
        public static readonly BindableProperty ControllerProperty = BindableProperty.Create(nameof(Controller), typeof(IWebviewEditorController), typeof(RedactorHtmlEditorView), null, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
        {
        }, null, null, null);

        public static readonly BindableProperty HtmlProperty = BindableProperty.Create(nameof(HtmlProperty), typeof(string), typeof(RedactorHtmlEditorView), null, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
        {
        }, null, null, null);

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(PlaceholderProperty), typeof(string), typeof(RedactorHtmlEditorView), null, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
        {
        }, null, null, null);

        public string Html
        {
            get => (string)GetValue(HtmlProperty);
            set => SetValue(HtmlProperty, value);
        }

        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        public string Placeholder { get; private set; }

        public event Action<string> HtmlChanged;

        /// <summary>
        /// prepareInsert runs before the picker opens. Picking an item dismisses the dialog and
        /// only then sends the size name, and closing the picker without a choice sends nothing.
        /// </summary>
        public async void ShowFontSizePicker()
        {
            await EvaluateJavaScriptAsync("editor.prepareInsert()");

            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<FontSize, string>>(ResourceName.TextEditor_FontTitle.ToLocalized(), async x =>
            {
                await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                await EvaluateJavaScriptAsync($"editor.setFontSize('{x.Key.ToString()}')");
            })
            {
                ItemsSource = fontSizeOptions,
                ItemTemplate = new DataTemplate(typeof(SelectorViewCell))
            });
        }

        public bool MergeFieldEnabled { get; set; }

        /// <summary>
        /// Scripts in these actions are started without awaiting, so the method returns before the
        /// page has run them.
        /// </summary>
        public void Blur()
        {
            KeepEditorFocused = true;
            EvaluateJavaScriptAsync($"editor.$editor.blur()");
        }

        /// <summary>
        /// The second script follows the formatting call so the native toolbar shows the new state.
        /// </summary>
        public void Bold()
        {
            KeepEditorFocused = true;
            EvaluateJavaScriptAsync($"editor.inline.format('bold')");
            EvaluateJavaScriptAsync($"editor.updateNativeToolbar()");
        }

        public void Italic()
        {
            KeepEditorFocused = true;
            EvaluateJavaScriptAsync($"editor.inline.format('italic')");
            EvaluateJavaScriptAsync($"editor.updateNativeToolbar()");
        }

        public void Strikethrough()
        {
            KeepEditorFocused = true;
            // Strikethrough is requested from the page under the format name 'deleted'.
            EvaluateJavaScriptAsync($"editor.inline.format('deleted')");
            EvaluateJavaScriptAsync($"editor.updateNativeToolbar()");
        }

        public void UnorderedList()
        {
            KeepEditorFocused = true;
            EvaluateJavaScriptAsync($"editor.list.toggle('unorderedlist')");
            EvaluateJavaScriptAsync($"editor.updateNativeToolbar()");
        }

        public void OrderedList()
        {
            KeepEditorFocused = true;
            EvaluateJavaScriptAsync($"editor.list.toggle('orderedlist')");
            EvaluateJavaScriptAsync($"editor.updateNativeToolbar()");
        }

        /// <summary>
        /// Unlike the formatting and list actions, indent and outdent do not ask for a toolbar
        /// refresh.
        /// </summary>
        public void Indent()
        {
            KeepEditorFocused = true;
            EvaluateJavaScriptAsync($"editor.indent.increase()");
        }

        public void Outdent()
        {
            KeepEditorFocused = true;
            EvaluateJavaScriptAsync($"editor.indent.decrease()");
        }

        /// <summary>
        /// If RichTextAdvancedMenuItems is null, prepareInsert has still run but no dialog is
        /// shown.
        /// </summary>
        public async void ShowMergeField()
        {
            KeepEditorFocused = true;
            await EvaluateJavaScriptAsync("editor.prepareInsert()");


            if (RichTextAdvancedMenuItems != null)
            {
                await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<RichTextAdvancedMenuItem>(ResourceName.TextEditor_MergeFieldTitle.ToLocalized(), async x =>
                {
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                    // TITLE and NAME are serialized as JSON string literals, so quotes and
                    // backslashes in them are escaped inside the script.
                    await EvaluateJavaScriptAsync($"editor.insertTag({JsonConvert.SerializeObject(x.TITLE)}, {JsonConvert.SerializeObject(x.NAME)})");
                })
                {
                    ItemsSource = RichTextAdvancedMenuItems,
                    ItemTemplate = new DataTemplate(typeof(SelectorViewCell))
                });
            }
        }

        public List<RichTextAdvancedMenuItem> RichTextAdvancedMenuItems { get; set; }

        public event Action<IEditable> Edited;

        /// <summary>
        /// Raises HtmlChanged before Edited and does not store the HTML in Html.
        /// </summary>
        public void InvokeHtmlChanged(string html)
        {
            HtmlChanged?.Invoke(html);
            Edited?.Invoke(this);
        }

        /// <summary>
        /// Opens a dialog with URL and text fields seeded from hyperlinkInfo. wasLinked is true
        /// only when both Href and Text start non-empty, and it later decides between unlinking and
        /// plain text replacement. Cancel dismisses the dialog and restores the page selection,
        /// while OK hands the fields' current values to OnInsertHyperlinkPositiveSelected.
        /// </summary>
        public async void ShowInsertHyperlink(HyperlinkInfo hyperlinkInfo)
        {
            bool wasLinked = false;
            if (!string.IsNullOrEmpty(hyperlinkInfo.Href) && !string.IsNullOrEmpty(hyperlinkInfo.Text))
                wasLinked = true;

            TextEditRenderItemView textInput, hrefInput;

            DialogPage page = new DialogPage()
            {
                BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    Children =
                        {
                            new TextEditRenderItemView {Title = ResourceName.TextEditor_Url.ToLocalized(), Value = hyperlinkInfo.Href, Placeholder = ResourceName.TextEditor_Url.ToLocalized()}.Assign(out hrefInput),
                            new TextEditRenderItemView {Title = ResourceName.TextEditor_Text.ToLocalized(), Value = hyperlinkInfo.Text, Placeholder = ResourceName.TextEditor_Text.ToLocalized()}.Assign(out textInput),
                            new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                Children =
                                {
                                    FormThemes.CreateDialogButton(ResourceName.Common_CancelButton.ToLocalized()).FillExpandH().Tap(new Command(async () =>
                                    {
                                        await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                                        await EvaluateJavaScriptAsync("editor.selection.restore()");
                                    })),
                                    FormThemes.CreateDialogButton(ResourceName.Common_OkButton.ToLocalized()).FillExpandH().Tap(new Command(async () =>
                                    {
                                        // Handlers are removed before dismissal so the closed
                                        // dialog's inputs stop writing into hyperlinkInfo.
                                        textInput.ValueTextChanged -= OnTextChanged;
                                        hrefInput.ValueTextChanged -= OnHrefChanged;
                                        await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                                        OnInsertHyperlinkPositiveSelected(wasLinked, textInput.Value, hrefInput.Value);
                                    }))
                                }
                            }
                        }
                }
            };
            // Subscribed after the page is built, because Assign(out ...) sets textInput and
            // hrefInput only during that construction.
            textInput.ValueTextChanged += OnTextChanged;
            hrefInput.ValueTextChanged += OnHrefChanged;

            // Awaited before the dialog is shown, so the page prepares for insertion before focus
            // moves to the dialog.
            await EvaluateJavaScriptAsync("editor.prepareInsert()");
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(page);

            // Each keystroke stores the value after RemoveQuotesFromHtml in the shared
            // hyperlinkInfo.
            void OnTextChanged(string text) { hyperlinkInfo.Text = text.RemoveQuotesFromHtml(); }
            void OnHrefChanged(string href) { hyperlinkInfo.Href = href.RemoveQuotesFromHtml(); }
        }

        /// <summary>
        /// Restores the saved selection, then picks one action. Both fields empty replaces the
        /// selection with empty HTML. Text without href unlinks if the selection was a link,
        /// otherwise it replaces the selection with the text. Any non-empty href calls setLink with
        /// both values. Example: wasLinked true, text "x", href "" leads to editor.link.unlink().
        /// </summary>
        void OnInsertHyperlinkPositiveSelected(bool wasLinked, string text, string href)
        {
            EvaluateJavaScriptAsync("editor.selection.restore()");
            if (string.IsNullOrEmpty(text) && string.IsNullOrEmpty(href))
            {
                EvaluateJavaScriptAsync($"editor.selection.replaceWithHtml('')");
                return;
            }

            if (!string.IsNullOrEmpty(text) && string.IsNullOrEmpty(href))
            {
                if (wasLinked)
                {
                    EvaluateJavaScriptAsync("editor.link.unlink()");
                }
                else
                {
                    EvaluateJavaScriptAsync($"editor.selection.replaceWithHtml({JsonConvert.SerializeObject(text)})");
                }
                return;
            }

            EvaluateJavaScriptAsync($"editor.setLink({JsonConvert.SerializeObject(text)}, {JsonConvert.SerializeObject(href)})");
        }

        /// <summary>
        /// Undo and redo do not set KeepEditorFocused.
        /// </summary>
        public void Undo()
        {
            EvaluateJavaScriptAsync("editor.commands.undo()");
        }

        public void Redo()
        {
            EvaluateJavaScriptAsync("editor.commands.redo()");
        }

        /// <summary>
        /// Sends Html to the page after RemoveQuotesFromHtml; when the result is null or empty
        /// nothing is sent, and the page keeps its current content. The returned task is not
        /// awaited.
        /// </summary>
        public void UpdateEditor()
        {
            string html = Html.RemoveQuotesFromHtml();

            if (!string.IsNullOrEmpty(html))
            {
                Task task = EvaluateJavaScriptAsync($"editor.setHtml({JsonConvert.SerializeObject(html)})");
            }
        }

        public event Action<bool> EditorFocusChanged;

        /// <summary>
        /// The setter notifies the event and the Controller on every assignment, even when the
        /// value does not change.
        /// </summary>
        public bool EditorHasFocus
        {
            get => editorHasFocus;

            set
            {
                editorHasFocus = value;

                EditorFocusChanged?.Invoke(value);
                Controller?.SetEditorMode(this, value);
            }
        }

        public IWebviewEditorController Controller
        {
            get => (IWebviewEditorController)GetValue(ControllerProperty);
            set => SetValue(ControllerProperty, value);
        }

        public bool ShouldCleanHtml { get; set; }
        public bool KeepEditorFocused { get; set; }

        /// <summary>
        /// While the editor is unfocused, HeightRequest follows each new height; while focused the
        /// value is only stored. Example: focused, set to 400, so contentHeight becomes 400 and
        /// HeightRequest stays as it was.
        /// </summary>
        public double ContentHeight
        {
            get => contentHeight;
            set
            {
                if (!EditorHasFocus)
                    HeightRequest = value;
                contentHeight = value;
            }
        }

        #endregion
    }
}
