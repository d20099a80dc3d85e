/*
 * Builds and runs the compose step of an email wizard: the view model's compose data is fetched
 * off the UI thread, then a form is laid out with the sender, recipient tags, hidden CC/BCC
 * fields, template type and template pickers, subject, rich-text body and attachments. Each input
 * writes its edits back into viewModel.EmailCompose through event handlers or selection callbacks.
 * Choosing a template type filters the template list and the body's advanced menu items, and
 * choosing a template may ask before it replaces the subject and body. Load must run before the
 * handlers fire, since CreateView creates the controls they use, and CommitForNext saves the
 * compose.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CSharpForMarkup;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorvoNo
{
    public class ComposeWizardPageView : WizardPageView
    {
        LockableScrollView? scrollView;
        StackLayout? contentView;
        
        SelectionInputEditRenderItemView<string, string>? fromDropdown;
        Button? ccBccButton;
        View? ccBccWrapper;
        TagsEditRenderItemView? recipientEditor;
        TextEditRenderItemView? ccText;
        TextEditRenderItemView? bccText;
        SelectionInputEditRenderItemView<string, string>? templateTypeDropdown;
        SelectionInputEditRenderItemView<long?, string>? templateDropdown;
        TextEditRenderItemView? emailSubjectText;
        RedactorEditRenderItemView? emailBodyText;
        SendEmailAttachmentView? sendEmailAttachmentEditView;

        /// <summary>
        /// Holds the compose model that every control reads its first value from and writes its
        /// edits back into.
        /// </summary>
        SendEmailPageViewModelBase? viewModel;
        RecipientTagListDataSourceFactory? recipientTagListDataSourceFactory;

        /// <summary>
        /// Set only after a successful fetch and build, so a failed Load leaves it false and the
        /// next Load tries the fetch again.
        /// </summary>
        bool isLoaded;
        IWebviewEditorController? webviewEditorController;
        BoxView? richTextScrollSpacer;

        public override string PageTitle => "SendEmail_PageTitle".ToLocalized();
        public override LockableScrollView? ScrollView => scrollView;
        protected override StackLayout? ContentView => contentView;
        public override BoxView? RichTextScrollSpacer => richTextScrollSpacer;

        /// <summary>
        /// The scroll view and its stack are built once here; CreateView only replaces the stack's
        /// children, so a reload reuses both containers.
        /// </summary>
        public ComposeWizardPageView(SendEmailPageViewModelBase viewModel, IWebviewEditorController? webviewEditorController)
        {
            this.viewModel = viewModel;
            this.webviewEditorController = webviewEditorController;
            recipientTagListDataSourceFactory = new RecipientTagListDataSourceFactory();
            Content = new LockableScrollView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand }.Assign(out contentView)
            }.Assign(out scrollView);
        }

        /// <summary>
        /// A first load or a forced reload fetches the compose data on a worker thread and then
        /// rebuilds every control; any exception shows a retry message and returns false.
        /// </summary>
        public override async Task<bool> Load(bool requireReload = false)
        {
            try
            {
                if (!isLoaded || requireReload)
                {
                    await Task.Run(viewModel!.GetCompose);
                    CreateView();
                    isLoaded = true;
                }
                else
                {
                    /// HACK: Doing this because RemoveHandler(TextChanged) is not being called for some reason
                    emailBodyText!.TextChanged -= EmailBodyChanged;
                    // Removing the handler before adding it keeps exactly one subscription,
                    // however many times Load runs without a reload.
                    emailBodyText!.TextChanged += EmailBodyChanged;
                }

                return await Task.FromResult(true);
            }
            catch (Exception)
            {
                ShowRetryMessage();
                return await Task.FromResult(false);
            }
        }

        void CreateView()
        {
            contentView!.Children.Clear();
            // The sender picker sits in a star-width column and the CC/BCC button in an auto-width
            // column. If FROM_EMAIL is null, it is first set to the first FROM_EMAIL_OPTIONS
            // entry, or stays null when that list is empty, and later picks are written back to
            // FROM_EMAIL.
            contentView.Add(new Grid
            {
                ColumnDefinitions = new Dictionary<int, GridLength> { { 0, GridLength.Star }, { 1, GridLength.Auto } }.ToColumnDefinitions(),
                RowDefinitions = new Dictionary<int, GridLength> { { 0, GridLength.Star } }.ToRowDefinitions(),
                Children =
                {
                    (fromDropdown = SelectionInputEditRenderItemView<string, string>.Create<string, string>(
                                           "SendEmail_Compose_FromTitle".ToLocalized(),
                                           viewModel!.EmailCompose!.FROM_EMAIL ??= viewModel.EmailCompose.FROM_EMAIL_OPTIONS.FirstOrDefault(),
                                           viewModel.FromEmailOptions,
                                           value => viewModel.EmailCompose.FROM_EMAIL = value,
                                           automationId: AutomationIds.SendEmail_ComposeFromField))
                    .Col(0),

                    new Button()
                    {
                        AutomationId = AutomationIds.SendEmail_ComposeCcBccButton,
                        Text = $"{"SendEmail_Compose_CCLabel".ToLocalized()}/{"SendEmail_Compose_BCCLabel".ToLocalized()}",
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        Command = new Command(() => ToggleCcBccVisibility())
                    }
                    .Assign(out ccBccButton)
                    .Col(1),
                },
                Padding = FormThemes.EditItemViewThicknessRightOnly
            });

            // The accent text color is applied to the CC/BCC button only on iOS.
            if (Device.RuntimePlatform == Device.iOS)
            {
                ccBccButton!.TextColor = PresentationTheme.CustomAppTheme.AccentColor;
            }
            
            // Recipient tags keep two parallel lists: TagKeys holds each recipient as JSON and
            // Tags holds its display text. RecipientEditor_TagsChanged rebuilds the model's TO
            // list from the keys.
            recipientEditor = new TagsEditRenderItemView(recipientTagListDataSourceFactory!, null)
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                AutomationId = AutomationIds.SendEmail_ComposeToField
            };
            recipientEditor.TagsInputView.TagsChanged += RecipientEditor_TagsChanged;
            // An empty separator array means no typed character is configured as a tag separator.
            recipientEditor.TagsInputView.TagSeparators = new char[] { };
            recipientEditor.TagsInputView.MaximumTagLength = Constants.MAXIMUM_EMAIL_TAG_LENGTH;
            recipientEditor.TagsInputView.Placeholder = "SendEmail_Compose_ToPlaceholder".ToLocalized();
            // Adds the default recipient as the first tag before the editor is placed on the page.
            SetTagsAndTagKeys(recipientEditor);
            contentView.Add(recipientEditor);

            ccText = new TextEditRenderItemView {
                Title = "SendEmail_Compose_CCLabel".ToLocalized(),
                Placeholder = "SendEmail_Compose_CCLabel".ToLocalized(),
                Value = viewModel.EmailCompose!.CC,
                AutomationId = AutomationIds.SendEmail_ComposeCcField
            };
            ccText.ValueTextChanged += value => viewModel.EmailCompose.CC = value;
            bccText = new TextEditRenderItemView {
                Title = "SendEmail_Compose_BCCLabel".ToLocalized(),
                Placeholder = "SendEmail_Compose_BCCLabel".ToLocalized(),
                Value = viewModel.EmailCompose.BCC,
                AutomationId = AutomationIds.SendEmail_ComposeBccField
            };
            bccText.ValueTextChanged += value => viewModel.EmailCompose.BCC = value;

            // CC and BCC start hidden inside one wrapper, which the CC/BCC button shows and hides
            // as a unit.
            contentView.Add((ccBccWrapper = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { ccText, bccText },
                IsVisible = false,
                AutomationId = AutomationIds.SendEmail_ComposeCcBccWrapper,
            })
            .Assign(out ccBccWrapper));

            // No type is selected at first; InitializeTemplateOptionsWithDefaultRecipient may set
            // one at the end of CreateView.
            contentView.Add(templateTypeDropdown = SelectionInputEditRenderItemView<string, string>.Create<string, string>(
                "SendEmail_Compose_TemplateTypeTitle".ToLocalized(),
                null,
                viewModel.TemplateTypeOptions,
                value => TemplateTypeSelected(value),
                automationId: AutomationIds.SendEmail_ComposeTemplateTypeField));
            // The template picker is created with no items and stays hidden until
            // TemplateTypeSelected fills it and shows it.
            contentView.Add(templateDropdown = SelectionInputEditRenderItemView<long?, string>.Create<long?, string>(
                "SendEmail_Compose_TemplateTitle".ToLocalized(),
                null,
                null,
                selectionChanged: value => TemplateSelected(value),
                automationId: AutomationIds.SendEmail_ComposeTemplateField));
            templateDropdown.IsVisible = false;

            emailSubjectText = new TextEditRenderItemView()
            {
                Title = "SendEmail_Compose_SubjectLabel".ToLocalized(),
                Placeholder = "SendEmail_Compose_SubjectLabel".ToLocalized(),
                Value = viewModel.EmailCompose!.SUBJECT,
                AutomationId = AutomationIds.SendEmail_ComposeSubjectField
            };
            emailSubjectText.ValueTextChanged += EmailSubjectChanged;
            contentView.Add(emailSubjectText);
            // The body editor starts from BODY, or an empty string when BODY is null, and its
            // TextChanged handler pushes each edit back into the model.
            emailBodyText = new RedactorEditRenderItemView("SendEmail_Compose_MoreInformationLabel".ToLocalized(), true)
            {
                Title = "SendEmail_Compose_MoreInformationLabel".ToLocalized(),
                Html = viewModel.EmailCompose.BODY ?? string.Empty,
                LinkEnabled = true,
                FontSizeEnabled = true,
                MergeFieldEnabled = true,
                AutomationId = AutomationIds.SendEmail_ComposeEmailBodyField,
                Controller = webviewEditorController
            };
            emailBodyText.TextChanged += EmailBodyChanged;
            contentView.Add(emailBodyText);

            sendEmailAttachmentEditView = new SendEmailAttachmentView(viewModel, isEditMode: true);
            contentView.Add(sendEmailAttachmentEditView);

            // The spacer is kept in a field so the base page can reach it through
            // RichTextScrollSpacer.
            contentView.Add(FormThemes.RichTextScrollSpacer().Assign(out richTextScrollSpacer));

            // This runs last because it sets a selection on templateTypeDropdown, which must
            // already exist.
            InitializeTemplateOptionsWithDefaultRecipient();
        }

        /// <summary>
        /// Preselects the template type that matches the default recipient's OBJECT_NAME, ignoring
        /// case, so an OBJECT_NAME of "contact" selects the key "Contact". If that recipient has no
        /// email address, a dialog names them instead.
        /// </summary>
        void InitializeTemplateOptionsWithDefaultRecipient()
        {
            if (!viewModel!.HasDefaultEmailRecipient)
            {
                return;
            }

            var DefaultEmailRecipient = viewModel.DefaultEmailRecipient;
            // When no key matches, the resulting Key is null, and the check below then leaves the
            // type unselected.
            var templateType = viewModel.TemplateTypeOptions.FirstOrDefault(x => 
                string.Equals(x.Key, DefaultEmailRecipient.OBJECT_NAME, StringComparison.OrdinalIgnoreCase)).Key;

            if (templateType == null)
            {
                return;
            }

            templateTypeDropdown!.SetSelection(templateType);

            // This recipient was not added as a tag, because SetTagsAndTagKeys skips recipients
            // without an email address, so the dialog explains the empty To field.
            if (!DefaultEmailRecipient.HasEmailAddress)
            {
                AlrivanServices.DialogPresenter.Show(null, string.Format("SendEmail_Compose_EmailAddressesNotFound".ToLocalized(),
                    DefaultEmailRecipient.DISPLAY_NAME));
                return;
            }
        }

        private void SetTagsAndTagKeys(TagsEditRenderItemView tagsEditRenderItemView)
        {
            // A tag is added only when a default recipient exists and has an email address.
            if (!viewModel!.HasDefaultEmailRecipient || !viewModel.DefaultEmailRecipient.HasEmailAddress)
            {
                return;
            }

            var DefaultEmailRecipient = viewModel.DefaultEmailRecipient;
            // The key is the full recipient serialized to JSON, so RecipientEditor_TagsChanged can
            // deserialize it back into an EmailRecipient.
            tagsEditRenderItemView.TagsInputView.TagKeys = new List<string> { Serializer.ObjectToJson(DefaultEmailRecipient) };
            tagsEditRenderItemView.TagsInputView.Tags = new List<string> { DefaultEmailRecipient.ToString() };
        }

        private void RecipientEditor_TagsChanged(IEnumerable<string> obj)
        {
            // TO is replaced with a new list on every change, so removed tags drop out of the
            // model and no recipient is counted twice.
            viewModel!.EmailCompose!.TO = new List<BL.EmailRecipient>();
            var tagKeys = recipientEditor!.TagsInputView.TagKeys?.ToList();

            if (tagKeys != null)
            {
                foreach (var tagKey in tagKeys)
                {
                    try
                    {
                        // A key that fails to deserialize is skipped, so that tag is left out of
                        // TO without raising an error.
                        var emailRecipient = Serializer.JsonToObject<BL.EmailRecipient>(tagKey);
                        viewModel.EmailCompose.TO.Add(emailRecipient);
                    }
                    catch
                    {
                        //empty catch
                    }
                }
            }
        }

        private void EmailSubjectChanged(string subject)
        {
            viewModel!.EmailCompose!.SUBJECT = subject;
        }

        private void EmailBodyChanged(string body)
        {
            viewModel!.EmailCompose!.BODY = body;
        }

        /// <summary>
        /// Only the wrapper's visibility flips; the CC and BCC values stay in the model whether the
        /// fields are shown or hidden.
        /// </summary>
        private void ToggleCcBccVisibility()
        {
            if (ccBccButton != null)
            {
                ccBccWrapper!.IsVisible = !ccBccWrapper.IsVisible;
            }
        }

        /// <summary>
        /// Records the chosen type on the model and shows templates of that type, grouped by
        /// GROUP_NAME as TEMPLATE_ID and NAME pairs. It also limits the body's advanced menu items
        /// to that type and passes the type to the recipient data source factory.
        /// </summary>
        void TemplateTypeSelected(string? type)
        {
            if (viewModel?.EmailCompose != null)
            {
                viewModel.EmailCompose.OBJECT_NAME = type;
            }

            if (type != null && templateDropdown != null && viewModel?.EmailCompose?.EMAIL_TEMPLATE_OPTIONS != null)
            {
                var emailTemplateOptions = viewModel.EmailCompose.EMAIL_TEMPLATE_OPTIONS
                    .Where(x => string.Equals(x.OBJECT_NAME, type, StringComparison.OrdinalIgnoreCase))
                    .Select(x => new ItemsHolder(x.GROUP_NAME, x.ITEMS.Select(t => new KeyValuePair<long?, string>(t.TEMPLATE_ID, t.NAME)).ToList()))
                    .ToList();

                // With no templates for this type, the picker is shown empty. The early return
                // leaves the advanced menu items and the factory's ObjectName as they were.
                if (!emailTemplateOptions.Any())
                {
                    templateDropdown.ItemsSource = null;
                    templateDropdown.IsVisible = true;
                    return;
                }

                templateDropdown.ItemsSource = emailTemplateOptions;
                templateDropdown.IsVisible = true;

                //filter out the right advanced menu items otherwise web won't show them
                emailBodyText!.ValueView.RichTextAdvancedMenuItems = viewModel.EmailCompose.ADVANCED_MENU_ITEMS?
                    .Where(x => string.Equals(x.OBJECT_NAME, type, StringComparison.OrdinalIgnoreCase))
                    .ToList();
            }
            else
            {
                // Reached when the type is null or no template options are loaded; the body's
                // advanced menu is cleared.
                emailBodyText!.ValueView.RichTextAdvancedMenuItems = null;
            }

            if (recipientTagListDataSourceFactory != null)
            {
                recipientTagListDataSourceFactory.ObjectName = type;
            }
        }

        /// <summary>
        /// Picking the template already recorded on the model does nothing. Replacing an earlier
        /// template, or overwriting a non-empty subject or body, first asks for confirmation.
        /// Otherwise the template downloads at once, and Cancel resets the picker to no selection.
        /// </summary>
        async void TemplateSelected(long? templateId)
        {
            // A null id, including one that may come from the Cancel reset, skips the whole
            // method.
            if (templateId.HasValue)
            {
                if (viewModel?.EmailCompose != null)
                {
                    var selectedTemplateId = viewModel.EmailCompose.TEMPLATE_ID;

                    //skip if same template id is selected again
                    if (selectedTemplateId == templateId.Value)
                    {
                        return;
                    }

                    string? confirmMessage = null;

                    if (selectedTemplateId != null)
                    {
                        confirmMessage = "SendEmail_Compose_DeselectTemplateConfirm".ToLocalized();
                    }
                    else if (!string.IsNullOrEmpty(emailSubjectText!.Value) || !string.IsNullOrEmpty(emailBodyText!.Html))
                    {
                        confirmMessage = "SendEmail_Compose_OverwriteTemplateConfirm".ToLocalized();
                    }

                    if (confirmMessage != null)
                    {
                        // The confirmation dialog is shown on the main thread, and only OK starts
                        // DownloadTemplate.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            AlrivanServices.DialogPresenter.ShowOkCancel("DialogMessage_TitleWarning".ToLocalized(), confirmMessage,
                                "Button_OK".ToLocalized(), "Button_Cancel".ToLocalized(), async () => await DownloadTemplate(), ()=>
                                {
                                    templateDropdown!.SetSelection(null);
                                });
                        });
                    }
                    else
                    {
                        await DownloadTemplate();
                    }
                }
            }

            // Fetches the template on a worker thread. On success it stores the template and its
            // id on the model and copies its subject and body into the editors. A failed fetch
            // shows an error and leaves the form unchanged.
            async Task DownloadTemplate()
            {
                BL.EmailTemplate? emailTemplate = null;

                try
                {
                    emailTemplate = await Task.Run(() => viewModel!.GetEmailTemplate(templateId!.Value));
                }
                catch
                {
                    AlrivanServices.DialogPresenter.Show(null, "SendEmail_Compose_Error_DownloadTemplateAttachments".ToLocalized());
                }

                if (emailTemplate != null)
                {
                    if (emailSubjectText != null && emailBodyText != null)
                    {
                        viewModel!.SelectedEmailTemplate = emailTemplate;
                        viewModel.EmailCompose!.TEMPLATE_ID = templateId.Value;
                        emailSubjectText.Value = emailTemplate.TEMPLATE_SUBJECT;
                        emailBodyText.Html = emailTemplate.TEMPLATE_BODY;
                    }
                }

                // The attachment view reloads whether or not the download succeeded.
                sendEmailAttachmentEditView!.Reload();
            }
        }

        /// <summary>
        /// Saves the compose on a worker thread before the wizard moves forward. An exception that
        /// the shared handler recognizes is shown in a dialog and returns false, keeping the user
        /// on this page; any other exception is rethrown.
        /// </summary>
        public override async Task<bool> CommitForNext()
        {
            try
            {
                await Task.Run(viewModel!.SaveCompose);
            }
            catch (Exception e)
            {
                if (Utility.ExceptionHandler.TryHandleException(e, out var title, out var message))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        AlrivanServices.DialogPresenter.Show(title, message);
                    });

                    return false;
                }

                throw;
            }

            return true;
        }

        /// <summary>
        /// Going back needs no save, so this always allows it.
        /// </summary>
        public override Task<bool> CommitForPrevious()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Detaches the body's TextChanged handler that Load may have attached again, and cleans up
        /// the attachment view.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (emailBodyText != null)
            {
                emailBodyText.TextChanged -= EmailBodyChanged;
            }

            if (sendEmailAttachmentEditView != null)
            {
                sendEmailAttachmentEditView.Cleanup();
            }
        }

    }
}
