/*
 * Builds a page that applies a macro to several records at once: the user picks a macro, which
 * prefills the subject, status, comment and attachments, edits them, then picks a status and
 * saves. OnAppearing loads the view model off the UI thread and swaps either the form or an error
 * view with a retry button into the root grid. The Done button opens a status selector, saves
 * through the view model with retry, dismisses the page and completes the task handed out by
 * ApplyBulkApplyMacroAsync. The rich-text editor reports focus back through SetEditorMode, and
 * that state drives the keyboard-related resizing and scroll locking. Cleanup sets a flag that
 * makes the handlers return early, and it detaches the event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.SAL;
using NorvoNo.ViewModels;
using Xamarin.Forms;

namespace NorvoNo
{
	public class BulkApplyMacroPage : CancelableContentPage, IWebviewEditorController, ICleanable
	{
		const double spacerCollapsedHeight = 30;
		/// <summary>
		/// Set only by Cleanup and never reset. Handlers that can still fire after teardown (retry,
		/// keyboard, busy overlay, Done) check it and return.
		/// </summary>
		bool isCleaningUp;

		/// <summary>
		/// Completed at most once with the save result. ShowSubmitSelector sets the field to null
		/// when it takes it, so a second save cannot complete it again.
		/// </summary>
		TaskCompletionSource<RequestResult> applyMacroTcs = new TaskCompletionSource<RequestResult>();

		Grid rootGrid;
		BulkApplyMacroViewModel viewModel;
		FroalaHtmlEditorView replyEditor;
		ContentView editorToolbarContainer;
		FroalaEditorToolbarView webEditorToolbarView;
		/// <summary>
		/// Holds the editor that currently has focus, as reported by SetEditorMode, and is null
		/// otherwise. The keyboard handler does nothing but unlock scrolling while it is null.
		/// </summary>
		IRichTextEditor focusedRichTextEditor;
		KeyboardView keyboardView;
		LockableScrollView scrollView;

		View replyModeContainer;
		LookupRelationshipEditRenderItemView macroSelectionInput;
		TextEditRenderItemView subjectRenderItem;
		TicketFileAttachmentView fileAttachmentView;

		StackLayout contentLayout;

		View fullScreenActivityIndicator;
		Button retryButton;
		ToolbarItem doneToolbarItem;
		BoxView richTextScrollSpacer;

		public BulkApplyMacroPage(BulkApplyMacroViewModel viewModel)
		{
			this.SetSafeAreas();
			this.viewModel = viewModel;
			Title = viewModel.Title;

			ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDoneTapped), false).Assign(out doneToolbarItem));

			Content = (rootGrid = new Grid
			{
				Margin = 0,
				Padding = 0,
				ColumnSpacing = 0,
				RowSpacing = 0
			});

			fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
            // Enabled only by LoadModel after the form is built, so Done cannot run against a
            // model that has not loaded.
            doneToolbarItem.IsEnabled = false;
		}

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Loads only the first time. Reappearing, for example after a picker dialog closes,
            // keeps the built form and the user's edits.
            if (!viewModel.Loaded)
            {
                ShowOverlayBusyIndicator();
                await LoadModel();
            }
            HideOverlayBusyIndiator();
        }

		/// <summary>
		/// If Load or CreateContent throws, the error view is shown and Done stays disabled. The
		/// finally block hides the overlay, so OnAppearing's second hide just removes a child that
		/// is already gone.
		/// </summary>
		async Task LoadModel()
		{
			rootGrid.Children.Clear();

			try
			{
				// Runs the load on a worker thread. After the await, the view is changed back on
				// the page's context.
				await Task.Run(viewModel.Load);

				rootGrid.Children.Add(CreateContent());
                doneToolbarItem.IsEnabled = true;
			}
			catch
			{
				rootGrid.Children.Add(CreateErrorView());
			}
			finally
			{
				HideOverlayBusyIndiator();
			}
		}

		View CreateErrorView()
		{
			// The retry button is created once and reused, so repeated failures never attach its
			// Clicked handler twice.
			if (retryButton == null)
			{
				retryButton = FormThemes.CreateRetryButton();
				retryButton.Clicked += RetryButton_Clicked;
			}

			var stackLayout = new StackLayout();
			stackLayout.Children.Add(FormThemes.CreateOopsMessageView());
			stackLayout.Children.Add(retryButton);

			return stackLayout;
		}

		async void RetryButton_Clicked(object sender, EventArgs e)
		{
			if (isCleaningUp)
				return;

			rootGrid.Children.Clear();
			ShowOverlayBusyIndicator();

			await LoadModel();
		}

		void ShowOverlayBusyIndicator()
		{
			if (isCleaningUp)
				return;

			// Marshaled to the main thread so it can be called from any thread. The add is queued,
			// so it runs after the current UI work.
			Device.BeginInvokeOnMainThread(() =>
			{
				rootGrid?.Children.Add(fullScreenActivityIndicator);
			});
		}

		void HideOverlayBusyIndiator()
		{
			if (isCleaningUp)
				return;

			Device.BeginInvokeOnMainThread(() =>
			{
				rootGrid?.Children.Remove(fullScreenActivityIndicator);
			});
		}

		void SubjectRenderItem_ValueTextChanged(string value)
		{
			viewModel.Subject = value;
		}

		void ReplyEditor_HtmlChanged(string html)
		{
			viewModel.CommentBody = html;
		}

		void FileAttachmentView_FileAttachmentsChanged(IEnumerable<TempFileAttachment> fileAttachments)
		{
			// Rebuilds the editor HTML from the current comment body and the selected attachments,
			// using an empty string while no body has been set yet.
			replyEditor.Html = FileAttachmentHelper.SyncTempFileAttachments(viewModel.Reply.SelectedFileAttachments, viewModel.CommentBody ?? string.Empty);
		}

		public void Cleanup()
		{
			isCleaningUp = true;

			// The null checks cover a load that failed before CreateContent ran. Removing a
			// delegate that was never added from the keyboard event does nothing.
			replyEditor?.Cleanup();
			AlrivanServices.KeyboardHelper.VisbilityChanged -= KeyboardHelper_VisbilityChanged;
			if (fileAttachmentView != null)
				fileAttachmentView.FileAttachmentsChanged -= FileAttachmentView_FileAttachmentsChanged;
			if (subjectRenderItem != null)
				subjectRenderItem.ValueTextChanged -= SubjectRenderItem_ValueTextChanged;
		}

		View CreateContent()
		{
			// Every field captured with Assign here is used by later handlers, so those handlers
			// depend on this method having run. The event subscriptions are attached at the end,
			// once all the views exist.
			var content = new KeyboardView
			{
				Children =
				{
					new LockableScrollView
					{
						Margin = 0,
						Padding = 0,
						Content = new StackLayout
						{
							Orientation = StackOrientation.Vertical,
							Margin = 0,
							Padding = 0,
							Spacing = 0,
							Children =
							{
								new LookupRelationshipEditRenderItemView
								{
									// Tapping the value opens the macro picker through the command
									// set after construction.
									Title = ResourceName.Macro.ToLocalized(),
									Placeholder = ResourceName.TapToSelectAMacroAnyFieldIsueditable.ToLocalized(),
								}.Assign(out macroSelectionInput),
								new TextEditRenderItemView
								{
									Title = ResourceName.Subject.ToLocalized(),
									Placeholder = ResourceName.TapToAddSubject.ToLocalized(),
								}.Assign(out subjectRenderItem),
								new StackLayout
								{
									BindingContext = viewModel.Reply,
									Padding = FormThemes.EditItemViewThickness,
									Margin = 0,
									Orientation = StackOrientation.Horizontal,
									Children =
									{
										new Label
										{
											// Bound to Reply.ReplyMode through the row's
											// BindingContext. Tapping the row toggles the mode.
											TextColor = FormThemes.GetTappableTextColor(DarkModeHandler.DarkModeEnabled),
											FontSize = 14,
										}.Bind(nameof(viewModel.Reply.ReplyMode)),
										new Label
										{
											VerticalOptions = LayoutOptions.Center,
											Text = "▼",
											TextColor = FormThemes.GetTappableTextColor(DarkModeHandler.DarkModeEnabled),
											FontSize = 8,
										},
									},
								}.Assign(out replyModeContainer).Tap(new Command(OnReplyModeTapped)),
								new FroalaHtmlEditorView(viewModel.Reply.Placeholder, FroalaHtmlEditorView.FroalaToolbarMode.Edit)
								{
									Margin = FormThemes.EditItemViewThickness,
									HeightRequest = 100,
									HorizontalOptions = LayoutOptions.FillAndExpand,
									Controller = this,
									UploadFileCommand = new Command(() => UploadFile(fileAttachmentView)),
									InsertImageCommand = new Command(InsertImage),
								}.Assign(out replyEditor),
								new TicketFileAttachmentView(viewModel.Reply, true).Assign(out fileAttachmentView),
								FormThemes.RichTextScrollSpacer().Assign(out richTextScrollSpacer)
							},
						}.Assign(out contentLayout),
					}.Assign(out scrollView),
					new ContentView
					{
						VerticalOptions = LayoutOptions.EndAndExpand,
						HorizontalOptions = LayoutOptions.FillAndExpand,
					}.Row(1).Assign(out editorToolbarContainer),
				},
			}.Assign(out keyboardView);

            // The toolbar acts on replyEditor. Its Done command hides it by emptying the container
            // that SetEditorMode fills on focus.
            webEditorToolbarView = new FroalaEditorToolbarView(replyEditor)
            {
                DoneCommand = new Command(() => { editorToolbarContainer.Content = null; }),
            };
            macroSelectionInput.ValueView.Command = new Command(OnMacroTapped);


            fileAttachmentView.FileAttachmentsChanged += FileAttachmentView_FileAttachmentsChanged;
            // Subscribes to a shared keyboard service, which Cleanup unsubscribes from.
            AlrivanServices.KeyboardHelper.VisbilityChanged += KeyboardHelper_VisbilityChanged;
            replyEditor.HtmlChanged += ReplyEditor_HtmlChanged;
            subjectRenderItem.ValueTextChanged += SubjectRenderItem_ValueTextChanged;

            return content;
        }

        void OnReplyModeTapped()
        {
            viewModel.Reply.ToggleReplyMode();
            if (replyEditor != null)
            {
                // The placeholder depends on the reply mode, so it is refreshed after each toggle.
                replyEditor.Placeholder = viewModel.Reply.Placeholder;
            }
        }

        async void OnMacroTapped()
        {
            var picker = new LookupSelectorPage(new SupportMacroPickerListScreenViewModel())
            {
                CanSearch = true,
            };

            var tcs = new TaskCompletionSource<ListHeader>();
            picker.ListItemSelected += (x) =>
            {
                tcs.TrySetResult(x);
                macroSelectionInput.Value = x.TITLE?.STRING_VALUE;
            };
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(picker);
            // Continues only after an item has been selected. TrySetResult ignores any selection
            // after the first.
            var macroListHeader = await tcs.Task;
            if (macroListHeader == null) return;

            MacroFields macroFields = null;
            // MacroId is set before the fields are fetched. If the fetch keeps failing,
            // macroFields stays null and nothing is prefilled.
            await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>{
                viewModel.MacroId = macroListHeader.ID;
                macroFields = viewModel.GetMacroFields(macroListHeader.ID);
            });
            if (macroFields != null)
            {
                // Subject
                subjectRenderItem.Value = macroFields.SUBJECT;
                viewModel.Subject = macroFields.SUBJECT;

                // Status
                viewModel.StatusId = macroFields.STATUS;

                // Comment
                var isPublicComment = String.IsNullOrEmpty(macroFields.PRIVATE_COMMENT);
                // The comment is private only when the macro has a private comment. Example:
                // PRIVATE_COMMENT "" and PUBLIC_COMMENT "<p>Hi</p>" give a public comment of
                // "<p>Hi</p>". If both are empty, the comment is public and the editor is cleared.
                viewModel.Reply.SetIsPublicComment(isPublicComment);
                string comment = isPublicComment ? macroFields.PUBLIC_COMMENT : macroFields.PRIVATE_COMMENT;
                replyEditor.Html = comment;
                if (String.IsNullOrEmpty(comment))
                {
                    replyEditor.ClearEditor();
                }
                await replyEditor.ForceSync();
                // Assigned after the sync, so the view model ends up holding the macro's comment
                // whatever HtmlChanged reported while the editor was syncing.
                viewModel.CommentBody = comment;

                // File attachments
                viewModel.Reply.SelectedFileAttachments = macroFields.FILE_ATTACHMENTS?.Select(x => new TempFileAttachment(x.FILE_NAME, x.CONTENT_TYPE, new byte[] { })
                {
                    // Macro attachments are already stored remotely, so each one carries an empty
                    // byte array plus its file id, key and presigned URL. A null list becomes an
                    // empty list.
                    FileAttachmentId = x.FILE_ID,
                    UploadedUrlKey = x.S3_URL.KEY,
                    UploadedUrl = x.S3_URL.PRESIGNED_URL
                }).ToList() ?? new List<TempFileAttachment>();
                fileAttachmentView.Reload();
            }
        }

		async void OnDoneTapped()
		{
			await ShowSubmitSelector();
		}

		async Task ShowSubmitSelector()
		{
			// After Cleanup, Done does nothing.
			if (isCleaningUp)
				return;

			AlrivanServices.KeyboardHelper.HideKeyboard();
			var options = viewModel
				.StatusOptions
				.Select(x => new ItemHolder<string>
				{
					Item = x.OPTION_VALUE,
					Label = x.OPTION_DISPLAY,
				})
				.ToList();

			await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<ItemHolder<string>>(ResourceName.SelectStatus.ToLocalized(), async (x) =>
			{
				// The status from the selector replaces any status the macro set. The selector is
				// closed before the save starts.
				viewModel.StatusId = x.Item;
				await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                // Save
                RequestResult requestResult = null;
				if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.Saving.ToLocalized(), () =>
				{
					try
					{
						requestResult = viewModel.Save();
					}
					catch (ValidationException e)
					{
						// Only the first validation message is shown, on the main thread.
						// requestResult stays null, so the page stays open for correction.
						var errorResult = e.ValidationResults.FirstOrDefault();
						if (errorResult != null)
						{
							Device.BeginInvokeOnMainThread(() =>
							{
								AlrivanServices.DialogPresenter.Show(null, errorResult.MESSAGE);
							});
						}
					}
				}))
				{
					if (requestResult != null)
					{
						// The field is taken and set to null before the await. This keeps the task
						// from being completed twice, and the caller gets the result only after
						// the page is dismissed.
						var applyMacroTcs = this.applyMacroTcs;
						this.applyMacroTcs = null;

						await Navigation.DismissEditorPage();
                        applyMacroTcs?.TrySetResult(requestResult);
					}
				}
			})
			{
				ItemsSource = options,
				ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
			});
		}

		public Task<RequestResult> ApplyBulkApplyMacroAsync()
		{
			// Returns the pending task until a save finishes. After that the field is null, so
			// later calls get an already completed null result.
			return applyMacroTcs?.Task ?? Task.FromResult((RequestResult)null);
		}

		/// <summary>
		/// On focus, the toolbar is shown, the spacer takes the keyboard view's height so the
		/// editor can scroll fully into view, the editor is stretched to the scroll view's height,
		/// and scrolling is locked. On blur, the editor shrinks back to its content height and the
		/// spacer collapses to 0.
		/// </summary>
		public void SetEditorMode(object sender, bool hasFocus)
		{
			var webEditor = sender as IRichTextEditor;
			if (webEditor == null)
			{
				return;
			}

			editorToolbarContainer.Content = hasFocus ? webEditorToolbarView : null;
			if (hasFocus)
			{
				focusedRichTextEditor = webEditor;
				richTextScrollSpacer.HeightRequest = keyboardView.Height;
				ResizeRichTextEditor();
			}
			else
			{
				if (focusedRichTextEditor != null)
				{
					focusedRichTextEditor.HeightRequest = webEditor.ContentHeight;
				}
				focusedRichTextEditor = null;
				richTextScrollSpacer.HeightRequest = 0;
			}
			scrollView.IsLocked = hasFocus;
		}

		public void UpdateToolbar(object sender, string items)
		{
			webEditorToolbarView.UpdateToolbar(items);
		}

		/// <summary>
		/// The scroll lock follows keyboard visibility. While the editor keeps focus with the
		/// keyboard hidden, it stays stretched. Otherwise it shrinks to its content height.
		/// </summary>
		void KeyboardHelper_VisbilityChanged(bool isVisible)
		{
			if (isCleaningUp)
				return;

			var editor = focusedRichTextEditor;
			if (editor == null || keyboardView == null || scrollView == null)
			{
				if (scrollView != null)
				{
					scrollView.IsLocked = false;
				}
				return;
			}
			if (isVisible || focusedRichTextEditor.EditorHasFocus)
			{
				ResizeRichTextEditor();
			}
			else
			{
				focusedRichTextEditor.HeightRequest = editor.ContentHeight;
			}
			scrollView.IsLocked = isVisible;
		}

		void ResizeRichTextEditor()
		{
			if (scrollView == null)
			{
				return;
			}

			var view = focusedRichTextEditor as View;
			if (view != null)
			{
				// On iOS the editor is resized and scrolled immediately. On other platforms a
				// one-shot SizeChanged handler is attached before the height changes, so the
				// scroll happens after layout applies the new size.
				if (Device.RuntimePlatform == Device.iOS)
				{
					focusedRichTextEditor.HeightRequest = scrollView.Height;
					ScrollToEditor(view);
				}
				else
				{
					view.SizeChanged += ScrollToEditorOnSizeChanged;
					focusedRichTextEditor.HeightRequest = scrollView.Height;
				}
			}

		}

		void ScrollToEditorOnSizeChanged(object sender, EventArgs e)
		{
			var view = sender as View;
			if (view != null)
			{
				// Detaches itself, so each resize scrolls only once.
				view.SizeChanged -= ScrollToEditorOnSizeChanged;
				ScrollToEditor(view);
			}
		}

		void ScrollToEditor(View view)
		{
			scrollView?.ScrollToAsync(view, ScrollToPosition.MakeVisible, false);
		}

		async void UploadFile(TicketFileAttachmentView fileAttachmentView)
		{
			if (await fileAttachmentView.AsyncAddAttachment() != null)
			{
				// Lays the stack out again after an attachment is added, because the attachment
				// list has grown inside it.
				contentLayout.ForceLayout();
			}
		}

		async void InsertImage()
		{
			await replyEditor.InsertImage(fileAttachmentView);
		}
    }
}
