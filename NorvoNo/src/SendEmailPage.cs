/*
 * Runs a three-step email wizard (compose, preview, schedule), built in code as a grid with a
 * stage indicator row, a row holding every step view with only the current one visible, and a row
 * of Back/Next buttons. Moving between steps first commits the current step, then loads the target
 * step; both run through ExecuteWithOverlayIndicator, which shows a full-screen busy overlay while
 * they run. If a load fails, the page switches back to the previous step. A successful commit on
 * the last step shows a toast and dismisses the page. Keyboard visibility events and editor focus
 * callbacks resize the focused rich text editor, show its toolbar, set spacer heights and lock
 * scrolling on the step views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class SendEmailPage : CancelableContentPage, ICleanable, IAnalyticsScreen, IWebviewEditorController
    {
        /// <summary>
        /// One overlay instance, added to rootGrid while work runs and removed afterwards.
        /// </summary>
        FullScreenActivityIndicatorView fullScreenActivityIndicator;
        /// <summary>
        /// List order is the stage order; indexes here match stageNames and drive CurrentPageIndex
        /// and LastPageIndex.
        /// </summary>
        List<WizardPageView> wizardPages;

        Grid rootGrid;
        Grid contentGrid;

        public string AnalyticsScreenName => "SendEmail";

        StackLayout wizardPageWrapper;
        StagesView stagesView;

        Button backButton;
        Button nextButton;

        SendEmailPageViewModelBase viewModel;
        ContentView editorToolbarContainer;

        StackLayout buttonsContainer;
        KeyboardView keyboardView;

        /// <summary>
        /// Holds the result of the most recent LoadCurrentWizardPage call, so OnAppearing loads
        /// again if the first load failed.
        /// </summary>
        bool loaded = false;
        /// <summary>
        /// Set by Cleanup; keyboard and overlay handlers return early once it is true.
        /// </summary>
        bool isCleaningUp = false;

        /// <summary>
        /// Step titles, kept parallel to wizardPages so the indicator can be moved by index.
        /// </summary>
        List<string> stageNames;
        WizardPageView currentPage;

        RedactorEditorToolbarView redactorEditorToolbarView;
        /// <summary>
        /// The editor that currently has focus, or null when none does; keyboard handling does
        /// nothing editor-specific while it is null.
        /// </summary>
        IRichTextEditor focusedRichTextEditor;

        public LockableScrollView ScrollView => currentPage?.ScrollView;

        public SendEmailPage(SendEmailPageViewModelBase viewModel)
        {
            this.SetSafeAreas();
            this.viewModel = viewModel;

            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
            Title = ResourceName.SendEmailPage_Title.ToLocalized();

            // Unsubscribed in Cleanup; the keyboard helper holds a reference to this page until
            // then.
            AlrivanServices.KeyboardHelper.VisbilityChanged += KeyboardHelper_VisbilityChanged;
            InitializeTabs();
        }

        void InitializeTabs()
        {
            rootGrid = new Grid
            {
                Children =
                {
                    (keyboardView = new KeyboardView
                    {
                        Children =
                        {
                            (contentGrid = new Grid
                            {
                                RowDefinitions = new Dictionary<int, GridLength>
                                {
                                    { 0, GridLength.Auto },
                                    { 1, GridLength.Star },
                                    { 2, GridLength.Auto }
                                }.ToRowDefinitions()
                            }),
                            (editorToolbarContainer = new ContentView
                            {
                                VerticalOptions = LayoutOptions.EndAndExpand,
                                HorizontalOptions = LayoutOptions.FillAndExpand
                            }.Row(1, 1))
                        }
                    })
                }
            };
            Content = rootGrid;

            // The first two steps are given this page, while the schedule step is not.
            wizardPages = new List<WizardPageView>() {
                new ComposeWizardPageView(viewModel, this),
                new PreviewWizardPageView(viewModel, this),
                new ScheduleWizardPageView(viewModel)
            };
            stageNames = wizardPages.Select(x => x.PageTitle).ToList();

            contentGrid.Children.Add((stagesView = new StagesView()
            {
                Margin = 5,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                AutomationId = NorvoNo.Reference.AutomationIds.SendEmail_StageIndicator,
                ItemsSource = stageNames,
                CurrentColor = Color.FromHex("#0BB325"),
                LeftOfCurrentColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                RightOfCurrentColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                ItemTemplate = new DataTemplate(() =>
                {
                    return (new Label
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        TextColor = Color.White,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        FontSize = FormThemes.EditTitleTextSize,
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalTextAlignment = TextAlignment.Center,
                        Padding = 5,
                        AutomationId = NorvoNo.Reference.AutomationIds.SendEmail_StageIndicatorItem
                    })
                    .Bind(Label.TextProperty, ".");
                }),
                CurrentItem = stageNames[0]
            }).Row(0, 1));

            contentGrid.Children.Add((wizardPageWrapper = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            }).Row(1,1));

            // Loop through stages and create the container layout with all page layouts nested
            for (int i = 0; i < wizardPages.Count; i++)
            {
                WizardPageView page = wizardPages[i];

                // The first step starts as current and visible, and every other step starts
                // hidden; navigation only toggles IsVisible and never rebuilds the views.
                if (i == 0)
                {
                    currentPage = page;
                    currentPage.IsVisible = true;
                }
                else
                {
                    page.IsVisible = false;
                }

                wizardPageWrapper.Add(page);
            }

            // add the tool bar and buttons
            contentGrid.Children.Add(new StackLayout
            {
                Children =
                {
                    (backButton = new Button
                    {
                        TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                        Text = ResourceName.Back.ToLocalized(),
                        Command = new Command(GoToPreviousPage),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        IsEnabled = false,
                        AutomationId = NorvoNo.Reference.AutomationIds.SendEmail_WizardBackButton
                    }),
                    (nextButton = new Button
                    {
                        TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                        Text = ResourceName.Next.ToLocalized(),
                        Command = new Command(GoToNextPage),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        IsEnabled = false,
                        AutomationId = NorvoNo.Reference.AutomationIds.SendEmail_WizardNextButton
                    })
                },
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            }.Assign(out buttonsContainer), 0, 2);
        }

        // Reset scrolling of pages' lockable scroll view when the keyboard is hidden.
        void KeyboardHelper_VisbilityChanged(bool isVisible)
        {
            // Keyboard events can still arrive after Cleanup, and they are ignored at that point.
            if (isCleaningUp)
                return;

            // With no focused editor or no scroll view there is nothing to size, so scrolling is
            // simply unlocked on every step.
            if (focusedRichTextEditor == null || keyboardView == null || currentPage?.ScrollView == null)
            {
                WizardPagesScrollingIsLocked(false);
                return;
            }

            // While the keyboard is shown, or the editor still has focus, the editor is stretched
            // to fill the scroll view. Otherwise it shrinks back to its content height.
            if (isVisible || focusedRichTextEditor.EditorHasFocus)
            {
                ResizeRichTextEditor();
            }
            else
            {
                focusedRichTextEditor.HeightRequest = focusedRichTextEditor.ContentHeight;
            }

            WizardPagesScrollingIsLocked(isVisible);
        }

        void WizardPagesScrollingIsLocked(bool isLocked)
        {
            // Applied to all steps, not only the current one, and steps without a scroll view are
            // skipped.
            wizardPages.ForEach(x => { if (x?.ScrollView != null) x.ScrollView.IsLocked = isLocked; });
        }

        void WizardPagesSpacerHeight(double height)
        {
            // Spacers on every step get the same height; it is the keyboard view's height while an
            // editor has focus, and 0 otherwise.
            wizardPages.ForEach(x => { if (x?.RichTextScrollSpacer != null) x.RichTextScrollSpacer.HeightRequest = height; });
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (!this.loaded)
            {
                // Any WizardPageView can send this message to force the current step to reload
                // with reloadRequired set to true.
                Xamarin.Forms.MessagingCenter.Subscribe<WizardPageView>(this, "RELOAD_MESSAGE", async (sender) =>
                {
                    await LoadCurrentWizardPage(true);
                });

                await LoadCurrentWizardPage();
            }
        }

        public async Task<bool> LoadCurrentWizardPage(bool reloadRequired = false)
        {
            // The overlay covers the whole load. Next stays disabled after a failed load, so the
            // user cannot advance past a step that did not load.
            loaded = await ExecuteWithOverlayIndicator(() => currentPage.Load(reloadRequired));

            if (loaded)
            {
                // Both buttons are created disabled; Next is enabled here only after a load
                // succeeds, and Back only by UpdateButtons.
                nextButton.IsEnabled = true;
            }

            return loaded;
        }

        int CurrentPageIndex => wizardPages.IndexOf(currentPage);
        /// <summary>
        /// With three steps this is 2, the schedule step.
        /// </summary>
        int LastPageIndex => TotalPages - 1;
        int TotalPages => wizardPages.Count;

        /// <summary>
        /// The index is captured once before any await. From step 0, step 0 is committed and step 1
        /// is loaded. The second check still sees 0 and does nothing, so the step just loaded is
        /// not committed immediately. From step 2, only the second branch runs; it commits the
        /// schedule step and then dismisses the page.
        /// </summary>
        async void GoToNextPage()
        {
            var current = CurrentPageIndex;

            bool didCommit = (current < LastPageIndex) ? await TryCommitForNext(currentPage) : false;
            if (didCommit)
            {
                await LoadPageByIndex(current + 1);
                stagesView.CurrentItem = stageNames[current + 1];
            }

            didCommit = (current == LastPageIndex) ? await TryCommitForNext(currentPage) : false;
            if (didCommit)
            {
                ShowEmailQueuedMessageAndDismiss();
            }
        }

        async void GoToPreviousPage()
        {
            var current = CurrentPageIndex;

            // Back on the first step does nothing, and no commit is attempted.
            bool didCommit = (current > 0) ? await TryCommitForPrevious(currentPage) : false;
            if (didCommit)
            {
                await LoadPageByIndex(current - 1);
                stagesView.CurrentItem = stageNames[current - 1];
            }
        }

        /// <summary>
        /// The target step is made visible before loading so its Load runs as currentPage. If the
        /// load fails, the previous step is restored and the buttons keep their old state.
        /// </summary>
        async Task LoadPageByIndex(int index)
        {
            var previous = CurrentPageIndex;
            SetPageByIndex(index);

            if (await LoadCurrentWizardPage())
                UpdateButtons();
            else
                SetPageByIndex(previous);
        }

        void SetPageByIndex(int index)
        {
            // An out-of-range index is ignored and the current step stays as it is.
            if (index >= 0 && index < wizardPages.Count)
            {
                // Hide page we are leaving
                currentPage.IsVisible = false;

                // Set the new page as current
                currentPage = wizardPages[index];
                currentPage.IsVisible = true;
            }
        }

        async Task<bool> TryCommitForNext(WizardPageView wizardPageView)
        {
            return await ExecuteWithOverlayIndicator(wizardPageView.CommitForNext);
        }

        async Task<bool> TryCommitForPrevious(WizardPageView wizardPageView)
        {
            return await ExecuteWithOverlayIndicator(wizardPageView.CommitForPrevious);
        }

        /// <summary>
        /// The finally block removes the overlay even when func throws. The exception still
        /// propagates to the caller.
        /// </summary>
        async Task<bool> ExecuteWithOverlayIndicator(Func<Task<bool>> func)
        {
            ShowOverlayBusyIndicator();
            try
            {
                return await func();
            }
            finally
            {
                HideOverlayBusyIndicator();
            }

        }

        void UpdateButtons()
        {
            var currentPageIndex = CurrentPageIndex;
            backButton.IsEnabled = currentPageIndex > 0;
            // On the last step the Next button reads Send, and pressing it triggers the final
            // commit in GoToNextPage.
            nextButton.Text = ((currentPageIndex == LastPageIndex) ? ResourceName.Send : ResourceName.Next).ToLocalized();

            if (Device.RuntimePlatform == Device.iOS)
            {
                backButton.TextColor = PresentationTheme.CustomAppTheme.AccentColor;
                nextButton.TextColor = PresentationTheme.CustomAppTheme.AccentColor;
            }
        }

        void ShowOverlayBusyIndicator()
        {
            if (isCleaningUp) 
                return;

            // Marshalled to the main thread because callers may continue after an await on another
            // thread; the null check covers rootGrid being unset.
            Device.BeginInvokeOnMainThread(() => rootGrid?.Children.Add(fullScreenActivityIndicator));
        }

        void HideOverlayBusyIndicator()
        {
            if (isCleaningUp) 
                return;

            Device.BeginInvokeOnMainThread(() => rootGrid?.Children.Remove(fullScreenActivityIndicator));
        }

        void ShowEmailQueuedMessageAndDismiss()
        {
            // The toast is shown before awaiting the dismissal, both on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                AlrivanServices.ToastProvider.ShowToast(ResourceName.SendEmailPage_EmailQueued_Message.ToLocalized());
                await Navigation.DismissEditorPage();
            });
        }

        /// <summary>
        /// Cancellation is never refused and needs no confirmation or cleanup here.
        /// </summary>
        public async Task<bool> Cancel()
        {
            await Task.CompletedTask;
            return true;
        }

        public void Cleanup()
        {
            // Set first so handlers that fire during teardown return early.
            isCleaningUp = true;

            // Unsubscribe from events.
            AlrivanServices.KeyboardHelper.VisbilityChanged -= KeyboardHelper_VisbilityChanged;

            Xamarin.Forms.MessagingCenter.Unsubscribe<WizardPageView>(this, "RELOAD_MESSAGE");

            if (wizardPages?.Any() == true)
            {
                foreach (WizardPageView wizardPage in wizardPages)
                    wizardPage.Cleanup();
            }
        }

        public void SetEditorMode(object sender, bool hasFocus)
        {
            // Only rich text editors are handled, and only when the current step has a scroll
            // view.
            if (!(sender is IRichTextEditor editor) || currentPage?.ScrollView == null)
                return;

            // Initialize the redactor toolbar.
            if (redactorEditorToolbarView == null)
            {
                // Built once, from the first editor that reports focus, and reused afterwards;
                // that sender must be a RedactorHtmlEditorView or the cast throws. Done only hides
                // the toolbar and leaves the focus state unchanged.
                redactorEditorToolbarView = new RedactorEditorToolbarView((RedactorHtmlEditorView)sender)
                {
                    DoneCommand = new Command(() => { editorToolbarContainer.Content = null; })
                };
            }

            // Set the toolbar content to either the toolbar or null depending on if the editor is focused or not.
            editorToolbarContainer.Content = hasFocus ? redactorEditorToolbarView : null;

            if (hasFocus)
            {
                focusedRichTextEditor = editor;
                // Spacers take the keyboard view's height before the editor is resized, so the
                // scroll view has the extra room when the editor grows.
                WizardPagesSpacerHeight(keyboardView.Height);
                ResizeRichTextEditor();
            }
            else 
            {
                if (focusedRichTextEditor != null)
                {
                    // The previously focused editor shrinks to the content height of the sender.
                    focusedRichTextEditor.HeightRequest = editor.ContentHeight;
                }

                focusedRichTextEditor = null;
                WizardPagesSpacerHeight(0);
            }

            WizardPagesScrollingIsLocked(hasFocus);
        }

        void ResizeRichTextEditor()
        {
            LockableScrollView lockableScrollView = currentPage?.ScrollView;

            if (focusedRichTextEditor == null || lockableScrollView == null)
                return;

            var result = focusedRichTextEditor as View;

            if (result != null)
            {
                // For example, a scroll view 600 high gives the editor a height request of 560.
                int toolbarHeightOffset = 40; // this gets ignored in certain Droid versions so offset it manually here

                if (Device.RuntimePlatform == Device.iOS)
                {
                    // ios autocorrects the scroll
                    focusedRichTextEditor.HeightRequest = lockableScrollView.Height - toolbarHeightOffset;
                    // On iOS the scroll happens right away, without waiting for layout.
                    ScrollToEditor(result);
                }
                else
                {
                    // On other platforms the scroll waits for the new size to be applied; the
                    // handler removes itself, so it runs once per resize.
                    focusedRichTextEditor.SizeChanged += FocusedRichTextEditor_SizeChanged;
                    focusedRichTextEditor.HeightRequest = lockableScrollView.Height - toolbarHeightOffset;
                }
            }
        }

        void FocusedRichTextEditor_SizeChanged(object sender, EventArgs e)
        {
            if (sender is View result)
            {
                result.SizeChanged -= FocusedRichTextEditor_SizeChanged;
                ScrollToEditor(result);
            }
        }

        void ScrollToEditor(View view)
        {
            // Scrolls so the enclosing EditRenderItemView sits at the top, without animation; if
            // the editor has no such parent, nothing scrolls.
            var editRenderItemView = view.FindParent<EditRenderItemView>();

            if (editRenderItemView != null)
            {
                currentPage?.ScrollView?.ScrollToAsync(editRenderItemView, ScrollToPosition.Start, false);
            }
        }

        public void UpdateToolbar(object sender, string items)
        {
            // Until an editor has focused once, the toolbar does not exist and updates are
            // dropped.
            redactorEditorToolbarView?.UpdateToolbar(items);
        }
    }
}
