/*
 * Shows the per-recipient email previews built by the send-email view model as one wizard page.
 * Previous and next buttons let the user step through them and edit each preview's subject and
 * body. Load picks the first preview, CreateView builds the controls and BindView copies the
 * current preview into them. Edits flow back through the change handlers, which mark the preview
 * dirty. Switching previews or committing forward first saves a dirty preview through the view
 * model, and stays put if that save fails. Going back asks whether to discard edits and, when
 * confirmed, makes the next Load rebuild.
 */
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.SAL;
using NorvoNo.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Forms;

namespace NorvoNo
{
    public class PreviewWizardPageView : WizardPageView
    {
        private const int PAGER_BUTTON_WIDTH = 52;

        LockableScrollView scrollView;
        StackLayout contentView;
        SendEmailPageViewModelBase viewModel;
        /// <summary>
        /// The preview now shown; the change handlers write into it and CurrentMessageIndex looks
        /// up its position in the view model's list.
        /// </summary>
        EmailPreviewMessage currentEmailPreviewMessage;

        private Label fromLabel;
        private Label toLabel;
        private ImageButton previousButton;
        private ImageButton nextButton;
        TextEditRenderItemView emailSubjectText;
        RedactorEditRenderItemView emailBodyText;
        SendEmailAttachmentView sendEmailAttachmentEditView;
        /// <summary>
        /// Set once Load has built the page; cleared when CommitForPrevious confirms leaving, so a
        /// later Load rebuilds.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Page-wide flag set by any edit and not cleared by saving; only a confirmed
        /// CommitForPrevious resets it, and it decides whether going back needs a prompt.
        /// </summary>
        bool isDirty;
        /// <summary>
        /// True while BindView writes into the editors, so the change events they raise are not
        /// taken as user edits.
        /// </summary>
        bool isBinding;
        IWebviewEditorController webviewEditorController;
        private BoxView richTextScrollSpacer;

        public override string PageTitle => ResourceName.COMMON_PREVIEW.ToLocalized();
        public override LockableScrollView ScrollView => scrollView;
        protected override StackLayout ContentView => contentView;
        public override BoxView RichTextScrollSpacer => this.richTextScrollSpacer;

        /// <summary>
        /// Only the scroll view and an empty stack are built here; the page content is added by
        /// CreateView during Load, and Assign keeps the references returned by the ScrollView and
        /// ContentView overrides.
        /// </summary>
        public PreviewWizardPageView(SendEmailPageViewModelBase viewModel, IWebviewEditorController webviewEditorController)
        {
            this.viewModel = viewModel;
            this.webviewEditorController = webviewEditorController;

            this.Content = new LockableScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                }.Assign(out contentView)
            }.Assign(out scrollView);
        }


        /// <summary>
        /// Returns false without building anything when there are no previews, e.g. before
        /// SaveCompose has produced them; otherwise shows the first preview.
        /// </summary>
        public override Task<bool> Load(bool requireReload = false)
        {
            // Once loaded, later calls return true without rebuilding unless requireReload is set,
            // so the editors keep the current preview and its edits.
            if (isLoaded && !requireReload)
            {
                return Task.FromResult(true);
            }

            if (viewModel.EmailPreviewMessages == null || !viewModel.EmailPreviewMessages.Any())
            {
                return Task.FromResult(false);
            }

            currentEmailPreviewMessage = viewModel.EmailPreviewMessages.First();

            this.CreateView();
            this.BindView();
            isLoaded = true;
            return Task.FromResult(true);
        }

        private void CreateView()
        {
            // Clears earlier children so a reload does not add a second set of controls.
            contentView.Children.Clear();

            // Header grid: From caption and address in rows 0 and 1, the To caption with the
            // previous and next buttons in row 2, and the recipient address in row 3.
            contentView.Add(
                new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions = new Dictionary<int, GridLength>
                    {
                        { 0, GridLength.Auto },
                        { 1, GridLength.Auto },
                        { 2, GridLength.Star },
                    }.ToColumnDefinitions(),

                    RowDefinitions = new Dictionary<int, GridLength>
                    {
                        { 0, GridLength.Auto },
                        { 1, GridLength.Auto },
                        { 2, GridLength.Auto },
                        { 3, GridLength.Auto },
                    }.ToRowDefinitions(),

                    Children =
                    { // from
                        new Label { Text = ResourceName.COMMON__FROM_COLON.ToLocalized(), TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, FontSize = 12, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.End }.Row(0).Col(0, 3),
                        new Label { TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, HorizontalOptions = LayoutOptions.FillAndExpand, AutomationId = AutomationIds.SendEmail_PreviewFromLabel, VerticalOptions = LayoutOptions.Start, LineBreakMode = LineBreakMode.CharacterWrap }.Row(1).Col(0, 3).Assign(out fromLabel),

                        // to
                        new Label { TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, Text = ResourceName.SEND_EMAIL__TO.ToLocalized(), FontSize = 12, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, }.Row(2).Col(0, 1),
                        new Label { TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center, AutomationId = AutomationIds.SendEmail_PreviewToLabel, LineBreakMode = LineBreakMode.CharacterWrap }.Row(3).Col(0, 3).Assign(out toLabel),

                        // control buttons
                        new ImageButton
                        {
                            Source = SvgImageSource.FromSvgIcon("chevron-double-left", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.TextColorSecondary),
                            HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.End, Padding = 5,
                            Command = new Command(GoToPreviousMessage)
                        }.Row(2).Col(1).Assign(out previousButton),
                        new ImageButton
                        {
                            Source = SvgImageSource.FromSvgIcon("chevron-double-right", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.TextColorSecondary),
                            HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.End, Padding = 5,
                            Command = new Command(GoToNextMessage)
                        }.Row(2).Col(2).Assign(out nextButton),
                    }
                }.Padding(FormThemes.EditItemViewThickness)
            );

            emailSubjectText = new TextEditRenderItemView
            {
                Title = ResourceName.SEND_EMAIL__SUBJECT.ToLocalized(),
                Placeholder = ResourceName.SEND_EMAIL__SUBJECT.ToLocalized(),
                AutomationId = AutomationIds.SendEmail_PreviewSubjectField
            };

            // Subscribed before any binding, which is why the handlers check isBinding.
            emailSubjectText.ValueTextChanged += EmailSubjectChanged;
            contentView.Add(emailSubjectText);

            emailBodyText = new RedactorEditRenderItemView(ResourceName.COMMON__BODY.ToLocalized(), true)
            {
                Title = ResourceName.COMMON__BODY.ToLocalized(),
                Html = string.Empty,
                LinkEnabled = true,
                FontSizeEnabled = true,
                MergeFieldEnabled = true,
                AutomationId = AutomationIds.SendEmail_PreviewEmailBodyField,
                Controller = webviewEditorController,
            };

            emailBodyText.TextChanged += EmailBodyChanged;
            contentView.Add(emailBodyText);

            // Built from the view model rather than from the current preview, and not touched by
            // BindView, so it stays the same while the user steps between previews.
            sendEmailAttachmentEditView = new SendEmailAttachmentView(viewModel, isEditMode: true);
            contentView.Add(sendEmailAttachmentEditView);

            this.contentView.Add(FormThemes.RichTextScrollSpacer().Assign(out this.richTextScrollSpacer));
        }

        /// <summary>
        /// Ignored during BindView; otherwise stores the subject on the current preview and marks
        /// both that preview and the page dirty.
        /// </summary>
        void EmailSubjectChanged(string subject)
        {
            if (!isBinding)
            {
                currentEmailPreviewMessage.SUBJECT = subject;
                currentEmailPreviewMessage.IsDirty = isDirty = true;
            }
        }

        /// <summary>
        /// Same rule as EmailSubjectChanged, applied to the HTML body.
        /// </summary>
        void EmailBodyChanged(string body)
        {
            if (!isBinding)
            {
                currentEmailPreviewMessage.BODY = body;
                currentEmailPreviewMessage.IsDirty = isDirty = true;
            }
        }

        /// <summary>
        /// Does nothing on the first preview. Otherwise saves the shown preview if dirty and moves
        /// back one only if that save succeeded, so a failed save leaves the user on the same
        /// preview with the error dialog.
        /// </summary>
        private async void GoToPreviousMessage()
        {
            var current = CurrentMessageIndex;
            if (current > 0)
            {
                if (await SavePreviewIfDirty(currentEmailPreviewMessage))
                {
                    var previous = viewModel.EmailPreviewMessages[current - 1];
                    currentEmailPreviewMessage = previous;
                    this.BindView();
                }
            }
        }

        /// <summary>
        /// Mirror of GoToPreviousMessage: with 3 previews and index 2, the check 2 &lt; 2 fails and
        /// nothing happens.
        /// </summary>
        private async void GoToNextMessage()
        {
            var current = CurrentMessageIndex;
            if (current < MessageCount - 1)
            {
                if (await SavePreviewIfDirty(currentEmailPreviewMessage))
                {
                    var next = viewModel.EmailPreviewMessages[current + 1];
                    currentEmailPreviewMessage = next;
                    this.BindView();
                }
            }
        }

        /// <summary>
        /// Returns true when nothing needed saving or the save worked. The view model call runs on
        /// a worker thread, and IsDirty is cleared only after it returns, so a throwing save leaves
        /// the preview dirty.
        /// </summary>
        private async Task<bool> SavePreviewIfDirty(EmailPreviewMessage emailPreviewMessage)
        {
            try
            {
                if (emailPreviewMessage.IsDirty)
                {
                    await Task.Run(() => viewModel.SavePreview(emailPreviewMessage)); // kick off a new thread so the UI thread isn't tied up
                    emailPreviewMessage.IsDirty = false;
                }
            }
            catch (Exception e)
            {
                // Exceptions the handler recognises are shown in a dialog posted to the main
                // thread and give false, which blocks navigation; any other exception is rethrown
                // to the caller.
                if (ExceptionHandler.TryHandleException(e, out string title, out string message))
                {
                    Device.BeginInvokeOnMainThread(() => AlrivanServices.DialogPresenter.Show(title, message));
                    return false;
                }
                else
                {
                    throw;
                }
            }

            return true;
        }

        /// <summary>
        /// isBinding must be set first, because assigning Value and Html can raise the change
        /// events, which would otherwise write back into the preview and mark it dirty.
        /// </summary>
        private void BindView()
        {
            isBinding = true;

            // Clears only the per-message flag of the preview being shown; the page-level isDirty
            // keeps its value.
            currentEmailPreviewMessage.IsDirty = false;
            fromLabel.Text = viewModel.EmailCompose.FROM_EMAIL;
            toLabel.Text = currentEmailPreviewMessage.TO.EMAIL;
            emailSubjectText.Value = currentEmailPreviewMessage.SUBJECT;
            emailBodyText.Html = currentEmailPreviewMessage.BODY ?? string.Empty;
            // Advanced menu items are limited to those whose OBJECT_NAME matches the compose's,
            // ignoring case; a null list gives null.
            emailBodyText.ValueView.RichTextAdvancedMenuItems = viewModel.EmailCompose.ADVANCED_MENU_ITEMS?.Where(x => string.Equals(x.OBJECT_NAME, viewModel.EmailCompose.OBJECT_NAME, StringComparison.OrdinalIgnoreCase))?.ToList();

            isBinding = false;
        }

        private int MessageCount => this.viewModel.EmailPreviewMessages.Count;

        /// <summary>
        /// Found with IndexOf on every read; gives -1 if the list no longer holds the shown
        /// preview.
        /// </summary>
        private int CurrentMessageIndex
        {
            get
            {
                return this.viewModel.EmailPreviewMessages.IndexOf(this.currentEmailPreviewMessage);
            }
        }

        /// <summary>
        /// Moving forward succeeds only when the shown preview saves or is clean; previews the user
        /// left earlier were already saved when navigating away from them.
        /// </summary>
        public async override Task<bool> CommitForNext()
        {
            return await this.SavePreviewIfDirty(this.currentEmailPreviewMessage);
        }

        /// <summary>
        /// Answers through a TaskCompletionSource because the result may come from a dialog
        /// callback. With no edits it completes true at once; with edits it shows a yes/cancel
        /// prompt on the next main-thread cycle and completes with the user's choice.
        /// </summary>
        public override Task<bool> CommitForPrevious()
        {
            var tcs = new TaskCompletionSource<bool>();

            if (isDirty)
            {
                Device.BeginInvokeOnMainThread(() => // must wait for next cycle for UI drawing to be ready
                {
                    AlrivanServices.DialogPresenter.ShowOkCancel(
                        null,
                        ResourceName.SEND_EMAIL__TOAST_SENT_SUCCESS.ToLocalized(),
                        ResourceName.SEND_EMAIL__TOAST_DISCARD_CHANGES.ToLocalized(),
                        ResourceName.SHARED__YES.ToLocalized(), 
                        () => confirm(true), 
                        () => confirm(false));
                });
            }
            else
            {
                confirm(true);
            }

            return tcs.Task;

            // A confirmed exit clears isDirty and isLoaded, so returning to the page rebuilds from
            // the previews the view model then holds; a declined exit sets isLoaded true and keeps
            // the current editors.
            void confirm(bool confirm)
            {
                if (isDirty & confirm)
                {
                    isDirty = false;
                }

                isLoaded = !confirm;
                tcs.SetResult(confirm);
            }
        }

        /// <summary>
        /// Detaches the change handlers and cleans up the attachment view; the null checks cover a
        /// page whose Load never built its controls, e.g. because there were no previews.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (emailBodyText != null)
            {
                emailBodyText.TextChanged -= EmailBodyChanged;
            }
            if (emailSubjectText != null)
            {
                emailSubjectText.ValueTextChanged -= EmailSubjectChanged;
            }
            if (sendEmailAttachmentEditView != null)
            {
                sendEmailAttachmentEditView.Cleanup();
            }
        }
    }
}
