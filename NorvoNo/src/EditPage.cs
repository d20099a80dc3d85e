/*
 * Shows a form that creates, clones or edits one record of a given object type. On its first
 * appearance it loads the edit model on a background thread and has EditInfoProcessor build the
 * field views, then wraps them in a keyboard-aware scroll view with a Done toolbar button. Done
 * collects the modified fields and runs a batch through the dialog presenter's retry wrapper:
 * save, then an optional activity-set apply and an optional link, and the later steps read the
 * detail the save step captured. After a successful save it uploads attachments, posts analytics,
 * sends screen-changed messages and informs the rating manager. Rich text editors report focus
 * through SetEditorMode, which works with keyboard visibility events to resize the focused editor,
 * show its toolbar and lock scrolling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.SAL;
using ValidationException = NorvoNo.SAL.ValidationException;

namespace NorvoNo
{
    public class EditPage : CancelableContentPage, ICleanable, IAnalyticsScreen, IUseCallerNavigation, IWebviewEditorController
    {
        private Button retryButton;
        private Grid rootGrid;
        private EditInfoProcessor editInfoProcessor;
        private LockableScrollView scrollView;
        private Label validationTopLabel;
        /// <summary>
        /// Handed to EditInfoProcessor, and also read by GetQueryParameters for a preset
        /// PRICEBOOK_ENTRY_ID.
        /// </summary>
        private List<EntityField> preloadedFields;
        private bool isClone;
        private LinkOptions linkOptions;
        private ReloadOptions reloadOptions;
        /// <summary>
        /// Shown as disabled rows under the form and uploaded after a successful save. Whether it
        /// is null is also passed to the rating manager for notes.
        /// </summary>
        private List<FileAttachment> fileAttachments;
        /// <summary>
        /// Set by Cleanup and never reset. Once set, busy-indicator, retry and keyboard handlers
        /// return without touching the views.
        /// </summary>
        private bool isCleaningUp;
        private ContentView editorToolbarContainer;
        private KeyboardView keyboardView;
        private WebEditorToolbar webEditorToolbarView;
        /// <summary>
        /// Sits at the end of the form. It is sized to the keyboard view's height while a rich text
        /// editor has focus and set back to 0 on blur.
        /// </summary>
        private BoxView richTextScrollSpacer;
        /// <summary>
        /// Rendered once after a successful load and then set to null, so a later ExecuteLoadModel
        /// call does not show the same errors again.
        /// </summary>
        private List<ValidationResult> preloadValidationResults;
        /// <summary>
        /// Makes OnAppearing load the model only once, so coming back to this page from a pushed
        /// page does not rebuild the form.
        /// </summary>
        private bool isFirstAppearance;
        /// <summary>
        /// Set by SetEditorMode when an editor gains focus and cleared when it loses focus. The
        /// keyboard handler reads it to decide whether to resize anything.
        /// </summary>
        private IRichTextEditor focusedRichTextEditor;
        /// <summary>
        /// Captured after load, or empty when the form has no OPPORTUNITY_STATE field. Done passes
        /// it to the rating manager as the state before the save.
        /// </summary>
        private string originalOpportunityState;

        public FullObjectType FullObjectType { get; private set; }

        public long ObjectId { get; private set; }
        
        protected View FullScreenActivityIndicator { get; set; }

        public virtual string AnalyticsScreenName { get; private set; }

        /// <summary>
        /// Copies the options into fields before building EditInfoProcessor, because the processor
        /// constructor reads IsNew, preloadedFields and isClone. The keyboard subscription made
        /// here is released only by Cleanup.
        /// </summary>
        public EditPage(EditOptions editOptions, Edit editModel = null)
        {
            isFirstAppearance = true;
            this.SetSafeAreas();
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            AnalyticsScreenName = editOptions.FullObjectType.ToAnalyticsName("Edit") ?? "";
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            
            this.FullObjectType = editOptions.FullObjectType;
            ObjectId = editOptions.ObjectId;
            // A clone is always new even with a non-zero id. For example, cloning record 42 gives
            // IsNew true, so SaveFields uses POST instead of PUT.
            IsNew = editOptions.IsClone || ObjectId == 0;
            EditModel = editModel;
            preloadedFields = editOptions.PreloadedFields;
            isClone = editOptions.IsClone;
            linkOptions = editOptions.LinkOptions;
            reloadOptions = editOptions.ReloadOptions;
            fileAttachments = editOptions.FileAttachments;
            NavigateToRecordDetailsWhenDone = editOptions.NavigateToDetailsWhenDone; 
            preloadValidationResults = editOptions.PreloadedValidationResults;

            Title = GetTitle();
            // The fourth argument is true only for a new record with no supplied model. The page
            // passes itself so the processor can call back into it.
            editInfoProcessor = new EditInfoProcessor(FullObjectType, ObjectId, Navigation, IsNew && editModel == null, preloadedFields, isClone, this);
            // Starts as an empty grid. ExecuteLoadModel later fills it with the form or with the
            // error view.
            Content = new Grid ().Assign (out rootGrid);
            FullScreenActivityIndicator = new FullScreenActivityIndicatorView();
            AlrivanServices.KeyboardHelper.VisbilityChanged += KeyboardHelper_VisbilityChanged;
        }
    
        public virtual void Cleanup()
        {
            AlrivanServices.KeyboardHelper.VisbilityChanged -= KeyboardHelper_VisbilityChanged;
            isCleaningUp = true;
            editInfoProcessor.Cleanup();
            if (retryButton != null)
            {
                retryButton.Clicked -= RetryButton_Clicked;
            }
        }

        public EditInfoProcessor EditInfoProcessor
        {
            get { return editInfoProcessor; }
            set { editInfoProcessor = value; }
        }

        public INavigation CallerNavigation { get; set; }

        public ScrollView ScrollView
        {
            get { return scrollView; }
        }
        
        public bool IsNew { get; private set; }
        
        public Edit EditModel { get; protected set; }

        /// <summary>
        /// async void is needed to match the override. The busy overlay is added only when no model
        /// was supplied, and ExecuteLoadModel's grid clear removes it again.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (EditModel == null)
            {
                ShowOverlayBusyIndicator();
            }
            // The flag is cleared before awaiting, so a second OnAppearing during a slow load does
            // not start a second load.
            if (isFirstAppearance)
            {
                isFirstAppearance = false;
                await ExecuteLoadModel();
            }
        }

        /// <summary>
        /// Raised after the form, the attachments and the Done button are in place, just before the
        /// first field gets focus.
        /// </summary>
        public event Action ElementsLoaded ;

        public bool NavigateToRecordDetailsWhenDone { get; set; }

        /// <summary>
        /// Returns (false, null) when no model is loaded. Otherwise the result is the batch's
        /// success flag and the detail returned by the save step, which stays null when an existing
        /// record had no changes.
        /// </summary>
        public async Task<(bool Success, Detail savedDetail)> Done()
        {
            if (EditModel != null)
            {
                Detail detail = null;
                
                // Clears any message from an earlier failed attempt before a new one starts.
                this.validationTopLabel.Text = null;
                this.validationTopLabel.IsVisible = false;
                List<EditField> modifiedFields = null;
                // The title delegate lets the retry dialog show which step is running.
                BatchAction batchAction = new BatchAction{ UpdateDialogTitleDelegate = AlrivanServices.DialogPresenter.UpdateDialogTitle };
                var fields = new List<EditField>();
                
                // Must finish before the batch is built, because it may append
                // COPY_FILES_AND_NOTES. presaveFieldCount marks where the presave entries end.
                await DisplayPresaveDialog(fields);
                var presaveFieldCount = fields.Count;
                // This step can run again when the user retries, so it rebuilds its part of the
                // field list on every run.
                batchAction.Add(ResourceName.cBatchActionSaving.ToLocalized(), () =>
                {
                    try
                    {
                        modifiedFields = editInfoProcessor.GetModifiedEditFields(EditModel);

                        // A new record is always saved, even with no modified fields. An unchanged
                        // existing record skips the save and the analytics post.
                        if (IsNew || modifiedFields.Any())
                        {
                            // Drops whatever a previous attempt appended. For example, with one
                            // presave flag, three modified fields and RECORD_ID, the list holds 5
                            // entries; a retry removes the 4 entries from index 1 and keeps the
                            // flag.
                            fields.RemoveRange(presaveFieldCount, fields.Count - presaveFieldCount);
                            fields.AddRange(modifiedFields);

                            // Updates identify the target record through a RECORD_ID field, not
                            // through the URL.
                            if (!IsNew)
                            {
                                // set the OBJECT ID of the object we are editing
                                fields.Add(new EditField
                                {
                                    FIELD_ID = "RECORD_ID",
                                    DECIMAL_VALUE = ObjectId
                                });
                            }

                            // For tickets with pending comment attachments, the files are uploaded
                            // first. The HTML body is then rewritten through SyncFileAttachments
                            // and the upload result is serialized into JSON_VALUE. This happens
                            // only when TicketCommentBodyHtml is among the modified fields.
                            if (string.Equals(FullObjectType.ObjectName, "Ticket", StringComparison.OrdinalIgnoreCase) &&
                                editInfoProcessor.TicketCommentTempFileAttachments?.Any() == true)
                            {
                                var commentBodyHtmlField =
                                    modifiedFields.FirstOrDefault(x => string.Equals(
                                        x.FIELD_ID, "TicketCommentBodyHtml",
                                        StringComparison.OrdinalIgnoreCase));
                                if (commentBodyHtmlField != null)
                                {
                                    var commentSubTasks = Glider.API.UploadTicketCommentsFileAttachments(
                                        AlrivanServices.UserSettings.ApiKey,
                                        editInfoProcessor.TicketCommentTempFileAttachments);
                                    commentBodyHtmlField.STRING_VALUE =
                                        FileAttachmentHelper.SyncFileAttachments(commentSubTasks,
                                            commentBodyHtmlField.STRING_VALUE);
                                    commentBodyHtmlField.JSON_VALUE = JsonConvert.SerializeObject(commentSubTasks);
                                }
                            }

                            // SaveFields is virtual, so subclasses can send the fields elsewhere.
                            detail = SaveFields(fields);
                            AlrivanServices.UserAnalytics.PostCrudAction(FullObjectType, IsNew ? CrudType.Create : CrudType.Update);
                        }

                        // Falls back to the page's ObjectId when nothing was saved. Custom field
                        // images are applied only for a non-zero id, but the image cache is
                        // cleared in every case.
                        var objectId = detail?.RECORD_ID ?? ObjectId;
                        if (objectId != 0)
                        {
                            AlrivanServices.CustomFieldImageManager.ModifyCustomFieldImages(
                                AlrivanServices.UserSettings.ApiKey, FullObjectType.ObjectName,
                                objectId);
                        }

                        AlrivanServices.CustomFieldImageManager.ClearCache();
                    }
                    catch (ValidationException kex)
                    {
                        // Validation errors are rendered on the main thread because this step may
                        // run off it. The exception is then rethrown, so the batch still treats
                        // the step as failed.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            editInfoProcessor.RenderValidationExceptions(validationTopLabel, scrollView, kex.ValidationResults.Select(x => new ValidationResult{ MESSAGE = x.MESSAGE }).ToList());
                        });
                        throw;
                    }
                });
                // Runs only when the user chose an activity set. It targets the saved record's id,
                // or ObjectId when nothing was saved.
                batchAction.Add(() => editInfoProcessor.ActivitySetApplyViewModel != null, ResourceName.cBatchActionApplyingActivitySet.ToLocalized(), () =>
                {
                    Glider.API.ActivitySetApply(AlrivanServices.UserSettings.ApiKey, FullObjectType, detail?.RECORD_ID ?? ObjectId, editInfoProcessor.ActivitySetApplyViewModel.CreateAssignmentModel());
                });
                // Runs only when both link sides are set, and at least one side must already have
                // a non-zero id. Each side goes through CloneWithIdIfIdZero with the saved
                // record's id.
                batchAction.Add(() => linkOptions?.ParentRelatedObject != null && linkOptions?.ChildRelatedObject != null, ResourceName.cBatchActionLinking.ToLocalized(), () =>
                {
                    if (linkOptions.ParentRelatedObject.ObjectId == 0 && linkOptions.ChildRelatedObject.ObjectId == 0)
                    {
                        throw new ArgumentException("both parent and child cannot be null");
                    }

                    RelatedObject parent = linkOptions.ParentRelatedObject.CloneWithIdIfIdZero(detail.RECORD_ID);
                    RelatedObject child = linkOptions.ChildRelatedObject.CloneWithIdIfIdZero(detail.RECORD_ID);
                    // The child id is also sent as the LINK_CHILD_ID custom field.
                    List<EditField> customFields = new()
                    {
                        new EditField
                        {
                            FIELD_ID = "LINK_CHILD_ID",
                            DECIMAL_VALUE = child.ObjectId
                        }
                    };

                    Glider.API.SaveLinkEdit(AlrivanServices.UserSettings.ApiKey, parent, child, 0, customFields);
                    
                    if(parent.ObjectType == ObjectType.Opportunity){ AlrivanServices.UserAnalytics.PostAction(UserAction.OpportunityAssignedContact); }
                    else if(FullObjectType.ObjectType == ObjectType.Task){AlrivanServices.UserAnalytics.PostAction(UserAction.TaskAssigned);}
                });
        
                
                // The three steps run in order inside the retry wrapper. detail and modifiedFields
                // are read below through the values the step closures assigned.
                var success = await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, batchAction.Invoke);

                // Uploads start only after the whole batch succeeded, against the saved id or the
                // existing ObjectId.
                if (success && fileAttachments != null)
                {
                    foreach (var attachment in fileAttachments)
                    {
                        AlrivanServices.FileAttachmentUploader.Upload(new RelatedObject(FullObjectType, detail?.RECORD_ID ?? ObjectId), null, attachment.CachedFilePath, attachment.FILE_NAME, attachment.CONTENT_TYPE);
                    }
                }

                if (success && IsNew)
                {
                    if (FullObjectType.ObjectType == ObjectType.Contact){
                        AlrivanServices.UserAnalytics.PostAction(UserAction.ContactCreated);
                    } else if (FullObjectType.ObjectType == ObjectType.Organisation){
                        AlrivanServices.UserAnalytics.PostAction(UserAction.OrgnizationCreated);
                    } 
                }

                if (success && !IsNew)
                {
                    // An owner change is reported only for leads, tasks, milestones and projects.
                    // Other object types post nothing here.
                    if (modifiedFields?.FirstOrDefault(x => x.FIELD_ID.Matches("RESPONSIBLE_USER_ID", true)) != null){
                        if (FullObjectType.ObjectType == ObjectType.Lead){
                            AlrivanServices.UserAnalytics.PostAction(UserAction.ChangeLeadOwner);
                        }
                        else if (FullObjectType.ObjectType == ObjectType.Task){
                            AlrivanServices.UserAnalytics.PostAction(UserAction.ChangeTaskOwner);
                        }
                        else if (FullObjectType.ObjectType == ObjectType.Milestone){
                            AlrivanServices.UserAnalytics.PostAction(UserAction.ChangeMilestoneOwner);
                        }
                        else if (FullObjectType.ObjectType == ObjectType.Project){
                            AlrivanServices.UserAnalytics.PostAction(UserAction.ChangeProjectOwner);
                        }
                    }
                    
                    if (modifiedFields?.FirstOrDefault(x => x.FIELD_ID.Matches("LEAD_STATUS_ID", true)) != null){
                        AlrivanServices.UserAnalytics.PostAction(UserAction.ChangeLeadStatus);
                    }
                    
                    
                    if (modifiedFields?.FirstOrDefault(x => x.FIELD_ID.Matches("OPPORTUNITY_STATE", true)) != null){
                        AlrivanServices.UserAnalytics.PostAction(UserAction.ChangeOpportunityState);
                    }
                    
                    // STATUS counts as a status change only for projects.
                    if (FullObjectType.ObjectType == ObjectType.Project && 
                        modifiedFields?.FirstOrDefault(x => x.FIELD_ID.Matches("STATUS", true)) != null)
                    {
                        AlrivanServices.UserAnalytics.PostAction(UserAction.ChangeProjectStatus);
                    }
                }

                if (success)
                {
                    if (reloadOptions != null)
                    {
                        // First, the caller's own reload request is sent. A second message for
                        // this record follows only when fields changed.
                        MessagingCenter.Send(reloadOptions, "Messaging_ScreenChanged");
                    }
                    
                    if (modifiedFields?.Any() == true)
                    {
                        // Carries the saved detail, when there is one, so listeners can refresh
                        // without refetching.
                        MessagingCenter.Send(NorvoNo.ReloadOptions.Create(FullObjectType, detail?.RECORD_ID ?? ObjectId, detail), "Messaging_ScreenChanged");
                    }
                    if (modifiedFields?.FirstOrDefault(x => x.FIELD_ID.Matches("PIPELINE_ID", true)) != null)
                    {
                        AlrivanServices.UserAnalytics.PostAction(UserAction.ChangeOpportunityPipeline);
                    }
                    if (modifiedFields?.FirstOrDefault(x => x.FIELD_ID.Matches("STAGE_ID", true)) != null)
                    {
                        AlrivanServices.UserAnalytics.PostAction(UserAction.ChangeOpportunityStage);
                    }
                    // Saved notes (audio notes come with their recording attached) and opportunities
                    // that turn won count toward the rating prompt.
                    if (FullObjectType.ObjectType == ObjectType.Note)
                    {
                        AppRatingManager.OnNoteSaved(IsNew, fileAttachments != null);
                    }
                    else if (FullObjectType.ObjectType == ObjectType.Opportunity)
                    {
                        // The new state is the saved OPPORTUNITY_STATE value when that field
                        // changed, otherwise the original. With no change, both arguments are
                        // equal.
                        AppRatingManager.OnOpportunitySaved(IsNew, originalOpportunityState, modifiedFields?.FirstOrDefault(x => x.FIELD_ID.Matches("OPPORTUNITY_STATE", true))?.STRING_VALUE ?? originalOpportunityState);
                    }
                }
                return (Success: success, savedDetail: detail);
            }
            return (Success: false, savedDetail: null);
        }

        /// <summary>
        /// Asks only when the form contains the CopyFilesAndNotes render item. The dialog is shown
        /// on the main thread and its answer comes back through a TaskCompletionSource. Only "Yes"
        /// adds the flag, so "No" leaves the list unchanged.
        /// </summary>
        private async Task DisplayPresaveDialog(List<EditField> fields)
        {
            if (!CanCopyExistingFilesAndNotes)
            {
                return;
            }

            var tcs = new TaskCompletionSource<bool>();
            Device.BeginInvokeOnMainThread(() =>
            {
                AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.cCopyFilesAndNotesQuestion.ToLocalized(),
                    null,
                    ResourceName.cYes.ToLocalized(),
                    ResourceName.cNo.ToLocalized(),
                    () => tcs.TrySetResult(true),
                    () => tcs.TrySetResult(false));
            });

            if (!await tcs.Task)
            {
                return;
            }
            fields.Add(new EditField
            {
                FIELD_ID = "COPY_FILES_AND_NOTES",
                BOOLEAN_VALUE = true
            });
        }

        /// <summary>
        /// False when the model, its sections or its render items are missing. A null render item
        /// list counts as empty.
        /// </summary>
        private bool CanCopyExistingFilesAndNotes =>
            EditModel?.SECTIONS?.SelectMany(x => x.RENDER_ITEMS ?? Enumerable.Empty<EntityRenderItem>())
                .Any(x => x?.RENDER_ITEM_ID == "CopyFilesAndNotes") == true;

        /// <summary>
        /// Creates with POST or updates with PUT, following IsNew.
        /// </summary>
        protected virtual Detail SaveFields(List<EditField> fields)
        {
            return Glider.API.SaveEdit(AlrivanServices.UserSettings.ApiKey, FullObjectType,
                IsNew ? HttpMethod.Post : HttpMethod.Put, fields);
        }

        public async Task<bool> Cancel()
        {
            return await CheckDiscard();
        }

        /// <summary>
        /// Android's back asks Cancel first; the editor is dismissed only when it may be left.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (await Cancel())
                    await Navigation.DismissEditorPage();
            });
            // Returning true consumes the back press, so the platform does not pop the page
            // itself. Dismissal happens only in the queued callback.
            return true;
        }

        /// <summary>
        /// Returns true at once when nothing was modified or no processor exists. Otherwise it
        /// waits for the user: Discard gives true, Keep Editing gives false.
        /// </summary>
        public async Task<bool> CheckDiscard()
        {
            if (editInfoProcessor?.HasModifiedFields ?? false)
            {
                TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
                AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.cUnsavedChangesTitle.ToLocalized(),
                    ResourceName.cUnsavedChangesMessage.ToLocalized(),
                    ResourceName.cDiscardButtonTitle.ToLocalized(),
                    ResourceName.cKeepEditingButtonTitle.ToLocalized(),
                    () => tcs.TrySetResult(true),
                    () => tcs.TrySetResult(false));
                return await tcs.Task;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// For example, with singular label "Contact" on a new record, the title is cEditTitleNew
        /// formatted with "Contact". A null label falls back to the plain default titles.
        /// </summary>
        public virtual string GetTitle()
        {
            string singularLabel = FullObjectType.ToSingularLabel();
            return singularLabel == null ? (IsNew ? ResourceName.cEditTitleNewDefault : ResourceName.cEditTitleCurrentDefault).ToLocalized() : string.Format((IsNew ? ResourceName.cEditTitleNew : ResourceName.cEditTitleCurrent).ToLocalized(), singularLabel);
        }

        /// <summary>
        /// LoadModel runs on the thread pool, and the rest continues here once it returns. A failed
        /// model load and a failed child-view load both end in the error view with its retry
        /// button.
        /// </summary>
        public async Task ExecuteLoadModel()
        {
            if (await Task.Run(LoadModel))
            {
                // Flattens sections into render items and then into fields, skipping null lists.
                // It reads OPPORTUNITY_STATE before any edits happen.
                originalOpportunityState = EditModel.SECTIONS?.SelectMany(x => x.RENDER_ITEMS ?? Enumerable.Empty<EntityRenderItem>()).SelectMany(x => x?.FIELDS ?? Enumerable.Empty<EntityField>()).ToList().GetFieldStringValue("OPPORTUNITY_STATE") ?? string.Empty;
                StackLayout contentStackLayout = editInfoProcessor.CreateView(EditModel);
                OnContentViewsCreated(contentStackLayout);
                // Child views load after CreateView, so they can attach to the views the processor
                // just made.
                if (await TryLoadChildViews())
                {
                    editInfoProcessor.UpdateChildViews();
                    // Removes the busy overlay and any earlier error view before the form is
                    // added.
                    rootGrid.Children.Clear();

                    //Validation Area
                    contentStackLayout.Children.Insert(0, new Label
                    {
                        IsVisible = false,
                        TextColor = Color.Red,
                        LineBreakMode = LineBreakMode.TailTruncation
                    }.Margins(10, 0, 0, 0).Assign(out validationTopLabel));
                    
                    //Content area
                    rootGrid.Children.Add(new KeyboardView().Apply(x =>
                    {
                        x.Children.Add(new LockableScrollView {Content = contentStackLayout, AutomationId = AutomationIds.ScrollView}.Assign(out scrollView));
                        
                        x.Children.Add(
                            new ContentView
                            {
                                VerticalOptions = LayoutOptions.EndAndExpand,
                                HorizontalOptions = LayoutOptions.FillAndExpand
                            }.Row(1, 1).Assign(out editorToolbarContainer));
                    }).Assign(out keyboardView));


                    // Attachments waiting to be uploaded are listed as disabled rows with no
                    // more-button, after a separator.
                    if (fileAttachments != null && fileAttachments.Any())
                    {
                        contentStackLayout.Children.Add(new BoxView{Color = PresentationTheme.CustomAppTheme.SeparatorLineColor, HeightRequest = FormThemes.SeparatorHeight, HorizontalOptions = LayoutOptions.FillAndExpand});
                        foreach (var fileAttachment in fileAttachments)
                        {
                            contentStackLayout.Children.Add(new TitleValueImageMoreView { Title = fileAttachment.FILE_NAME, ImageSource = new FullObjectType(ObjectType.FileAttachment).ToIconImageSource(PresentationTheme.CustomAppTheme.AccentColor), IsEnabled = false, MoreIsVisible = false});
                        }
                    }

                    //scroll spacer
                    contentStackLayout.Children.Add(FormThemes.RichTextScrollSpacer().Assign(out richTextScrollSpacer));
                    
                    // On success the page is dismissed with the saved detail, and then
                    // OnDoneSuccess runs. On failure the page stays open with its errors shown.
                    ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(async () =>
                    {
                        var result = await Done();
                        if (result.Success)
                        {
                            await Navigation.DismissEdit(this, result.savedDetail);
                            OnDoneSuccess();
                        }
                    })));
                    
                    ElementsLoaded?.Invoke();
                    
                    editInfoProcessor.FocusFirstField();
                    //show preloaded validation errors
                    if (preloadValidationResults?.Any() == true)
                    {
                        editInfoProcessor.RenderValidationExceptions(validationTopLabel, scrollView, preloadValidationResults);
                        AlrivanServices.DialogPresenter.Show(string.Empty, string.Join(Environment.NewLine, preloadValidationResults.Select(x => x.MESSAGE).Distinct()), null);
                        preloadValidationResults = null;
                    }
                }
                else
                {
                    rootGrid.Children.Clear();
                    CreateErrorMessage(rootGrid);
                }
            }
            else
            {
                rootGrid.Children.Clear();
                CreateErrorMessage(rootGrid);
            }
        }

        protected virtual void OnDoneSuccess() { }

        protected virtual void OnContentViewsCreated(StackLayout contentStackLayout) { }

        /// <summary>
        /// Any exception from loading child views becomes false, and the caller then shows the
        /// error view.
        /// </summary>
        private async Task<bool> TryLoadChildViews()
        {
            try
            {
                await editInfoProcessor.LoadChildViews();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Without a focused rich editor or the built views, it only unlocks scrolling. While the
        /// keyboard is visible or the editor has focus, the editor is resized; otherwise it shrinks
        /// back to its content height. Scrolling stays locked while the keyboard is shown.
        /// </summary>
        private void KeyboardHelper_VisbilityChanged(bool isVisible)
        {
            if (isCleaningUp)
            {
                return;
            }
            var richEditor = focusedRichTextEditor;
            if (richEditor == null || keyboardView == null || scrollView == null)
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
                focusedRichTextEditor.HeightRequest = richEditor.ContentHeight;
            }
            
            scrollView.IsLocked = isVisible;
        }

        /// <summary>
        /// The editor height is the scroll view's height minus 40 for Redactor editors or 60 for
        /// others. For example, a 600-high scroll view gives 560 or 540. iOS scrolls to the editor
        /// at once; other platforms wait for the editor's next size change.
        /// </summary>
        private void ResizeRichTextEditor()
        {
            if (scrollView == null)
            {
                return;
            }

            var formsView = focusedRichTextEditor as View;

            if (formsView != null)
            {
                var margin = focusedRichTextEditor is RedactorHtmlEditorView ? 40 : 60;
                if (Device.RuntimePlatform == Device.iOS)
                {
                    focusedRichTextEditor.HeightRequest = scrollView.Height - (margin);
                    ScrollToEditor(formsView);
                }
                else
                {
                    formsView.SizeChanged += ScrollToEditorOnSizeChanged;
                    focusedRichTextEditor.HeightRequest = scrollView.Height - (margin);
                }
            }
        }

        /// <summary>
        /// One-shot handler: it detaches itself before scrolling, so later size changes do not
        /// scroll again.
        /// </summary>
        private void ScrollToEditorOnSizeChanged(object sender, EventArgs e)
        {
            if (sender is View formsView)
            {
                formsView.SizeChanged -= ScrollToEditorOnSizeChanged;
                ScrollToEditor(formsView);
            }
        }

        /// <summary>
        /// Scrolls, without animation, to the top of the enclosing EditRenderItemView. Nothing
        /// happens when the view has no such parent.
        /// </summary>
        private void ScrollToEditor(View view)
        {
            var parent = view.FindParent<EditRenderItemView>();
            if (parent != null)
            {
                scrollView?.ScrollToAsync(parent, ScrollToPosition.Start, false);
            }
        }

        /// <summary>
        /// The retry button is created once and reused across failures, so its Clicked handler is
        /// attached only once. Cleanup detaches it.
        /// </summary>
        protected virtual void CreateErrorMessage(Grid parent)
        {
            if (retryButton == null)
            {
                retryButton = FormThemes.CreateRetryButton();
                retryButton.Clicked += RetryButton_Clicked;
            }
            parent.Children.Add(new StackLayout
            {
                Children =
                {
                    FormThemes.CreateOopsMessageView(),
                    retryButton
                }
            });
        }

        /// <summary>
        /// Returns true at once for a supplied model. Any download exception becomes false, which
        /// ExecuteLoadModel turns into the error view.
        /// </summary>
        protected virtual bool LoadModel()
        {
            if (EditModel != null)
            {
                return true;
            }
            try
            {
                EditModel = DownloadModel();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes isClone so the API returns a clone model for the given id.
        /// </summary>
        protected virtual Edit DownloadModel() => Glider.API.GetEdit(AlrivanServices.UserSettings.ApiKey, FullObjectType, ObjectId, GetQueryParameters(), isClone);

        /// <summary>
        /// Only opportunity and quotation line items send a parameter, and only when a
        /// PRICEBOOK_ENTRY_ID was preloaded. For example, a value of 17 gives
        /// {"PRICEBOOK_ENTRY_ID": "17"}. In every other case it returns null.
        /// </summary>
        private Dictionary<string, string> GetQueryParameters()
        {
            Dictionary<string, string> queryParameters = null;

            if (FullObjectType.ObjectName.Equals("OpportunityLineItem", StringComparison.OrdinalIgnoreCase) ||
                FullObjectType.ObjectName.Equals("QuotationLineItem", StringComparison.OrdinalIgnoreCase))
            {
                var priceBookEntryId = (long?)preloadedFields?.FirstOrDefault(x => x.FIELD_ID == "PRICEBOOK_ENTRY_ID")?.DECIMAL_VALUE;
                if (priceBookEntryId.HasValue)
                {
                    queryParameters = new Dictionary<string, string> { ["PRICEBOOK_ENTRY_ID"] = priceBookEntryId.Value.ToString() };
                }
            }

            return queryParameters;
        }

        /// <summary>
        /// Clears the error view, shows the overlay and runs the whole load again, including
        /// LoadModel.
        /// </summary>
        private async void RetryButton_Clicked(object sender, EventArgs e)
        {
            if (isCleaningUp)
            {
                return;
            }
            rootGrid.Children.Clear();
            ShowOverlayBusyIndicator();
            await ExecuteLoadModel();
        }

        /// <summary>
        /// The overlay is added on the main thread, so callers on any thread can use this.
        /// </summary>
        private void ShowOverlayBusyIndicator()
        {
            if (!isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    rootGrid?.Children.Add(FullScreenActivityIndicator);
                });
            }
        }

        /// <summary>
        /// Removes the same FullScreenActivityIndicator instance that ShowOverlayBusyIndicator
        /// added.
        /// </summary>
        protected void HideOverlayBusyIndiator()
        {
            if (!isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    rootGrid?.Children.Remove(FullScreenActivityIndicator);
                });
            }
        }

        protected Grid RootGrid => rootGrid;

        protected bool IsCleanedUp => isCleaningUp;

        /// <summary>
        /// Uses the same rule as the constructor. For example, id 42 on a page that is not a clone
        /// makes IsNew false, so the next save uses PUT.
        /// </summary>
        protected void UpdateObjectId(long id)
        {
            ObjectId = id;
            IsNew = isClone || id == 0;
        }

        /// <summary>
        /// A sender that is not a rich text editor, or a form with no scroll view yet, only unlocks
        /// scrolling. The toolbar is built once, from the type of the first focused editor, and
        /// then reused.
        /// </summary>
        public void SetEditorMode(object sender, bool hasFocus)
        {
            if (sender is not IRichTextEditor editor || scrollView == null)
            {
                if (scrollView != null)
                {
                    scrollView.IsLocked = false;
                }

                return;
            }
            
            if (webEditorToolbarView == null)
            {
                webEditorToolbarView = sender switch
                {
                    RedactorHtmlEditorView redactorView => new RedactorEditorToolbarView(redactorView),
                    FroalaHtmlEditorView froalaView => new FroalaEditorToolbarView(froalaView),
                    _ => webEditorToolbarView
                };
                // Done only hides the toolbar. Focus and the editor's size are left as they are.
                webEditorToolbarView.DoneCommand = new Command(() =>
                {
                    editorToolbarContainer.Content = null;
                });
            }

            editorToolbarContainer.Content = hasFocus ? webEditorToolbarView : null;
            
            if (hasFocus)
            {
                focusedRichTextEditor = editor;
                // The spacer takes the keyboard view's height while an editor is focused.
                richTextScrollSpacer.HeightRequest = keyboardView.Height;
                ResizeRichTextEditor();
            }
            else
            {
                if (focusedRichTextEditor != null)
                {
                    // On blur, the editor stored as focused gets the sender's ContentHeight, and
                    // then the focus reference and the spacer are cleared.
                    focusedRichTextEditor.HeightRequest = editor.ContentHeight;
                }
                focusedRichTextEditor = null;
                richTextScrollSpacer.HeightRequest = 0;
            }
            // Scrolling stays locked for as long as a rich editor has focus.
            scrollView.IsLocked = hasFocus;
        }

        /// <summary>
        /// Passes the item string to the current toolbar. Nothing happens before SetEditorMode has
        /// created one.
        /// </summary>
        public void UpdateToolbar(object sender, string items)
        {
            webEditorToolbarView?.UpdateToolbar(items);
        }
    }
}
