/*
 * A Xamarin.Forms WebView that drives a Froala rich-text editor running in its page by sending
 * JavaScript through EvaluateJavaScriptAsync. Formatting, undo, link and image insertion each send
 * one or more editor calls, and several of them then call ForceSync. HTML coming back from the
 * page is passed to InvokeHtmlChanged, which raises the change events. Focus state is pushed to
 * the bound controller, and content height resizes the view only while the editor is unfocused.
 * Link and image insertion save the editor selection before a dialog or picker takes over and
 * restore it before inserting.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Windows.Input;
using CSharpForMarkup;

using NorvoNo.Presentation;
using NorvoNo.Reference;

namespace NorvoNo
{
	/// <summary>
	/// Bindable properties are declared two-way, so bound view models see changes made here.
	/// </summary>
	public class FroalaHtmlEditorView : WebView, ICleanable, IEditable, IRichTextEditor
	{
		bool editorHasFocus;
		double contentHeight;

		public event Action<String> HtmlChanged;
		public event Action<IEditable> Edited;

		public static readonly BindableProperty ControllerProperty = 
            BindableProperty.Create("Controller", typeof(IWebviewEditorController), typeof(FroalaHtmlEditorView), default(IWebviewEditorController), BindingMode.TwoWay);

        public static readonly BindableProperty HtmlProperty = 
			BindableProperty.Create("HtmlProperty", typeof(string), typeof(FroalaHtmlEditorView), default(string), BindingMode.TwoWay);

		public static readonly BindableProperty PlaceholderProperty =
			BindableProperty.Create("Placeholder", typeof(string), typeof(FroalaHtmlEditorView), default(string), BindingMode.TwoWay);

		public static readonly BindableProperty MacroCommandProperty =
			BindableProperty.Create("MacroCommand", typeof(ICommand), typeof(FroalaHtmlEditorView), default(ICommand), BindingMode.TwoWay);

        public static readonly BindableProperty SubmitCommandProperty =
            BindableProperty.Create("SubmitCommand", typeof(ICommand), typeof(FroalaHtmlEditorView), default(ICommand), BindingMode.TwoWay);

        public static readonly BindableProperty InsertImageCommandProperty =
            BindableProperty.Create("InsertImageCommand", typeof(ICommand), typeof(FroalaHtmlEditorView), default(ICommand), BindingMode.TwoWay);

        public static readonly BindableProperty UploadFileCommandProperty =
            BindableProperty.Create("UploadFileCommand", typeof(ICommand), typeof(FroalaHtmlEditorView), default(ICommand), BindingMode.TwoWay);

        /// <summary>
        /// The placeholder is assigned through its property setter, so the constructor also sends
        /// the placeholder script to the page.
        /// </summary>
        public FroalaHtmlEditorView(string placeholder, FroalaToolbarMode mode)
        {
			Placeholder = placeholder;
            Mode = mode;
        }

		/// <summary>
		/// Drops every event subscriber and the controller reference so the view keeps no outside
		/// objects alive after teardown.
		/// </summary>
		public void Cleanup()
        {
			HtmlChanged = null;
			Edited = null;

            Controller = null;
        }

        public FroalaToolbarMode Mode { get; private set; }

        public string Html
		{
            get { return (string)GetValue(HtmlProperty); }
            set { SetValue(HtmlProperty, value); }
        }

		public string Placeholder 
		{
			get
			{
				return (string)GetValue(PlaceholderProperty);
			}
			set
			{
				SetValue(PlaceholderProperty, value);
				// Backslashes are doubled before quotes are escaped; in the other order the
				// backslash added before each quote would be doubled too. For example, it's
				// becomes it\'s inside the single-quoted script string.
				this.EvaluateJavaScriptAsync("editor.opts.placeholderText='" + value?.Replace("\\", "\\\\").Replace("'", "\\'") + "';editor.placeholder.refresh();");
			}
		}

		public IList<FroalaToolbarOption> ToolbarOptions { get; private set; }

		public ICommand MacroCommand
		{
			get { return (ICommand)GetValue(MacroCommandProperty); }
			set { SetValue(MacroCommandProperty, value); }
		}

        public ICommand InsertImageCommand
        {
            get { return (ICommand)GetValue(InsertImageCommandProperty); }
            set { SetValue(InsertImageCommandProperty, value); }
        }

        public ICommand UploadFileCommand
        {
            get { return (ICommand)GetValue(UploadFileCommandProperty); }
            set { SetValue(UploadFileCommandProperty, value); }
        }

        public ICommand SubmitCommand
        {
            get { return (ICommand)GetValue(SubmitCommandProperty); }
            set { SetValue(SubmitCommandProperty, value); }
        }

        public void Bold( )
		{
            // The script call is not awaited, so the method returns before the page has applied
            // the command.
            this.KeepEditorFocused = true;
            this.EvaluateJavaScriptAsync("editor.commands.bold()");
        }

        public void Italic( )
		{
            this.KeepEditorFocused = true;
            this.EvaluateJavaScriptAsync("editor.commands.italic()");
        }

        public void Underline( )
		{
            this.KeepEditorFocused = true;
            this.EvaluateJavaScriptAsync("editor.commands.underline()");
        }

        public void StrikeThrough( )
		{
            this.KeepEditorFocused = true;
            this.EvaluateJavaScriptAsync("editor.commands.strikeThrough()");
        }

        public void Subscript( )
		{
            this.KeepEditorFocused = true;
            this.EvaluateJavaScriptAsync("editor.commands.subscript()");
        }

        public void Superscript( )
		{
            this.KeepEditorFocused = true;
            this.EvaluateJavaScriptAsync("editor.commands.superscript()");
        }

        public void Outdent( )
		{
            this.KeepEditorFocused = true;
            this.EvaluateJavaScriptAsync("editor.commands.outdent()");
        }

        public void Indent( )
		{
            this.KeepEditorFocused = true;
            this.EvaluateJavaScriptAsync("editor.commands.indent()");
        }

        public void ClearFormatting( )
		{
            this.KeepEditorFocused = true;
            this.EvaluateJavaScriptAsync("editor.commands.clearFormatting()");
        }

		public void Blur() {
			KeepEditorFocused = true;
			this.EvaluateJavaScriptAsync("contentDiv.blur()");
		}

		public bool EditorHasFocus
		{
			get { return editorHasFocus; }
			// Each assignment, even of an unchanged value, is forwarded to the controller so it
			// can switch its editing mode.
			set {
				editorHasFocus = value;

				if(Controller != null)
				{
					Controller.SetEditorMode(this, value);
				}
			}
		}


		public IWebviewEditorController Controller
		{
            get { return (IWebviewEditorController)GetValue(ControllerProperty); }
            set { SetValue(ControllerProperty, value); }
        }

		public bool KeepEditorFocused { get; set; }
		public bool FocusOnLoad { get; set; }

		public void ShowInsertHyperlink(HyperlinkInfo hyperlinkInfo) { }

		/// <summary>
		/// Raises HtmlChanged with the new markup first, then Edited with this view; an event with
		/// no subscribers is skipped.
		/// </summary>
		public void InvokeHtmlChanged(string html) 
		{
			if(HtmlChanged != null)
			{
				HtmlChanged(html);
			}

			if(Edited != null)
			{
				Edited(this);
			}
		}

		/// <summary>
		/// Builds a dialog with URL and text fields; its OK button restores the saved selection,
		/// inserts the link there and then syncs.
		/// </summary>
		public async void InsertLink()
		{
			var hrefInput = new TextEditRenderItemView { Title = ResourceName.URL.ToLocalized(), Placeholder = ResourceName.URL.ToLocalized() };
			var textInput = new TextEditRenderItemView { Title = ResourceName.Text.ToLocalized(), Placeholder = ResourceName.Text.ToLocalized() };

			var stack = new StackLayout 
			{ 
				Spacing = 0,
				Children = 
				{ 
					hrefInput,
					textInput,
					new StackLayout 
					{ 
						Orientation = StackOrientation.Horizontal,
						Children = 
						{
							FormThemes.CreateDialogButton(ResourceName.Generic_Cancel2.ToLocalized()).Tap(new Command(
								async() => 
								{ 
									await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync(); 
								})),
								FormThemes.CreateDialogButton(ResourceName.Generic_Ok.ToLocalized()).Tap(new Command(
									async() => 
									{
										await EvaluateJavaScriptAsync("editor.selection.restore()");

										var href = StringExtensions.RemoveQuotesFromHtml(hrefInput.Value);
										var text = StringExtensions.RemoveQuotesFromHtml(textInput.Value);

										// Both values are placed inside single-quoted JavaScript
										// strings after passing through RemoveQuotesFromHtml.
										var command = "editor.link.insert('" + href + "', '" + text + "', {})";
										await EvaluateJavaScriptAsync(command);
										await ForceSync();
									}))
						}
					}
				} 
			};

			var dialogPage = new DialogPage { BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor, Content = stack  };

            KeepEditorFocused = true;

            // The selection is saved before the dialog opens, because showing the dialog can move
            // the caret out of the editor; the OK handler restores it.
            await this.EvaluateJavaScriptAsync("editor.selection.save()");
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(dialogPage);
		}

		/// <summary>
		/// Awaitable, unlike most commands here, so callers can wait for the editor's forceSync
		/// call to finish.
		/// </summary>
		public async Task ForceSync() 
		{
			await this.EvaluateJavaScriptAsync("editor.forceSync()");
		}

		public void Undo() 
		{
			this.EvaluateJavaScriptAsync("editor.commands.undo()");
		}

		public void Redo() 
		{
			this.EvaluateJavaScriptAsync("editor.commands.redo()");
		}

		/// <summary>
		/// Pushes the bound Html into the editor; null or empty markup after quote removal is not
		/// sent, so ClearEditor is the way to empty the editor.
		/// </summary>
		public void UpdateEditor()
		{
            var html = StringExtensions.RemoveQuotesFromHtml(Html);
            if (!string.IsNullOrEmpty(html))
            {
                var command = "editor.html.set(\"" + html + "\")";
                this.EvaluateJavaScriptAsync(command);
            }
		}

        public void ClearEditor()
        {
            var command = "editor.html.set(\"\")";
            this.EvaluateJavaScriptAsync(command);
        }

        /// <summary>
        /// Saves the selection, lets the user pick a file, and only when both the file result and
        /// its bytes are present adds an inline attachment tagged with a new Guid. The selection is
        /// restored before the image is inserted, and attachment listeners are notified only after
        /// insertion.
        /// </summary>
        public async Task InsertImage(TempFileAttachmentView<TempFileAttachment> fileAttachmentView) 
		{
			KeepEditorFocused = true;

			await this.EvaluateJavaScriptAsync("editor.selection.save()");

			var fileAttachmentHelper = new FileAttachmentHelper();
			var (fileResult, data) = await fileAttachmentHelper.GetFileAttachment();

			if(fileResult != null && data != null)
			{
				var fileAttachment = fileAttachmentView.AddFileAttachment(fileResult, data);
				fileAttachment.LocalFileGuid = Guid.NewGuid();
				fileAttachment.IsInlineImage = true;

				await this.EvaluateJavaScriptAsync("editor.selection.restore()");

				await OnInsertImage(fileResult, data, fileAttachment.LocalFileGuid.Value);

				fileAttachmentView.InvokeFileAttachmentsChanged();
			}

		}

        /// <summary>
        /// Embeds the bytes as a base64 data URI in an img tag whose attributes use double quotes,
        /// so the tag can sit inside the single-quoted insert call. The file name is HTML-encoded,
        /// and the Guid and inline flag link the image to its attachment.
        /// </summary>
        async Task OnInsertImage(FileResult fileResult, byte[] data, Guid localFileGuid)
		{
			string fullPath  = fileResult.FullPath;
			string name = WebUtility.HtmlEncode(fileResult.FileName);

			var base64Data = Convert.ToBase64String(data);

			var img = $"<img src=\"data:{fileResult.ContentType};base64,{base64Data}\" style=\"width: 300px;\" class=\"fr-fic fr-dib\" filename=\"{name}\" local-file-guid=\"{localFileGuid}\" inline-image=\"True\">";

			await this.EvaluateJavaScriptAsync($"editor.html.insert('{img}', false)");
			// Records an undo step so the insertion can be undone as one action, then syncs the
			// editor.
			await this.EvaluateJavaScriptAsync($"editor.undo.saveStep()");

			await this.ForceSync();
		}


        public double ContentHeight
		{
			get { return contentHeight; }
			// The height is always stored, but HeightRequest follows it only when the editor is
			// unfocused and ResizeWithContent is true. For example, 420 while unfocused sets
			// HeightRequest to 420; while focused, the view keeps its size.
			set
			{
				if(! EditorHasFocus && ResizeWithContent)
				{
					HeightRequest = value;
				}
				contentHeight = value;
			}
		}


		public bool ResizeWithContent { get; set; } = true;

        /// <summary>
        /// These explicit IRichTextEditor members pass straight through to the WebView base
        /// members.
        /// </summary>
        event EventHandler IRichTextEditor.SizeChanged {
            add => base.SizeChanged += value;
            remove => base.SizeChanged -= value;
        }

        double IRichTextEditor.HeightRequest
        {
            get => base.HeightRequest;
            set => base.HeightRequest = value;
        }

        double IRichTextEditor.Height => base.Height;
        Thickness IRichTextEditor.Margin {
            get => base.Margin;
            set => base.Margin = value;
        }

		public class HyperlinkInfo
		{
			public string Href { get; set; }
			public string Text { get; set; }
		}

		/// <summary>
		/// Passed to the constructor and kept in Mode.
		/// </summary>
		public enum FroalaToolbarMode
		{
			Edit = 0,
			Detail = 1,
		}
    }

    /// <summary>
    /// Data for one toolbar entry: its name, the action it runs, and its icon and automation
    /// identifiers.
    /// </summary>
    public class FroalaToolbarOption 
	{
		public string OptionName { get; set; }
		public Action Action { get; set; }
		public string SvgFileName { get; set; }
		public string IconName { get; set; }
		public string AutomationId { get; set; }
	}
}
