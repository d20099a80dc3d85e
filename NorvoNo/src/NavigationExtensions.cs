/*
 * Extension methods on Xamarin.Forms INavigation that take the app to its pages: record details,
 * edit forms, file attachments, email, audio recording, business card scanning and contact import.
 * Editor-style pages go through NavigateToEditorPage and DismissEditorPage. On Android these push
 * and pop on the current stack. On other platforms they present and pop a modal
 * ThemedNavigationPage, and they hand the presenting INavigation to pages implementing
 * IUseCallerNavigation. The dismiss-and-navigate helpers depend on that split. Microphone, camera
 * and contact features request permission first and, when refused, show an instructions dialog
 * whose OK opens system settings. Contact import runs ImportContact, then ShowAddressBookSelector,
 * then ShowImportOptionSelector, then either ImportAllContacts or ImportContactsPage, passing one
 * ImportLimit along the way.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Essentials;
using Email = Xamarin.Essentials.Email;
using Permissions = Xamarin.Essentials.Permissions;
using Xamarin.Forms;
using ImageCircle.Forms.Plugin.Abstractions;
using NorvoNo.Presentation;
using NorvoNo.ViewModels;
using NorvoNo.DeviceContact;
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.SAL;

namespace NorvoNo
{
    /// <summary>
    /// Holds no state of its own. Every method works on the INavigation it extends, plus services
    /// looked up from AlrivanServices or resolved from ServiceContainer at call time.
    /// </summary>
    public static class NavigationExtensions
    {
        /// <summary>
        /// Opens a new edit page navigating back to the passed detailPage when user completes an edit
        /// </summary> 
        public static async Task AddNewEntity(
            this INavigation navigation,
            FullObjectType fullObjectType)
        {
            // Email objects do not use the generic editor. They go to the send-email page with no
            // recipient and no attachments, and that page may still be refused when sending is
            // disabled.
            if (fullObjectType.ObjectType == ObjectType.Email)
            {
                await NavigateToSendEmail(navigation);
            }
            else
            {
                // Passes 0 as the object id together with the type. NavigateToDetailsWhenDone is
                // copied into EditOptions by NavigateToEdit.
                await NavigateToEdit(navigation, new NavigateToEditOptions
                {
                    NavigateToObject = new RelatedObject(fullObjectType, 0),
                    NavigateToDetailsWhenDone = true
                });
            }
        }

        public static async Task NavigateToEdit(
            this INavigation navigation,
            NavigateToEditOptions editOptions)
        {
            // Maps the options onto EditOptions field by field and wraps the link parent and child
            // into a LinkOptions. It passes null as the second EditPage constructor argument.
            // Showing the page through NavigateToEditorPage makes it a pushed page on Android and
            // a modal elsewhere.
            await NavigateToEditorPage(navigation,
                new EditPage(
                    new EditOptions(
                        editOptions.NavigateToObject.ToFullObjectType(),
                        editOptions.NavigateToObject.ObjectId)
                    {
                        FileAttachments = editOptions.FileAttachments,
                        IsClone = editOptions.IsClone,
                        PreloadedFields = editOptions.PreloadedFields,
                        ReloadOptions = editOptions.ReloadOptions,
                        LinkOptions = new LinkOptions
                        {
                            ParentRelatedObject = editOptions.LinkParentObject,
                            ChildRelatedObject = editOptions.LinkChildObject
                        },
                        NavigateToDetailsWhenDone = editOptions.NavigateToDetailsWhenDone,
                        PreloadedValidationResults = editOptions.PreloadedValidationResults
                    }, null)
            );
        }

        /// <summary>
        /// Closes an edit page, either opening the saved record's details or simply dismissing it.
        /// </summary>
        public static async Task DismissEdit(
            this INavigation navigation,
            EditPage editPage,
            Detail detail)
        {
            // Details open only when the page asks for them and a Detail exists. A null detail
            // falls back to a plain dismissal even if the page requested details.
            if (editPage.NavigateToRecordDetailsWhenDone && detail != null)
            {
                // The record id and header info from the saved Detail are passed on, so the
                // details page can show the header as a placeholder.
                await navigation.DismissAndNavigateDetails(editPage, editPage.FullObjectType, detail.RECORD_ID, detail.HEADER_INFO);
            }
            else
            {
                await navigation.DismissEditorPage();
            }
        }

        /// <summary>
        /// Replaces an editor page with a details page, using the platform-specific presentation
        /// that NavigateToEditorPage chose.
        /// </summary>
        public static async Task DismissAndNavigateDetails(
            this INavigation navigation,
            IUseCallerNavigation useCallerNavigation,
            FullObjectType fullObjectType,
            long recordId,
            DetailHeaderInfo placeholderDetailHeaderInfo = null)
        {
            // RemovePage below needs the object as a Page, so any other IUseCallerNavigation
            // implementer is rejected up front with NotSupportedException.
            if (useCallerNavigation is Page == false)
            {
                throw new NotSupportedException("IUseCallerNavigation must be a Page");
            }

            // On Android the editor sits in the same stack as its opener, so details are pushed on
            // the same navigation. The editor is then removed, leaving details directly above the
            // page that opened the editor.
            if (Device.RuntimePlatform == Device.Android)
            {
                await navigation.NavigateToDetails(fullObjectType, recordId, placeholderDetailHeaderInfo: placeholderDetailHeaderInfo);

                // Remove the modal page from the navigation stack right after navigate to Detail page
                // in Android but before pop it, otherwise it'll navigate to the modal page for a second than
                // to the Detail page
                navigation.RemovePage((Page)useCallerNavigation);
            }
            else
            {
                // Elsewhere the editor lives inside a modal, so the modal is popped first. Details
                // are then pushed on CallerNavigation, which NavigateToEditorPage set to the
                // navigation that presented the modal.
                await navigation.PopModalAsync();
                await useCallerNavigation.CallerNavigation.NavigateToDetails(fullObjectType, recordId, placeholderDetailHeaderInfo: placeholderDetailHeaderInfo);
            }
        }

        /// <summary>
        /// Pushes the details page for the current entity.
        /// </summary>
        public static async Task NavigateToDetails(
            this INavigation navigation,
            FullObjectType fot,
            long recordId,
            DetailTabType? showTabType = DetailTabType.Summary,
            DetailHeaderInfo placeholderDetailHeaderInfo = null)
        {
            IDialogPresenter dialogPresenter = AlrivanServices.DialogPresenter;
            // Tickets are matched by object name ignoring case, so "ticket" and "TICKET" both
            // qualify. This check runs before the object-type checks, so it wins over them.
            if (string.Equals(fot.ObjectName, "Ticket", StringComparison.OrdinalIgnoreCase))
            {
                // The ticket page builds its view model from the record id and receives the
                // placeholder header.
                await navigation.PushAsync(new TicketDetailsPage(TicketDetailsViewModel.Create(recordId), placeholderDetailHeaderInfo));
            }
            else if (fot.ObjectType == ObjectType.FileAttachment)
            {
                // Local file attachments open the attachment page with provider None and no
                // automatic download.
                await navigation.NavigateToFile(recordId);
            }
            else if (fot.ObjectType == ObjectType.GoogleDriveFileAttachment)
            {
                // Google Drive attachments and generic cloud attachments (next branch) share one
                // page and differ only in the provider value.
                await navigation.NavigateToCloudFile(FileCloudProvider.Google, recordId);
            }
            else if (fot.ObjectType == ObjectType.CloudFileAttachment)
            {
                await navigation.NavigateToCloudFile(FileCloudProvider.Microsoft, recordId);
            }
            else
            {                
                // Every other object type gets the generic DetailsPage, opened on the requested
                // tab, which is Summary when the caller passes none.
                DetailsPage detailsPage = new DetailsPage(fot, recordId, placeholderDetailHeaderInfo) { DefaultSelectedTabType = showTabType.Value };
                await navigation.PushAsync(detailsPage);
            }
        }

        /// <summary>
        /// The attachment view model is built from the record id and provider, and the page is
        /// pushed on the current stack.
        /// </summary>
        public static async Task NavigateToCloudFile(this INavigation navigation, FileCloudProvider provider, long recordId) {          
             await navigation.PushAsync(new FileAttachmentDetailsPage(new FileAttachmentViewModel(recordId, provider)));
        }

        /// <summary>
        /// Shows a file already held in memory, identified by bytes, name and content type rather
        /// than by a record id.
        /// </summary>
        public static async Task NavigateToFile(this INavigation navigation, byte[] rawBytes, string fileName, string contentType)
        {
            await navigation.PushAsync(
                new FileAttachmentDetailsPage(new FileAttachmentViewModel(rawBytes, fileName, contentType)));
        }

        /// <summary>
        /// AutomaticallyDownloadFile is set on the view model. DismissAndNavigateMergeDocument
        /// passes true so a generated document downloads on open.
        /// </summary>
        public static async Task NavigateToFile(this INavigation navigation, long fileId, bool automaticallyDownloadFile = false)
        {
            await navigation.PushAsync(new FileAttachmentDetailsPage(new FileAttachmentViewModel(fileId, FileCloudProvider.None) { AutomaticallyDownloadFile = automaticallyDownloadFile}));
        }

        public static async Task NavigateToTitleCardList(this INavigation navigation, TitleCardLoadMoreConfig config)
        {
            // Pushed as a normal page, not through the editor path.
            await navigation.PushAsync(new MoreTitleCardItemsPage(config));
        }

        public static async Task NavigateToCalendar(this INavigation navigation, DateTime selectedDate)
        {
            // SelectedDate and VisibleRangeDate get the same value, so the calendar both selects
            // and displays the given date.
            await navigation.PushAsync(new CalendarPage { SelectedDate = selectedDate, VisibleRangeDate = selectedDate });
        }

        /// <summary>
        /// Returns without awaiting, so the caller gets the page at once along with the navigation
        /// task and can await it later.
        /// </summary>
        public static (ActivitySetApplyPage page, Task taskToLoadData) NavigateToActivitySetApply(this INavigation navigation,
            FullObjectType fot, 
            long recordId,
            ActivitySetApplyViewModel activitySetApplyViewModel = null)
        {
            var page = new ActivitySetApplyPage(fot, recordId, activitySetApplyViewModel);            
            // The task is an editor presentation when the page's view model reports IsModal,
            // otherwise a plain push. A null ViewModel counts as not modal.
            return (page, (page.ViewModel?.IsModal ?? false) ? navigation.NavigateToEditorPage(page) : navigation.PushAsync(page));
        }

        public static async Task NavigateToEditOpportunityState(this INavigation navigation, OpportunityStateEditViewModel opportunityStateEditViewModel)
        {
            // State, milestone and merge-document editors all go through NavigateToEditorPage, so
            // they follow its Android/other split.
            await navigation.NavigateToEditorPage(new OpportunityStateEditPage(opportunityStateEditViewModel));
        }

        public static async Task NavigateToEditMilestone(this INavigation navigation, MilestoneEditViewModel milestoneEditViewModel)
        {
            await navigation.NavigateToEditorPage(new MilestoneEditPage(milestoneEditViewModel));
        }

        public static async Task NavigateToLoadAllList(this INavigation navigation, LoadAllOptions loadAllOptions)
        {
            // Grouped list pages are plain pushes.
            await navigation.PushAsync(new LoadAllGroupedItemsPage(loadAllOptions));
        }

        public static async Task NavigateToGenerateMergeDocument(this INavigation navigation, MergeDocumentViewModel mergeDocumentViewModel)
        {
            await navigation.NavigateToEditorPage(new MergeDocumentPage(mergeDocumentViewModel));
        }

        /// <summary>
        /// Builds an action sheet titled with the recipient's address offering up to three actions:
        /// send, compose and copy.
        /// </summary>
        public static void ShowEmailActionPicker(this INavigation navigation, EmailRecipient emailRecipient, UserActionProvider userActionProvider)
        {
            var actionToolbarItemList = new List<ToolbarItem>();

            // A null recipient counts as unable to send, so the in-app send option is left out.
            // Compose and copy are added regardless.
            if (emailRecipient?.CanSendEmail ?? false)
            {
                actionToolbarItemList.Add(new ToolbarItem
                {
                    Text = ResourceName.SendEmail.ToLocalized(),
                    Command = new Command(async () =>
                    {
                        // Opens the in-app send page addressed to this recipient, which is still
                        // subject to the IsSendEmailEnabled guard.
                        await navigation.NavigateToSendEmail(emailRecipient);
                    })
                });
            }
            
            actionToolbarItemList.Add(new ToolbarItem
            {
                Text = ResourceName.ComposeEmail.ToLocalized(),
                Command = new Command(async () =>
                {
                    // Hands the address to the device's mail client through ComposeEmail.
                    await navigation.ComposeEmail(userActionProvider, emailRecipient.EMAIL);
                })
            });

            actionToolbarItemList.Add(new ToolbarItem
            {
                Text = ResourceName.CopyToClipboard.ToLocalized(),
                Command = new Command(async () =>
                {
                    // Copies the address to the clipboard and confirms with a toast.
                    await Clipboard.SetTextAsync(emailRecipient.EMAIL);
                    AlrivanServices.ToastProvider.ShowToast(ResourceName.CopiedEmailToClipboard.ToLocalized());
                })
            });

            // The picker receives a copy of the list, so later changes to the local list would not
            // affect it.
            AlrivanServices.DialogPresenter.ShowActionPicker(emailRecipient.EMAIL, actionToolbarItemList.ToArray());
        }

        /// <summary>
        /// Opens the device mail composer with optional subject and single Bcc address.
        /// </summary>
        public static async Task ComposeEmail(this INavigation navigation, UserActionProvider userActionProvider, string toEmailAddresses, string subject = null, string bccEmail = null)
        {
            // The analytics action is posted before composing, so it is recorded even when no mail
            // client opens.
            AlrivanServices.UserAnalytics.PostAction(userActionProvider.Email);
            
            try
            {
                // ComposeAsync is awaited inside try, so a failure to open a composer lands in the
                // catch below.
                await Email.ComposeAsync(new Xamarin.Essentials.EmailMessage
                {
                    Subject = subject,
                    To = string.IsNullOrWhiteSpace(toEmailAddresses) ? new List<string>() : toEmailAddresses.Split(',').ToList(),
                    Bcc = string.IsNullOrWhiteSpace(bccEmail) ? new List<string>() : new List<string> { bccEmail }
                });
            }
            catch (Exception ex)
            {
                // Any exception, such as no mail client being available, is handled with the
                // NoEmailClientFound message instead of propagating.
                ActionExceptionHandler.Handle(ex, ResourceName.NoEmailClientFound);
            }
        }

        public static async Task AddLink(this INavigation navigation, RelatedObject parentObject, RelatedObject childObject)
        {
            // Without a link id the page creates a new link between the two objects. EditLink
            // passes an id to edit an existing one.
            await navigation.NavigateToEditorPage(new LinkEditPage(parentObject, childObject));
        }

        public static async Task EditLink(this INavigation navigation, RelatedObject parentObject, RelatedObject childObject, long linkId)
        {
            // Same editor page as AddLink, loaded with the existing link.
            await navigation.NavigateToEditorPage(new LinkEditPage(parentObject, childObject, linkId));
        }

        public static async Task AddAudioRecording(this INavigation navigation, FullObjectType recordingFullObjectType = null, RelatedObject relatedObject = null)
        {
            // The microphone permission is requested on every call, and only Granted leads to
            // recording. Denied or any other status shows instructions.
            var permissionStatus = await new Permissions.Microphone().RequestAsync();
            if (permissionStatus == PermissionStatus.Granted)
            {
                // The recording page is shown as a dialog rather than pushed. It receives this
                // navigation as CallerNavigation so it can navigate afterwards.
                await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new AudioRecordingPage()
                {
                    RecordingFullObjectType = recordingFullObjectType,
                    RelatedObject = relatedObject,
                    CallerNavigation = navigation
                });
            }
            else
            {
                // The instructions text depends on the platform because the steps to re-enable the
                // permission differ.
                var enableSettingInstructionspage = new EnableSettingInstructionsPage
                {
                    Header = ResourceName.RecordAudioPermissionsInstructionsHeader.ToLocalized(),
                    EnableInstructions = Device.RuntimePlatform == Device.Android
                        ? ResourceName.RecordAudioPermissionsAndroidInstructions.ToLocalized()
                        : ResourceName.RecordAudioPermissionsIosInstructions.ToLocalized()
                };
                // OK first closes the dialog and then opens system settings. If no launcher
                // resolves, only the dialog closes.
                enableSettingInstructionspage.OkTapped += async () =>
                {
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                    // Supplying reference ensures we don't get the wrong instance if the constructor is set to "weak shared".
                    var systemSettingsLauncher = ServiceContainer.Resolve<ISystemSettingsLauncher>(true);
                    systemSettingsLauncher?.OpenSettings();
                };
                // Cancel only closes the dialog.
                enableSettingInstructionspage.CancelTapped += async () => await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                // Shown in the same dialog presenter that OK and Cancel dismiss.
                await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(enableSettingInstructionspage);
            }
        }

        public static async Task NavigateToSendEmail(this INavigation navigation, EmailRecipient emailRecipient = null, params EmailFileAttachment[] emailFileAttachments)
        {
            // When sending is disabled in user settings, a message with no title is shown and
            // nothing is navigated.
            if (!AlrivanServices.UserSettings.IsSendEmailEnabled)
            {
                AlrivanServices.DialogPresenter.Show(null, ResourceName.SendEmailDisabledForLocalAccounts.ToLocalized());
                return;
            }

            // Because of params, emailFileAttachments is an empty array rather than null when the
            // caller passes none.
            var sendEmailPage = new SendEmailPage(new SendEmailPageViewModel(emailRecipient, emailFileAttachments));
            await navigation.NavigateToEditorPage(sendEmailPage);
        }

        /// <summary>
        /// Builds the audit-log view model from the record id before creating its page.
        /// </summary>
        public static async Task NavigateToSystemAuditLogDetail(this INavigation navigation, long recordId)
        {
            var vm = new SystemAuditLogDetailsPageViewModel(recordId);
            var systemAuditLogDetailsPage = new SystemAuditLogDetailsPage(vm);
            await navigation.PushAsync(systemAuditLogDetailsPage);
        }

        /// <summary>
        /// Ticket properties are a plain push keyed by ticket id.
        /// </summary>
        public static async Task NavigateToTicketProperties(this INavigation navigation, long ticketId)
        {
            await navigation.PushAsync(new TicketPropertiesPage(ticketId));
        }

        /// <summary>
        /// Every editor-style page should come through here so that DismissEditorPage, DismissEdit
        /// and the dismiss-and-navigate helpers can undo it correctly.
        /// </summary>
        public static async Task NavigateToEditorPage(this INavigation navigation, Page page)
        {
            // On Android, the modal presentation animation is terrible in Android, so we just push the page
            // On iOS, the modal presentation is fullscreen, and can be dismissed with a downward swipe

            if (Device.RuntimePlatform == Device.Android)
            {
                // Android pushes onto the current stack, so the editor is later closed with
                // PopAsync.
                await navigation.PushAsync(page);
            }
            else
            {
                // Before presenting modally, pages that implement IUseCallerNavigation get the
                // presenting navigation. This lets them navigate on the underlying stack after the
                // modal closes.
                if (page is IUseCallerNavigation useCaller)
                {
                    useCaller.CallerNavigation = navigation;
                }

                // Modal port from Android, otherwise each new navigation would stack up a new page in a new stack to the nothingness
                await navigation.PushModalAsync(new ThemedNavigationPage(page));
            }
        }

        /// <summary>
        /// Must pair with NavigateToEditorPage: it pops the pushed page on Android and pops the
        /// modal elsewhere.
        /// </summary>
        public static async Task DismissEditorPage(this INavigation navigation)
        {
            // On Android, the modal presentation animation is terrible in Android, so we just push the page
            // On iOS, the modal presentation is fullscreen, and can be dismissed with a downward swipe

            if (Device.RuntimePlatform == Device.Android)
            {
                // Removes the top page of this stack, which is expected to be the editor.
                await navigation.PopAsync();
            }
            else
            {
                // Removes the top modal, which on non-Android platforms wraps the editor in a
                // ThemedNavigationPage.
                await navigation.PopModalAsync();
            }
        }

        public static async Task NavigateToBusinessCardScanner(this INavigation navigation, FullObjectType fullObjectType)
        {
            // Camera permission comes first. The legacy permission check runs only when the camera
            // is granted, because the && short-circuits.
            var permissionStatus = await new Permissions.Camera().RequestAsync();
            // If either check fails, the camera-disabled instructions below are shown, even if
            // only the legacy check failed.
            if (permissionStatus == PermissionStatus.Granted && await FileAttachmentHelper.CheckLegacyPermissions())
            {
                // The intro appears only while NeedsShowIntro is true. Awaiting Dismissed keeps
                // the camera from opening before the user closes it.
                if (BusinessCardScannerIntroPage.NeedsShowIntro)
                {
                    var introPage = new BusinessCardScannerIntroPage();
                    await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(introPage);
                    await introPage.Dismissed();
                }

                // Permissions are already confirmed here, so the camera helper skips its own
                // checks.
                await navigation.NavigateToBusinessCardCamera(fullObjectType);
            }
            else
            {
                // Camera-specific header and platform-specific steps for re-enabling access.
                var enableSettingInstructionspage = new EnableSettingInstructionsPage
                {
                    Header = ResourceName.CameraIsDisabled.ToLocalized(),
                    EnableInstructions = Device.RuntimePlatform == Device.Android
                                            ? ResourceName.EnableCameraInstructionsAndroid.ToLocalized()
                                            : ResourceName.EnableCameraInstructionsIOS.ToLocalized()
                };
                // Same OK behaviour as the microphone case: close the dialog, then open system
                // settings if a launcher resolves.
                enableSettingInstructionspage.OkTapped += async () =>
                {
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                    // Supplying reference ensures we don't get the wrong instance if the constructor is set to "weak shared".
                    var systemSettingsLauncher = ServiceContainer.Resolve<ISystemSettingsLauncher>(true);
                    systemSettingsLauncher?.OpenSettings();
                };
                // Cancel only closes the dialog.
                enableSettingInstructionspage.CancelTapped += async () => await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(enableSettingInstructionspage);
            }
        }

        /// <summary>
        /// Navigates to Business Card Camera without permissions check.
        /// The permissions (camera, storage) are checked in NavigateToBusinessCardScanner method instead
        /// </summary> 
        public static async Task NavigateToBusinessCardCamera(this INavigation navigation, FullObjectType fullObjectType)
        {
            // The media picker is resolved with the same true argument used for the settings
            // launcher.
            var businessCardMediaPicker = ServiceContainer.Resolve<IMediaPicker>(true);
            var file = await businessCardMediaPicker?.CapturePhotoAsync(new MediaPickerOptions());
            // A null file, for example when capture is cancelled, ends the flow without
            // navigating.
            if (file != null)
            {
                using (var memoryStream = new MemoryStream())
                {
                    // The photo stream is copied fully into memory so the review page gets a plain
                    // byte array.
                    var stream = await file.OpenReadAsync();
                    stream.CopyTo(memoryStream);

                    var photoBytes = memoryStream.ToArray();
                    // The review page gets this navigation as well as the photo bytes and target
                    // object type.
                    var photoCapturedPage = new BusinessCardScannerPhotoReviewPage(photoBytes, fullObjectType, navigation);
                    // The review page is presented through the editor path, so
                    // DismissBusinessCardScanner pops it with the same platform split.
                    await navigation.NavigateToEditorPage(photoCapturedPage);
                }
            }
        }

        /// <summary>
        /// Same Android pop versus modal pop as DismissEditorPage, kept as a separate entry point
        /// for the scanner flow.
        /// </summary>
        public static async Task DismissBusinessCardScanner(this INavigation navigation)
        {
            // On Android, the modal presentation animation is terrible in Android, so we just push the page
            // On iOS, the modal presentation is fullscreen, and can be dismissed with a downward swipe

            if (Device.RuntimePlatform == Device.Android)
            {
                await navigation.PopAsync();
            }
            else
            {
                await navigation.PopModalAsync();
            }
        }

        /// <summary>
        /// Merge-document counterpart of DismissAndNavigateDetails: it replaces the editor with the
        /// generated file instead of a details page.
        /// </summary>
        public static async Task DismissAndNavigateMergeDocument(
            this INavigation navigation,
            IUseCallerNavigation useCallerNavigation,
            long recordId)
        {
            // The Android branch casts to Page for RemovePage, so non-Page implementers are
            // rejected first.
            if (useCallerNavigation is Page == false)
            {
                throw new NotSupportedException("IUseCallerNavigation must be a Page");
            }

            if (Device.RuntimePlatform == Device.Android)
            {
                // The generated file is opened with automatic download set to true, then the
                // editor is removed from under it.
                await navigation.NavigateToFile(recordId, true);

                // Remove the modal page from the navigation stack right after navigate to the FileAttachment page
                // in Android but before pop it, otherwise it'll navigate to the modal page for a second than
                // to the FileAttachment page
                navigation.RemovePage((Page)useCallerNavigation);
            }
            else
            {
                // Pop the modal first, then open the file on the navigation that presented it.
                await navigation.PopModalAsync();
                await useCallerNavigation.CallerNavigation.NavigateToFile(recordId, true);
            }
        }

        public static async Task NavigateToTicketDetailsByNumber(this INavigation navigation, long ticketNumber)
        {
            // Looks the ticket up by its number instead of its record id, and passes no
            // placeholder header.
            await navigation.PushAsync(new TicketDetailsPage(TicketDetailsViewModel.CreateUsingTicketNumber(ticketNumber)));
        }

        /// <summary>
        /// Ask for contact permissions and bring address book list if it has been already authorized
        /// </summary> 
        public static async Task ImportContact(this INavigation navigation, FullObjectType fullObjectType)
        {
            // Contacts-read permission gates the whole import. Only the object type is passed on
            // to the selector.
            var permissionStatus = await new Permissions.ContactsRead().RequestAsync();
            if (permissionStatus == PermissionStatus.Granted)
            {
                // Continues to address-book selection, which does its own connectivity and limit
                // checks.
                await ShowAddressBookSelector(navigation, fullObjectType.ObjectType);
            }
            else
            {
                // Contacts-specific header and platform-specific steps for re-enabling access.
                var enableSettingInstructionspage = new EnableSettingInstructionsPage
                {
                    Header = ResourceName.ContactPermissionRequestHeader.ToLocalized(),
                    EnableInstructions = Device.RuntimePlatform == Device.Android
                        ? ResourceName.EnableContactsInstructionsAndroid.ToLocalized()
                        : ResourceName.EnableContactsInstructionsIOS.ToLocalized()
                };
                // Same OK behaviour as the other permission prompts: close the dialog, then open
                // system settings.
                enableSettingInstructionspage.OkTapped += async () =>
                {
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                    // Supplying reference ensures we don't get the wrong instance if the constructor is set to "weak shared".
                    var systemSettingsLauncher = ServiceContainer.Resolve<ISystemSettingsLauncher>(true);
                    systemSettingsLauncher?.OpenSettings();
                };
                // Cancel only closes the dialog.
                enableSettingInstructionspage.CancelTapped += async () => await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(enableSettingInstructionspage);
            }
        }

        /// <summary>
        /// Get Address Books from phone and open the ImportSelector if there is more than one
        /// otherwise open ImportOptionSelector
        /// </summary> 
        private static async Task ShowAddressBookSelector(INavigation navigation, ObjectType forObject)
        {
            // Address books are read from the device before any network check.
            var deviceContactProvider = ServiceContainer.Resolve<IContactProvider>(true);
            var addressBooks = deviceContactProvider.GetAddressBooks();

            // Without network access a short toast is shown and import stops before the limit is
            // fetched.
            if (!Connectivity.NetworkAccess.HasNetworkAccess())
            {
                AlrivanServices.ToastProvider.ShowToast(ResourceName.NoConnection.ToLocalized(), duration: CustomToastDuration.Short);
                return;
            }

            //Get ImportLimit
            ImportLimit importLimit = null;
            try
            {
                // ImportLimit is read inside Task.Run, so the work runs off the calling thread.
                // Any exception is swallowed, which leaves importLimit null.
                importLimit = await Task.Run(() => new ImportLimitProvider().ImportLimit);
            }
            catch (Exception)
            {
                // Most likely the exception was thrown because the user has no internet connection
            }

            // Null covers both a swallowed exception and the provider returning null. In either
            // case the failure dialog is shown and import stops.
            if (importLimit == null)
            {
                    AlrivanServices.DialogPresenter.Show(ResourceName.ContactsImportFailedResponseHeader.ToLocalized(), ResourceName.ContactsImportFailedNoResponse.ToLocalized());
                return;
            }

            // Zero address books means nothing to import, so an explanatory dialog is shown.
            if (addressBooks.Count == 0)
            {
                // No address book to display since the user has no contacts saved
                AlrivanServices.DialogPresenter.Show(ResourceName.ContactsImportFailedResponseHeader.ToLocalized(), ResourceName.ContactsImportFailedNoDeviceContact.ToLocalized());
            }
            else if (addressBooks.Count == 1)
            {
                // With exactly one address book, the picker is skipped and its id is used
                // directly.
                var addressBookId = addressBooks.First().Id;
                ShowImportOptionSelector(navigation, addressBookId, forObject, importLimit);
            }
            else
            {
                // With several address books, each picker item captures its own book's Id.
                // Choosing one continues with that book.
                var toolbarItems = addressBooks.Select(x => new ToolbarItem
                {
                    Text = x.Name,
                    Command = new Command(() => {
                        ShowImportOptionSelector(navigation, x.Id, forObject, importLimit);
                    })
                }).ToArray();

                // The picker is titled with the ImportAllContacts text.
                AlrivanServices.DialogPresenter.ShowActionPicker(ResourceName.ImportAllContacts.ToLocalized(), toolbarItems);
            }
        }

        /// <summary>
        /// Open ImportPage wich consist of a slider for contacts with a save button
        /// </summary> 
        private static async void ShowImportOptionSelector(INavigation navigation, string addressBookId, ObjectType forObject, ImportLimit importLimit)
        {
            // The effective cap is the smaller of the two limits. For example, MaxBatchSize 500
            // and RecordLimit 200 give 200.
            int maxBatchSize = Math.Min(importLimit.MaxBatchSize, importLimit.RecordLimit);

            // Verify if there are contacts saved
            var deviceContactProvider = ServiceContainer.Resolve<IContactProvider>(true);
            // The contact count is read for the chosen address book only.
            int totalContacts = deviceContactProvider.GetContactCount(addressBookId);

            // The plural label of the target type fills the option texts below.
            string objectNamePlural = new FullObjectType(forObject).ToPluralLabel();

            // Exceeded the maximum limit allowed by the API
            if (totalContacts > maxBatchSize)
            {
                // When the count is above the cap, for example 250 contacts against a cap of 200,
                // the import-all option is skipped. The selection page opens instead.
                await ShowImportContactPage(navigation, addressBookId, forObject, importLimit: importLimit);
                return;
            }
            
            // Within the cap, the user chooses between importing everything and picking contacts
            // on the selection page.
            Xamarin.Forms.ToolbarItem[] options = {
                new Xamarin.Forms.ToolbarItem
                {
                    // The format fills in the contact count and the plural label.
                    Text = string.Format(ResourceName.ImportXContacts.ToLocalized(), totalContacts, objectNamePlural),
                    Command = new Xamarin.Forms.Command(async () =>
                    {
                        // Runs the batch import directly, without showing the selection page.
                        await ImportAllContacts(addressBookId, forObject, importLimit);
                    })
                },
                new Xamarin.Forms.ToolbarItem
                {
                    Text = string.Format(ResourceName.ImportYourContact.ToLocalized(), objectNamePlural),
                    Command = new Xamarin.Forms.Command(async () =>
                    {
                        // Same selection page that the over-limit branch opens.
                        await ShowImportContactPage(navigation, addressBookId, forObject, importLimit: importLimit);
                    })
                },
            };

            // Shown with the same ImportAllContacts title as the address-book picker.
            AlrivanServices.DialogPresenter.ShowActionPicker(ResourceName.ImportAllContacts.ToLocalized(), options);
        }

        private static async Task ShowImportContactPage(INavigation navigation, string addressBookId, ObjectType forObject, ImportLimit importLimit)
        {
            // The selection page's view model receives the same ImportLimit that was fetched
            // earlier.
            await navigation.NavigateToEditorPage(new ImportContactsPage(new ImportContactsViewModel(forObject, addressBookId) { ImportLimit = importLimit }));
        }

        /// <summary>
        /// Import contacts in batches and show results
        /// </summary> 
        private static async Task ImportAllContacts(string addressBookId, ObjectType forObject, ImportLimit importLimit)
        {
            // The view model is used on its own, without its page, to run the import and hold the
            // resulting status.
            var importContactVm = new ImportContactsViewModel(forObject, addressBookId) { ImportLimit = importLimit };
            var contactProvider = ServiceContainer.Resolve<IContactProvider>(true);

            // The whole read-and-import sequence runs inside ExecuteWithRetry under an in-progress
            // header.
            await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.ContactsImportInProgressHeader.ToLocalized(), () =>
            {
                // Synchronous call without Task, as an exception is thrown when using the Task version on Samsung
                var listOfContactIds = contactProvider.GetContactIds(addressBookId);
                // Contact details are loaded for every id in the address book, so the import
                // covers the whole book.
                var contactList = contactProvider.GetContactDetails(listOfContactIds);
                // The import result is recorded on the view model's ImportStatus, which the result
                // dialog reads next.
                importContactVm.Import(contactList);

                // The result dialog gets the status, the number of contacts read, the record limit
                // and the object type. It also gets a callback that sends a reload message.
                ImportContactsPage.ShowResultDialog(importContactVm.ImportStatus, contactList.Count(), importContactVm.ImportLimit.RecordLimit, () =>
                {
                    var reloadOptions = ReloadOptions.Create(new FullObjectType(forObject));
                    // The message carries ReloadOptions for the imported object type under the
                    // name "Messaging_ScreenChanged", so subscribers to that name can refresh.
                    MessagingCenter.Send<ReloadOptions>(reloadOptions, "Messaging_ScreenChanged");
                }, forObject);
            });
        }

        public static async Task NavigateToDeviceEventDetail(this INavigation navigation, string deviceEventId)
        {
            // Device event details are keyed by a string id rather than a record id.
            await navigation.PushAsync(new DeviceEventDetailsPage(deviceEventId));
        }

        public static async Task ShowCustomButtons(this INavigation navigation, FullObjectType fullObjectType, long objectId, List<CustomButton> customButtons)
        {
            // A null list shows nothing. An empty list still opens the selector.
            if (customButtons == null)
            {
                return;
            }

            // Shows the buttons in a selector dialog. Choosing one runs the lambda below with that
            // button.
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(
                new SelectorPage<CustomButton>(ResourceName.Actions.ToLocalized(), async cb =>
                {
                    // The selector closes before any action runs, so result pages and toasts
                    // appear without it.
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                    // A button with no type is ignored after the dialog closes.
                    if (cb.ButtonType == null)
                    {
                        return;
                    }

                    if (cb.ButtonType == CustomButtonType.Hyperlink)
                    {
                        try
                        {
                            // A scheme is added when missing. A null URL becomes an empty string,
                            // and any failure from it falls into the catch.
                            var url = cb.HYPERLINK_URL?.AddUriSchemeIfNotExists() ?? string.Empty;
                            // URLs the Launcher can open go to their handling app. Anything else
                            // opens in the browser.
                            if (await Launcher.CanOpenAsync(url))
                            {
                                await Launcher.OpenAsync(url);
                            }
                            else
                            {
                                await Browser.OpenAsync(url);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors from checking or opening the link are reported with the
                            // link-open failure message.
                            ActionExceptionHandler.Handle(ex, ResourceName.RecordLinkOpenFailedErrorMessageFormat);
                        }
                    }
                    else
                    {
                        // The result is captured from inside the retry lambda so it can be
                        // inspected after ExecuteWithRetry finishes.
                        RequestResult requestResult = null;
                        await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
                        {
                            // The server-side action is called with the user's API key, object
                            // type, object id and chosen button.
                            requestResult = NorvoNo.Glider.API.ExecuteCustomButtonAction(AlrivanServices.UserSettings.ApiKey, fullObjectType, objectId, cb);
                        });

                        // On success the result page is shown as a dialog for this button.
                        if (requestResult != null && requestResult.SUCCESS)
                        {
                            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new CustomButtonResultPage(cb, requestResult));
                        }
                        else if (!string.IsNullOrEmpty(requestResult?.MESSAGE))
                        {
                            // A failure with a message shows it as a toast. A null result or an
                            // empty message shows nothing.
                            AlrivanServices.ToastProvider.ShowToast(requestResult.MESSAGE);
                        }
                    }
                })
                { ItemsSource = customButtons, ItemTemplate = new DataTemplate(typeof(CustomButtonCell)) });
        }
    }
}
