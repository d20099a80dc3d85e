/*
 * Fills the overflow ("more") menu of related-record rows with actions and wires up what each
 * action does. Each public ApplyOverflowOptions overload builds a list of ActionOption from the
 * item's edit and delete flags and from PermissionsManager, then stores that list and a visibility
 * flag on the view. It also installs a Command<int> whose switch runs the action matching the
 * chosen option id, so the ids added to the list and the case labels must stay in step. An action
 * either navigates (edit, clone, create-and-link, compose) or runs a remote call under
 * DialogPresenter.ExecuteWithRetry, sometimes behind the OK/Cancel prompt of ConfirmAndDelete.
 * After a successful call, a "Messaging_ScreenChanged" message carrying ReloadOptions goes out
 * through MessagingCenter so listening screens can reload, and activity and milestone items are
 * first routed by record type to private task, event and email helpers.
 */
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.SAL.Managers;
using NorvoNo.SAL.RecordEditors;
using NorvoNo.ViewModels;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// Holds no state of its own: each overload captures its arguments in the command closure, so
    /// the view's command keeps the navigation, the parent ids and the item alive for as long as
    /// the view holds that command.
    /// </summary>
    public static class OverflowHelper
    {
        /// <summary>
        /// Equal to long.MaxValue. The RelatedLink overload compares LINK_ID against it and, on a
        /// match, offers only the edit option (id 1) instead of the unlink, delete or remove
        /// choices.
        /// </summary>
        public const long VIRTUAL_LINK_OBJECT_ID = 9223372036854775807;

        /// <summary>
        /// Two-step delete shared by the note, attachment, task, event and email menus. dialogTitle
        /// becomes the title of the OK/Cancel prompt, which has no message body, and delete runs
        /// only from the dialog's callback, wrapped in ExecuteWithRetry with the localized deleting
        /// text. parentFullObjectType, parentObjectId and data become the ReloadOptions of the
        /// screen-changed message.
        /// </summary>
        public static void ConfirmAndDelete(
            string dialogTitle,
            Action delete,
            FullObjectType parentFullObjectType,
            long parentObjectId,
            object data = null)
        {
            AlrivanServices.DialogPresenter.ShowOkCancel(dialogTitle, null, ResourceName.action__delete.ToLocalized(), ResourceName.action__cancel.ToLocalized(), async () =>
            {
                // ExecuteWithRetry runs delete and yields true only on success; on false no reload
                // message is broadcast.
                if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.common__deleting__ellipses__r.ToLocalized(), delete))
                {
                    // The sender object is the ReloadOptions itself, so subscribers to
                    // Messaging_ScreenChanged receive the parent type, the parent id and the
                    // deleted item as data.
                    Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Create(parentFullObjectType, parentObjectId, data), "Messaging_ScreenChanged");
                }
            });
        }

        /// <summary>
        /// Opens the edit screen for a record of navigateToObjectType with id 0 and asks for it to
        /// be linked as a child of the header model's object, given by its ObjectType and HeaderID.
        /// NavigateToDetailsWhenDone is true and no ReloadOptions are passed, so no parent reload
        /// is requested through this call.
        /// </summary>
        public static async void NavigateToNewObjectTypeAndLinkToHeaderModel(INavigation navigation, ObjectType navigateToObjectType, IHeaderModel linkToHeaderModel, IDialogPresenter dialogPresenter)
        {
            await navigation.NavigateToEdit(new NavigateToEditOptions
            {
                NavigateToDetailsWhenDone = true,
                NavigateToObject = new RelatedObject(navigateToObjectType, 0),
                LinkParentObject = new RelatedObject(linkToHeaderModel.ObjectType, linkToHeaderModel.HeaderID), 
                LinkChildObject = new RelatedObject(navigateToObjectType, 0)
            });
        }

        /// <summary>
        /// Builds the menu for a record linked under a parent. Nothing is offered unless
        /// relatedLink.CAN_EDIT is true; after that exactly one branch applies, checked in this
        /// order: the virtual link id, then an activity-like parent (Task, Event, Note, Email),
        /// then a Primary link type, then the general case. Example: a Contact parent with an
        /// Organisation record, LINK_TYPE "primary" and an ordinary LINK_ID lists view organization
        /// details, then remove. The same link under a Task parent lists only Delete.
        /// </summary>
        public static void ApplyOverflowOptions(
            INavigation navigation, 
            FullObjectType parentFullObjectType, 
            long parentId,
            TitleValueImageMoreView view,
            FullObjectType recordFullObjectType,
            RelatedLink relatedLink)
        {
            var moreOptions = new List<ActionOption>();
            // With CAN_EDIT false the list stays empty and MoreIsVisible becomes false, yet the
            // command is still installed on the view.
            if (relatedLink.CAN_EDIT)
            {
                // This check comes first, so a virtual link under a Task parent, or one with a
                // Primary type, still gets only the edit option.
                if (relatedLink.LINK_ID == VIRTUAL_LINK_OBJECT_ID)
                {
                    // Uses the literal id 1, handled by case 1 below. The label is the record
                    // type's singular name formatted into the edit text.
                    moreOptions.Add(new ActionOption(1, string.Format(ResourceName.action__edit__reverb.ToLocalized(), recordFullObjectType.ToSingularLabel())));
                }
                else if (parentFullObjectType.ObjectType == ObjectType.Task || parentFullObjectType.ObjectType == ObjectType.Event || parentFullObjectType.ObjectType == ObjectType.Note || parentFullObjectType.ObjectType == ObjectType.Email)
                {
                    // Under these parent types the only choice is Delete, whose handler calls
                    // Glider.API.DeleteLink with this LINK_ID.
                    moreOptions.Add(new ActionOption(ResourceName.Delete));
                }
                else if (string.Equals(relatedLink.LINK_TYPE, "Primary", StringComparison.OrdinalIgnoreCase))
                {
                    // The organisation-details entry is added only for a Contact parent with an
                    // Organisation record, and its handler opens the contact-specific page.
                    if (parentFullObjectType.ObjectType == ObjectType.Contact && recordFullObjectType.ObjectType == ObjectType.Organisation)
                    {
                        moreOptions.Add(new ActionOption(ResourceName.action__view_organization_details));
                    }
                    // Remove goes through the record editors' DeletePrimaryOrganization for the
                    // parent, not through a link call.
                    moreOptions.Add(new ActionOption(ResourceName.action__remove));
                }
                else
                {
                    // General case: both unlink (which edits the link through navigation) and
                    // Delete (which calls DeleteLink) are offered, in that order.
                    moreOptions.Add(new ActionOption(ResourceName.action__unlink));
                    moreOptions.Add(new ActionOption(ResourceName.Delete));
                }
            }

            // Assigning the list, the visibility flag and the command replaces whatever the view
            // held from an earlier call.
            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();
            // The int received is the id of the chosen ActionOption. The cases compare it against
            // the literal 1 and against the integer values of the ResourceName members used to
            // build the options, and the compiler rejects the switch if any two of these constants
            // coincide.
            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                switch (x)
                {
                    case 1:
                        // Edits the linked record itself, not the link. ReloadOptions carries the
                        // parent type, the parent id and the link as data, and
                        // NavigateToDetailsWhenDone is false.
                        await navigation.NavigateToEdit(new NavigateToEditOptions
                        {
                            NavigateToObject = new RelatedObject(recordFullObjectType.ObjectType, recordFullObjectType.ObjectName, relatedLink.RECORD_ID),
                            NavigateToDetailsWhenDone = false,
                            ReloadOptions = new ReloadOptions
                            {
                                FullObjectType = parentFullObjectType,
                                ObjectId = parentId,
                                Data = relatedLink
                            }
                        });

                        break;
                    case (int)ResourceName.action__unlink:
                        // Passes the parent and the record as RelatedObjects, together with
                        // LINK_ID. No reload message is sent from this handler.
                        await navigation.EditLink(new RelatedObject(parentFullObjectType.ObjectType, parentFullObjectType.ObjectName, parentId), new RelatedObject(recordFullObjectType.ObjectType, recordFullObjectType.ObjectName, relatedLink.RECORD_ID), relatedLink.LINK_ID);
                        break;
                    case (int)ResourceName.Delete:
                        // Deletes by LINK_ID, passing both the parent and record types. The reload
                        // message, scoped to the parent with the link as data, is sent only when
                        // ExecuteWithRetry reports success.
                        if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(
                            ResourceName.common__deleting__ellipses__r.ToLocalized(),
                            () => {
                                Glider.API.DeleteLink(AlrivanServices.UserSettings.ApiKey, parentFullObjectType, recordFullObjectType, relatedLink.LINK_ID);
                        }))
                        {
                            Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Create(parentFullObjectType, parentId, relatedLink), "Messaging_ScreenChanged");
                        }
                        break;
                    case (int)ResourceName.action__view_organization_details:
                        // A Contact parent opens ContactPrimaryOrgEditPage as a dialog, passing
                        // the parent id and the view's current Value and Title.
                        if(parentFullObjectType.ObjectType == ObjectType.Contact)
                        {
                            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new ContactPrimaryOrgEditPage(parentId, view.Value, view.Title));
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }
                        break;
                    case (int)ResourceName.action__remove:
                        // The deleting dialog wraps the editor call. For a Contact parent
                        // ContactRecordEditor removes the primary organisation of parentId, for an
                        // Opportunity parent OpportunityRecordEditor does so, and any other parent
                        // type throws inside the action passed to ExecuteWithRetry.
                        if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(
                            ResourceName.common__deleting__ellipses__r.ToLocalized(),
                            () => {
                                if (parentFullObjectType.ObjectType == ObjectType.Contact)
                                {
                                    new ContactRecordEditor().DeletePrimaryOrganization(parentId);
                                }
                                else if (parentFullObjectType.ObjectType == ObjectType.Opportunity)
                                {
                                    new OpportunityRecordEditor().DeletePrimaryOrganization(parentId);
                                }
                                else
                                {
                                    throw new NotImplementedException();
                                }
                            }))
                        {
                            Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Create(parentFullObjectType, parentId, relatedLink), "Messaging_ScreenChanged");
                        }
                        break;
                }
            });
        }
        
        /// <summary>
        /// Builds the note menu. Edit and delete follow the note's own CAN_EDIT and CAN_DELETE,
        /// while the three create-from-note entries follow PermissionsManager flags, so a note the
        /// user cannot edit can still offer them. Entries are listed in this order: edit, delete,
        /// new opportunity, new project, new task.
        /// </summary>
        public static void ApplyOverflowOptions(
            INavigation navigation,
            FullObjectType parentFullObjectType,
            long parentObjectId,
            TitleValueImageMoreView view,
            RelatedNote note)
        {
            // Singular label for notes, reused in every title and in the delete confirmation text.
            var noteLabel = new FullObjectType(ObjectType.Note).ToSingularLabel();

            var moreOptions = new List<ActionOption>();
            if(note.CAN_EDIT)
            {
                var title = string.Format(ResourceName.action__edit__appended__r.ToLocalized(), noteLabel);
                // The option is built from the same ResourceName that the switch below casts to
                // int, with the formatted title as its visible text.
                moreOptions.Add(new ActionOption(ResourceName.action__edit__appended__r, title));
            }

            if(note.CAN_DELETE)
            {
                var title = string.Format(ResourceName.action__delete__appended__r.ToLocalized(), noteLabel);
                moreOptions.Add(new ActionOption(ResourceName.action__delete__appended__r, title));
            }

            if(PermissionsManager.CanCreateOpportunities)
            {
                // common__new__r_X__r is formatted with two arguments: the new record's singular
                // label and the note label. The three create entries share this text resource but
                // use distinct ids (__generic, __more, __most), so the switch can tell them apart.
                var title = string.Format(ResourceName.common__new__r_X__r.ToLocalized(), new FullObjectType(ObjectType.Opportunity).ToSingularLabel(), noteLabel);
                moreOptions.Add(new ActionOption(ResourceName.common__new__r_X__r__generic, title));
            }

            if (PermissionsManager.CanCreateProjects)
            {
                var title = string.Format(ResourceName.common__new__r_X__r.ToLocalized(), new FullObjectType(ObjectType.Project).ToSingularLabel(), noteLabel);
                moreOptions.Add(new ActionOption(ResourceName.common__new__r_X__r__more, title));
            }

            if (PermissionsManager.CanCreateTasks)
            {
                var title = string.Format(ResourceName.common__new__r_X__r.ToLocalized(), new FullObjectType(ObjectType.Task).ToSingularLabel(), noteLabel);
                moreOptions.Add(new ActionOption(ResourceName.common__new__r_X__r__most, title));
            }

            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();
            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                switch (x)
                {
                    case (int)ResourceName.action__edit__appended__r:
                        // Opens the note itself for editing and passes the parent and the note
                        // back as ReloadOptions, with no details screen afterwards.
                        await navigation.NavigateToEdit(
                            new NavigateToEditOptions
                            {
                                NavigateToObject = new RelatedObject(ObjectType.Note, note.RECORD_ID),
                                NavigateToDetailsWhenDone = false,
                                ReloadOptions = new ReloadOptions
                                {
                                    FullObjectType = parentFullObjectType,
                                    ObjectId = parentObjectId,
                                    Data = note
                                }
                            });
                        break;
                    case (int)ResourceName.action__delete__appended__r:
                        // The confirmation uses the delete-record text with the note label.
                        // ConfirmAndDelete then owns the OK/Cancel prompt, the retry dialog and
                        // the reload.
                        var ticketThreadDeleteConfirmationMsg = string.Format(ResourceName.common__delete_record_confirmation__r_X__r.ToLocalized(), noteLabel);
                        // Deletes the note record by RECORD_ID through DeleteRecord, not a link to
                        // the parent.
                        Action noteDeleteAction = () => Glider.API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, new FullObjectType(ObjectType.Note), note.RECORD_ID);
                        OverflowHelper.ConfirmAndDelete(ticketThreadDeleteConfirmationMsg, noteDeleteAction, parentFullObjectType, parentObjectId, note);
                        break;
                    case (int)ResourceName.common__new__r_X__r__generic:
                        // Creates an opportunity linked as a child of this note: id 0 for the new
                        // record, the note as LinkParentObject, NavigateToDetailsWhenDone true,
                        // and ReloadOptions for the parent screen.
                        await navigation.NavigateToEdit(new NavigateToEditOptions
                        {
                            NavigateToDetailsWhenDone = true,
                            NavigateToObject = new RelatedObject(ObjectType.Opportunity, 0),
                            LinkParentObject = new RelatedObject(ObjectType.Note, note.RECORD_ID),
                            LinkChildObject = new RelatedObject(ObjectType.Opportunity, 0),
                            ReloadOptions = new ReloadOptions
                            {
                                FullObjectType = parentFullObjectType,
                                ObjectId = parentObjectId,
                                Data = note
                            }
                        });
                        break;
                    case (int)ResourceName.common__new__r_X__r__more:
                        // Same as the opportunity case, but the new record and the link child are
                        // a Project.
                        await navigation.NavigateToEdit(new NavigateToEditOptions
                        {
                            NavigateToDetailsWhenDone = true,
                            NavigateToObject = new RelatedObject(ObjectType.Project, 0),
                            LinkParentObject = new RelatedObject(ObjectType.Note, note.RECORD_ID),
                            LinkChildObject = new RelatedObject(ObjectType.Project, 0),
                            ReloadOptions = new ReloadOptions
                            {
                                FullObjectType = parentFullObjectType,
                                ObjectId = parentObjectId,
                                Data = note
                            }
                        });
                        break;
                    case (int)ResourceName.common__new__r_X__r__most:
                        // Tasks are tied to the note differently from opportunities and projects.
                        // Instead of link objects, a preloaded RELATED_ENTITY_ID field carries the
                        // note's RECORD_ID in DECIMAL_VALUE and the note type's ToString() in
                        // STRING_VALUE.
                        await navigation.NavigateToEdit(
                            new NavigateToEditOptions
                        {
                            NavigateToDetailsWhenDone = true,
                            NavigateToObject = new RelatedObject(ObjectType.Task, 0),
                            PreloadedFields = new List<EntityField>
                            {
                                new EntityField
                                {
                                    FIELD_ID = "RELATED_ENTITY_ID",
                                    DECIMAL_VALUE = note.RECORD_ID,
                                    STRING_VALUE = ObjectType.Note.ToString()
                                }
                            },
                            ReloadOptions = new ReloadOptions
                            {
                                FullObjectType = parentFullObjectType,
                                ObjectId = parentObjectId,
                                Data = note
                            }
                        });
                        break;
                }
            });
        }

        /// <summary>
        /// Menu for a quotation line item: id 1 edits and id 2 deletes, each gated by the item's
        /// own flag. The item is addressed by the entity name "QuotationLineItem" under
        /// ObjectType.Entity.
        /// </summary>
        public static void ApplyOverflowOptions(INavigation navigation,
            FullObjectType parentFullObjectType,
            long parentObjectId,
            RelatedQuotationLineItemView view,
            RelatedQuotationLineItem relatedQuotationLineItem)
        {
            var moreOptions = new List<ActionOption>();
            // The label comes from the entity name string, and the same string also appears in the
            // edit target and in the delete call.
            var lineItemDisplayLabel = new FullObjectType("QuotationLineItem").ToSingularLabel();
            if (relatedQuotationLineItem.CAN_EDIT)
            {
                moreOptions.Add(new ActionOption(1, string.Format(ResourceName.action__edit__reverb.ToLocalized(), lineItemDisplayLabel)));
            }

            if (relatedQuotationLineItem.CAN_DELETE)
            {
                moreOptions.Add(new ActionOption(2, string.Format(ResourceName.action__delete__reverb.ToLocalized(), lineItemDisplayLabel)));
            }

            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();

            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                switch (x)
                {
                    case 1:
                        // Edits the line item as an Entity named QuotationLineItem. ReloadOptions
                        // point back at the parent with the line item as data.
                        await navigation.NavigateToEdit(new NavigateToEditOptions(

                        )
                        {
                            NavigateToObject = new RelatedObject(ObjectType.Entity, "QuotationLineItem", relatedQuotationLineItem.RECORD_ID),
                            NavigateToDetailsWhenDone = false,
                            ReloadOptions = new ReloadOptions
                            {
                                FullObjectType = parentFullObjectType,
                                ObjectId = parentObjectId,
                                Data = relatedQuotationLineItem
                            }
                        });
                        break;
                    case 2:
                        // Deletes the line item record at once inside ExecuteWithRetry, with no
                        // OK/Cancel prompt.
                        if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.common__deleting__ellipses__r.ToLocalized(), () => Glider.API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, new FullObjectType("QuotationLineItem"), relatedQuotationLineItem.RECORD_ID)))
                        {
                            // On success this sends ReloadOptions.Any rather than options built
                            // from the parent, unlike the link, note and comment menus.
                            Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Any, "Messaging_ScreenChanged");
                        }
                        break;
                }
            });
        }

        /// <summary>
        /// Same structure as the quotation line item overload, with the entity name
        /// OpportunityLineItem used for the label, the edit target and the delete call.
        /// </summary>
        public static void ApplyOverflowOptions(INavigation navigation,
            FullObjectType parentFullObjectType,
            long parentObjectId,
            RelatedOpportunityLineItemView view,
            RelatedOpportunityLineItem relatedOpportunityLineItem)
        {
            var moreOptions = new List<ActionOption>();
            var lineItemDisplayLabel = new FullObjectType("OpportunityLineItem").ToSingularLabel();
            if (relatedOpportunityLineItem.CAN_EDIT)
            {
                moreOptions.Add(new ActionOption(1, string.Format(ResourceName.action__edit__reverb.ToLocalized(), lineItemDisplayLabel)));
            }

            if (relatedOpportunityLineItem.CAN_DELETE)
            {
                moreOptions.Add(new ActionOption(2, string.Format(ResourceName.action__delete__reverb.ToLocalized(), lineItemDisplayLabel)));
            }

            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();

            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                switch (x)
                {
                    case 1:
                        await navigation.NavigateToEdit(new NavigateToEditOptions
                        {
                            NavigateToObject = new RelatedObject(ObjectType.Entity, "OpportunityLineItem", relatedOpportunityLineItem.RECORD_ID),
                            NavigateToDetailsWhenDone = false,
                            ReloadOptions = new ReloadOptions
                            {
                                FullObjectType = parentFullObjectType,
                                ObjectId = parentObjectId,
                                Data = relatedOpportunityLineItem
                            }
                        });
                        break;
                    case 2:
                        // As with quotation items, deletion runs at once inside ExecuteWithRetry,
                        // and a success sends ReloadOptions.Any.
                        if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.common__deleting__ellipses__r.ToLocalized(), () => Glider.API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, new FullObjectType("OpportunityLineItem"), relatedOpportunityLineItem.RECORD_ID)))
                        {
                            Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Any, "Messaging_ScreenChanged");
                        }
                        break;
                }
            });
        }
        
        /// <summary>
        /// Comments offer only delete, gated by CAN_DELETE. This overload takes no navigation
        /// parameter because no option navigates.
        /// </summary>
        public static void ApplyOverflowOptions(
            FullObjectType parentFullObjectType,
            long parentObjectId,
            TitleValueImageMoreView view,
            RelatedComment comment)
        {
            var commentLabel = new FullObjectType(ObjectType.Comment).ToSingularLabel();
            var moreOptions = new List<ActionOption>();
            if (comment.CAN_DELETE)
            {
                moreOptions.Add(new ActionOption(ResourceName.action__delete__appended__r, string.Format(ResourceName.action__delete__appended__r.ToLocalized(), commentLabel)));
            }

            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();
            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                // With a single possible option the id is checked with an if instead of a switch;
                // any other id does nothing.
                if (x == (int)ResourceName.action__delete__appended__r)
                {
                    // Deletes the comment record without a confirmation prompt. On success the
                    // parent reload carries the comment as data.
                    if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.common__deleting__ellipses__r.ToLocalized(), () => Glider.API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, new FullObjectType(ObjectType.Comment), comment.RECORD_ID)))
                    {
                        Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Create(parentFullObjectType, parentObjectId, comment), "Messaging_ScreenChanged");
                    }
                }
            });
        }

        /// <summary>
        /// Attachment menu with two literal ids: 1 deletes and 2 sends the file as an email
        /// attachment. Everything is gated by CAN_DELETE, so sending also needs that flag, plus
        /// IsQuoteDocument and PermissionsManager.CanCreateEmails. Example: a quote document with
        /// CAN_DELETE true and email permission lists remove, then send as email attachment. A
        /// plain attachment with CAN_DELETE lists only delete attachment.
        /// </summary>
        public static void ApplyOverflowOptions(
            INavigation navigation,
            FullObjectType parentFullObjectType,
            long parentObjectId,
            TitleValueImageMoreView view,
            RelatedFileAttachment fileAttachment)
        {
            var moreOptions = new List<ActionOption>();
            if (fileAttachment.CAN_DELETE)
            {
                if (fileAttachment.IsQuoteDocument)
                {
                    // These labels are plain localized strings with no type label formatted in.
                    // The remove and delete attachment labels share id 1 and so run the same
                    // handler.
                    moreOptions.Add(new ActionOption(1, ResourceName.action__remove__r.ToLocalized()));
                    if (PermissionsManager.CanCreateEmails)
                    {
                        moreOptions.Add(new ActionOption(2, ResourceName.action__send_as_email_attachment.ToLocalized()));
                    }
                }
                else
                {
                    moreOptions.Add(new ActionOption(1, ResourceName.action__delete_attachment.ToLocalized()));
                }
            }

            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();

            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                switch (x)
                {
                    case 1:
                        // The confirmation text is the same whichever label was shown, since both
                        // labels map to id 1.
                        var deleteConfirmationMessage = ResourceName.action__delete_operation__r.ToLocalized();
                        Action deleteAction = () =>
                        {
                            // Deletion goes through the attachment's file cloud provider with
                            // RECORD_ID and QUOTE_DOCUMENT_ID. The analytics action is posted only
                            // after DeleteFileAttachment returns without throwing.
                            FileCloudProviderExtensions.DeleteFileAttachment(fileAttachment.Provider, fileAttachment.RECORD_ID, fileAttachment.QUOTE_DOCUMENT_ID);
                            AlrivanServices.UserAnalytics.PostAction(UserAction.DeleteFileAttachment);
                        };
                        OverflowHelper.ConfirmAndDelete(deleteConfirmationMessage, deleteAction, parentFullObjectType, parentObjectId, fileAttachment);
                        break;
                    case 2:
                        // Opens the email composer with null as its first argument and an
                        // EmailFileAttachment whose content is an empty byte array. The file is
                        // identified by FileAttachmentId and its size by FileSizeBytes.
                        await navigation.NavigateToSendEmail(null, new EmailFileAttachment(fileAttachment.FILE_NAME, fileAttachment.CONTENT_TYPE, new byte[0]) 
                        {
                            FileAttachmentId = fileAttachment.RECORD_ID,
                            FileSizeBytes = fileAttachment.FILE_SIZE
                        });
                        break;
                }
            });
        }

        /// <summary>
        /// Lookup menu: id 1 edits when CAN_EDIT is true. For records whose ObjectName is
        /// Quotation, in any case, id 2 deletes when CAN_DELETE is true, and id 3 generates a
        /// document regardless of permissions. Example: a Quotation lookup with CAN_EDIT false and
        /// CAN_DELETE true lists delete, then generate document. A non-quotation lookup with
        /// CAN_EDIT false gets an empty, hidden menu.
        /// </summary>
        public static void ApplyOverflowOptions(
            INavigation navigation,
            FullObjectType parentFullObjectType,
            long parentObjectId,
            TitleValueImageMoreView view,
            FullObjectType recordFullObjectType,
            RelatedLookup relatedLookup)
        {
            var moreOptions = new List<ActionOption>();
            var itemLabel = recordFullObjectType.ToSingularLabel();
            if (relatedLookup.CAN_EDIT)
            {
                moreOptions.Add(new ActionOption(1, string.Format(ResourceName.action__edit__reverb.ToLocalized(), itemLabel)));
            }

            // Matching by ObjectName rather than ObjectType, ignoring case.
            if (string.Equals(recordFullObjectType.ObjectName, "Quotation", StringComparison.OrdinalIgnoreCase))
            {
                if (relatedLookup.CAN_DELETE)
                {
                    moreOptions.Add(new ActionOption(2, string.Format(ResourceName.action__delete__reverb.ToLocalized(), itemLabel)));
                }

                moreOptions.Add(new ActionOption(3, ResourceName.action__generate_document.ToLocalized()));
            }

            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();
            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                switch (x)
                {
                    case 1:
                        await navigation.NavigateToEdit(new NavigateToEditOptions
                        {
                            NavigateToObject = new RelatedObject(recordFullObjectType.ObjectType, recordFullObjectType.ObjectName, relatedLookup.RECORD_ID),
                            NavigateToDetailsWhenDone = false,
                            ReloadOptions = new ReloadOptions
                            {
                                FullObjectType = parentFullObjectType,
                                ObjectId = parentObjectId,
                                Data = relatedLookup
                            }
                        });
                        break;
                    case 2:
                        // Deletes the looked-up record through its own full object type, with no
                        // confirmation prompt, then reloads the parent on success.
                        if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.common__deleting__ellipses__r.ToLocalized(), () => Glider.API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, recordFullObjectType, relatedLookup.RECORD_ID)))
                        {
                            Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Create(parentFullObjectType, parentObjectId, relatedLookup), "Messaging_ScreenChanged");
                        }
                        break;
                    case 3:
                        // The generated document is saved as an attachment, which is shown on success.
                        var mergeDocumentViewModel = MergeDocumentViewModel.Create(recordFullObjectType, relatedLookup.RECORD_ID, navigateToAttachmentOnSuccess: true);
                        await navigation.NavigateToGenerateMergeDocument(mergeDocumentViewModel);
                        break;
                }
            });
        }

        /// <summary>
        /// Dispatches by the item's RECORD_TYPE. Task records get the shared task menu, with
        /// MilestoneItem passed as IRelatedTaskItem. Records whose ObjectName is Milestone get the
        /// menu built here. Any other type leaves the view's options, visibility and command
        /// unchanged.
        /// </summary>
        public static void ApplyOverflowOptions(INavigation navigation,
            FullObjectType parentFullObjectType,
            long parentId,
            TitleValueImageMoreView view,
            FullObjectType recordFullObjectType,
            MilestoneItem milestoneItem)
        {
            // RECORD_TYPE is a string turned into a full object type. ObjectType is checked first,
            // then ObjectName, ignoring case.
            var type = milestoneItem.RECORD_TYPE.ToFullObjectType();
            if (type.ObjectType == ObjectType.Task)
            {
                ApplyTaskOverflowOptions(navigation, parentFullObjectType, parentId, view, recordFullObjectType, milestoneItem);
            }
            else if (string.Equals(type.ObjectName, "Milestone", StringComparison.OrdinalIgnoreCase))
            {
                var moreOptions = new List<ActionOption>();
                // Mark completed is offered only while the milestone is not completed and, unlike
                // edit and delete, needs no permission flag.
                if (!milestoneItem.COMPLETED)
                {
                    // Milestone option titles are formatted with the general tasks label. The
                    // option ids are ResourceName values, matched by the switch below.
                    moreOptions.Add(new ActionOption(ResourceName.action__mark_completed_X, string.Format(ResourceName.action__mark_completed_X.ToLocalized(), ResourceName.general__tasks.ToLocalized())));
                }
                if (milestoneItem.CAN_EDIT)
                {
                    moreOptions.Add(new ActionOption(ResourceName.action__edit__reverb, string.Format(ResourceName.action__edit__reverb.ToLocalized(), ResourceName.general__tasks.ToLocalized())));
                }
                if (milestoneItem.CAN_DELETE)
                {
                    moreOptions.Add(new ActionOption(ResourceName.action__delete__reverb, string.Format(ResourceName.action__delete__reverb.ToLocalized(), ResourceName.general__tasks.ToLocalized())));
                }

                view.MoreOptions = moreOptions;
                view.MoreIsVisible = moreOptions.Any();
                view.MoreOptionSelectedCommand = new Command<int>(async x => {
                    switch (x)
                    {
                        case (int)ResourceName.action__mark_completed_X:
                            Action completeRecord = () =>
                            {
                                // Sends the negation of COMPLETED as read when the option is
                                // chosen. Because the option is listed only when COMPLETED was
                                // false at build time, this normally sends true.
                                Glider.API.CompleteMilestone(AlrivanServices.UserSettings.ApiKey, milestoneItem.RECORD_ID, !milestoneItem.COMPLETED);
                            };

                            // The same formatted text serves as the progress title, and a success
                            // sends ReloadOptions.Any.
                            await ExecuteWithRetryAndReload(string.Format(ResourceName.action__mark_completed_X.ToLocalized(), ResourceName.general__tasks.ToLocalized()), completeRecord);
                            break;
                        case (int)ResourceName.action__edit__reverb:
                            // Milestones use their own edit screen, built from the item through
                            // MilestoneEditViewModel.Create, and pass no ReloadOptions.
                            await navigation.NavigateToEditMilestone(MilestoneEditViewModel.Create(milestoneItem));
                            break;
                        case (int)ResourceName.action__delete__reverb:
                            // Deletes through the milestone-specific API call, immediately, with
                            // no OK/Cancel prompt.
                            Action deleteRecord = () => Glider.API.DeleteMilestone(AlrivanServices.UserSettings.ApiKey, milestoneItem.RECORD_ID);

                            await ExecuteWithRetryAndReload(string.Format(ResourceName.action__delete__reverb.ToLocalized(), ResourceName.general__tasks.ToLocalized()), deleteRecord);
                            break;
                    }
                });
            }
        }

        /// <summary>
        /// Routes an activity to the task, event or email menu by RECORD_TYPE; any other type
        /// leaves the view untouched. recordFullObjectType is passed through and is the type those
        /// helpers use for edit, clone and delete calls.
        /// </summary>
        public static void ApplyOverflowOptions(INavigation navigation, 
            FullObjectType parentFullObjectType,
            long parentId,
            TitleValueImageMoreView view,
            FullObjectType recordFullObjectType,
            ActivityItem activityItem)
        {
            var type = activityItem.RECORD_TYPE.ToFullObjectType();
            if (type.ObjectType == ObjectType.Task)
            {
                ApplyTaskOverflowOptions(navigation, parentFullObjectType, parentId, view, recordFullObjectType, activityItem);
            }
            else if (type.ObjectType == ObjectType.Event)
            {
                ApplyEventOverflowOptions(navigation, parentFullObjectType, parentId, view, recordFullObjectType, activityItem);
            }
            else if (type.ObjectType == ObjectType.Email)
            {
                ApplyEmailOverflowOptions(navigation, parentFullObjectType, parentId, view, recordFullObjectType, activityItem);
            }
        }

        /// <summary>
        /// Shared task menu for activity and milestone items, working only through
        /// IRelatedTaskItem. Entries are listed in this order: edit, then one completion toggle
        /// (both need CanEdit), delete (CanDelete), copy (PermissionsManager.CanCreateTasks).
        /// Example: an editable, completed task that cannot be deleted, for a user with create
        /// permission, lists edit, mark not completed, copy.
        /// </summary>
        private static void ApplyTaskOverflowOptions(INavigation navigation, FullObjectType parentFullObjectType, long parentId, TitleValueImageMoreView view, FullObjectType recordFullObjectType, IRelatedTaskItem relatedTaskItem)
        {
            var taskLabel = new FullObjectType(ObjectType.Task).ToSingularLabel();
            var moreOptions = new List<ActionOption>();
            if (relatedTaskItem.CanEdit)
            {
                moreOptions.Add(new ActionOption(ResourceName.action__edit__appended__r, string.Format(ResourceName.action__edit__appended__r.ToLocalized(), taskLabel)));

                // Exactly one of the two completion entries is shown, chosen by ActivityCompleted
                // when the menu is built.
                if (relatedTaskItem.ActivityCompleted)
                {
                    moreOptions.Add(new ActionOption(ResourceName.action__mark_not_completed));
                }
                else
                {
                    var title = string.Format(ResourceName.action__mark_completed_X.ToLocalized(), taskLabel);
                    moreOptions.Add(new ActionOption(ResourceName.action__mark_completed_X, title));
                }
            }

            if (relatedTaskItem.CanDelete)
            {
                var title = string.Format(ResourceName.action__delete__appended__r.ToLocalized(), taskLabel);
                moreOptions.Add(new ActionOption(ResourceName.action__delete__appended__r, title));
            }

            if (PermissionsManager.CanCreateTasks)
            {
                var title = string.Format(ResourceName.action__copy__r_X__r.ToLocalized(), taskLabel);
                moreOptions.Add(new ActionOption(ResourceName.action__copy__r_X__r, title));
            }

            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();
            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                switch (x)
                {
                    case (int)ResourceName.action__edit__appended__r:
                        await navigation.NavigateToEdit(new NavigateToEditOptions
                        {
                            NavigateToObject = new RelatedObject(recordFullObjectType.ObjectType, recordFullObjectType.ObjectName, relatedTaskItem.RecordId),
                            NavigateToDetailsWhenDone = false,
                            ReloadOptions = new ReloadOptions
                            {
                                FullObjectType = parentFullObjectType,
                                ObjectId = parentId,
                                Data = relatedTaskItem
                            }
                        });
                        break;
                    case (int)ResourceName.action__mark_not_completed:
                        Action markNotCompleted = () =>
                        {
                            // Sets completion online for the record id. Only when that call
                            // returns true does the action send a Task-scoped reload for this
                            // task, and ExecuteWithRetryAndReload then sends its own
                            // ReloadOptions.Any on success.
                            if (NorvoNo.SAL.RecordEditors.TaskRecordEditor.SetTaskCompletedOnline(relatedTaskItem.RecordId, false))
                            {
                                Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Create(new FullObjectType(ObjectType.Task), relatedTaskItem.RecordId, null), "Messaging_ScreenChanged");
                            }
                        };

                        // Uses the ResourceName overload, which localizes the title itself. The
                        // mark-completed case below formats its title with the task label instead.
                        await ExecuteWithRetryAndReload(ResourceName.action__mark_not_completed, markNotCompleted);
                        break;
                    case (int)ResourceName.action__mark_completed_X:
                        Action markCompleted = () =>
                        {
                            if (NorvoNo.SAL.RecordEditors.TaskRecordEditor.SetTaskCompletedOnline(relatedTaskItem.RecordId, true))
                            {
                                Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Create(new FullObjectType(ObjectType.Task), relatedTaskItem.RecordId, null), "Messaging_ScreenChanged");
                            }
                        };

                        await ExecuteWithRetryAndReload(string.Format(ResourceName.action__mark_completed_X.ToLocalized(), taskLabel), markCompleted);
                        break;
                    case (int)ResourceName.action__delete__appended__r:
                        // The confirmation title uses a newly built Task label, while the delete
                        // call uses recordFullObjectType.
                        var title = string.Format(ResourceName.common__delete_record_confirmation__r_X__r.ToLocalized(), new FullObjectType(ObjectType.Task).ToSingularLabel());
                        Action deleteRecord = () => Glider.API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, recordFullObjectType, relatedTaskItem.RecordId);
                        OverflowHelper.ConfirmAndDelete(title, deleteRecord, parentFullObjectType, parentId, relatedTaskItem);
                        break;
                    case (int)ResourceName.action__copy__r_X__r:
                        // Copy opens the existing record id in the edit screen with IsClone set to
                        // true, and passes ReloadOptions for the parent.
                        await navigation.NavigateToEdit(new NavigateToEditOptions
                        {
                            NavigateToObject = new RelatedObject(recordFullObjectType.ObjectType, recordFullObjectType.ObjectName, relatedTaskItem.RecordId),
                            NavigateToDetailsWhenDone = false,
                            IsClone = true,
                            ReloadOptions = new ReloadOptions
                            {
                                FullObjectType = parentFullObjectType,
                                ObjectId = parentId,
                                Data = relatedTaskItem
                            }
                        });
                        break;
                }
            });
        }

        /// <summary>
        /// Event menu: edit and delete follow CAN_EDIT and CAN_DELETE, and view calendar is added
        /// only when the platform resolver reports Android. Example: on any other platform with
        /// both flags false the list is empty and the menu is hidden.
        /// </summary>
        private static void ApplyEventOverflowOptions(INavigation navigation, FullObjectType parentFullObjectType, long parentId, TitleValueImageMoreView view, FullObjectType recordFullObjectType, ActivityItem activityItem)
        {
            var eventLabel = new FullObjectType(ObjectType.Event).ToSingularLabel();
            var moreOptions = new List<ActionOption>();
            if (activityItem.CAN_EDIT)
            {
                var title = string.Format(ResourceName.action__edit__appended__r.ToLocalized(), eventLabel);
                moreOptions.Add(new ActionOption(ResourceName.action__edit__appended__r, title));
            }

            if (activityItem.CAN_DELETE)
            {
                var title = string.Format(ResourceName.action__delete__appended__r.ToLocalized(), eventLabel);
                moreOptions.Add(new ActionOption(ResourceName.action__delete__appended__r, title));
            }

            if (AlrivanServices.PlatformResolver.Platform == AppPlatform.Android)
            {
                moreOptions.Add(new ActionOption(ResourceName.action__view_calendar));
            }

            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();
            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                switch (x)
                {
                    case (int)ResourceName.action__edit__appended__r:
                        await navigation.NavigateToEdit(new NavigateToEditOptions
                        {
                            NavigateToObject = new RelatedObject(recordFullObjectType.ObjectType, recordFullObjectType.ObjectName, activityItem.RECORD_ID),
                            NavigateToDetailsWhenDone = false,
                            ReloadOptions = new ReloadOptions
                            {
                                FullObjectType = parentFullObjectType,
                                ObjectId = parentId,
                                Data = activityItem
                            }
                        });
                        break;
                    case (int)ResourceName.action__delete__appended__r:
                        {
                            // The braces give these locals their own scope inside the switch
                            // section.
                            var deleteConfirmationMessage = string.Format(ResourceName.common__delete_record_confirmation__r_X__r.ToLocalized(), eventLabel);
                            Action deleteAction = () => Glider.API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, recordFullObjectType, activityItem.RECORD_ID);
                            OverflowHelper.ConfirmAndDelete(deleteConfirmationMessage, deleteAction, parentFullObjectType, parentId, activityItem);
                        }
                        break;
                    case (int)ResourceName.action__view_calendar:
                        // Without an activity date the option does nothing. Otherwise the UTC date
                        // is converted to the device's local time before the calendar opens.
                        if (activityItem.ACTIVITY_DATE_UTC.HasValue)
                        {
                            await navigation.NavigateToCalendar(activityItem.ACTIVITY_DATE_UTC.Value.ToLocalTime());
                        }
                        break;
                }
            });
        }

        /// <summary>
        /// Email menu: up to four create-from-email entries gated by PermissionsManager, delete
        /// gated by CAN_DELETE, and reply. Reply is always added, so this menu is never empty and
        /// MoreIsVisible is always true.
        /// </summary>
        private static void ApplyEmailOverflowOptions(
            INavigation navigation,
            FullObjectType parentFullObjectType,
            long parentId,
            TitleValueImageMoreView view,
            FullObjectType recordFullObjectType,
            ActivityItem activityItem)
        {
            var emailLabel = new FullObjectType(ObjectType.Email).ToSingularLabel();
            var moreOptions = new List<ActionOption>();
            if (PermissionsManager.CanCreateOpportunities)
            {
                var title = string.Format(ResourceName.common__new__r_X__r.ToLocalized(), new FullObjectType(ObjectType.Opportunity).ToSingularLabel(), emailLabel);
                // Each create entry has its own ResourceName id. The shown text reuses
                // common__new__r_X__r with the new type's label and the email label.
                moreOptions.Add(new ActionOption(ResourceName.action__new_opportunity, title));
            }
            if (PermissionsManager.CanCreateProjects)
            {
                var title = string.Format(ResourceName.common__new__r_X__r.ToLocalized(), new FullObjectType(ObjectType.Project).ToSingularLabel(), emailLabel);
                moreOptions.Add(new ActionOption(ResourceName.action__new_project, title));
            }
            if (PermissionsManager.CanCreateTasks)
            {
                var title = string.Format(ResourceName.common__new__r_X__r.ToLocalized(), new FullObjectType(ObjectType.Task).ToSingularLabel(), emailLabel);
                moreOptions.Add(new ActionOption(ResourceName.action__new_task, title));
            }
            if (PermissionsManager.CanCreateLeads)
            {
                var title = string.Format(ResourceName.common__new__r_X__r.ToLocalized(), new FullObjectType(ObjectType.Lead).ToSingularLabel(), emailLabel);
                moreOptions.Add(new ActionOption(ResourceName.action__new_lead, title));
            }

            if (activityItem.CAN_DELETE)
            {
                var title = string.Format(ResourceName.action__delete__appended__r.ToLocalized(), emailLabel);
                moreOptions.Add(new ActionOption(ResourceName.action__delete__appended__r, title));
            }

            // Added unconditionally and always last in the list.
            moreOptions.Add(new ActionOption(ResourceName.action__reply_to__r, string.Format(ResourceName.action__reply_to__r.ToLocalized(), emailLabel)));

            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();
            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                switch (x)
                {
                    case (int)ResourceName.action__new_opportunity:
                        // Opportunity, project and lead share
                        // NavigateToNewObjectTypeAndLinkToActivityItem, which links the new record
                        // to the email through link objects and passes no ReloadOptions.
                        await NavigateToNewObjectTypeAndLinkToActivityItem(navigation, ObjectType.Opportunity, activityItem);
                        break;
                    case (int)ResourceName.action__new_project:
                        await NavigateToNewObjectTypeAndLinkToActivityItem(navigation, ObjectType.Project, activityItem);
                        break;
                    case (int)ResourceName.action__new_task:
                        // A new task instead preloads RELATED_ENTITY_ID with the email's RECORD_ID
                        // and its raw RECORD_TYPE string, and it does pass ReloadOptions for the
                        // parent.
                        await navigation.NavigateToEdit(new NavigateToEditOptions
                        {
                            NavigateToDetailsWhenDone = true,
                            NavigateToObject = new RelatedObject(ObjectType.Task, 0),
                            PreloadedFields = new List<EntityField>
                            {
                                new EntityField
                                {
                                    FIELD_ID = "RELATED_ENTITY_ID",
                                    DECIMAL_VALUE = activityItem.RECORD_ID,
                                    STRING_VALUE = activityItem.RECORD_TYPE
                                }
                            },
                            ReloadOptions = new ReloadOptions
                            {

                                FullObjectType = parentFullObjectType,
                                ObjectId = parentId,
                                Data = activityItem
                            }
                        });
                        break;
                    case (int)ResourceName.action__new_lead:
                        await NavigateToNewObjectTypeAndLinkToActivityItem(navigation, ObjectType.Lead, activityItem);
                        break;
                    case (int)ResourceName.action__delete__appended__r:
                        {
                            var deleteConfirmationMessage = string.Format(ResourceName.common__delete_record_confirmation__r_X__r.ToLocalized(), emailLabel);
                            Action deleteAction = () => Glider.API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, recordFullObjectType, activityItem.RECORD_ID);
                            OverflowHelper.ConfirmAndDelete(deleteConfirmationMessage, deleteAction, parentFullObjectType, parentId, activityItem);
                        }
                        break;
                    case (int)ResourceName.action__reply_to__r:
                        // Starts a composer with UserActionProvider.Other, the activity's SUBTITLE
                        // and TITLE, and the BCC address from user settings. No reload follows.
                        await navigation.ComposeEmail(UserActionProvider.Other, activityItem.SUBTITLE, activityItem.TITLE, AlrivanServices.UserSettings.BCCEmail);
                        break;
                    default:
                        break;
                }
            });
        }

        /// <summary>
        /// Localizes a ResourceName title and defers to the string overload below.
        /// </summary>
        private static async System.Threading.Tasks.Task ExecuteWithRetryAndReload(ResourceName title, Action action)
        {
            await ExecuteWithRetryAndReload(title.ToLocalized(), action);
        }

        /// <summary>
        /// Runs action under ExecuteWithRetry with title as the progress text. When it reports
        /// success this sends ReloadOptions.Any; on failure nothing is sent. The task completion
        /// handlers and the milestone completion and delete handlers call it.
        /// </summary>
        private static async System.Threading.Tasks.Task ExecuteWithRetryAndReload(string title, Action action)
        {
            if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(title, action))
            {
                Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Any, "Messaging_ScreenChanged");
            }
        }

        /// <summary>
        /// Opens the edit screen for a new record of the given type with id 0, and
        /// NavigateToDetailsWhenDone is true. The activity, identified by its converted RECORD_TYPE
        /// and its RECORD_ID, becomes the link parent.
        /// </summary>
        private static async System.Threading.Tasks.Task NavigateToNewObjectTypeAndLinkToActivityItem(INavigation navigation, ObjectType navigateToObjectType, ActivityItem activityItem)
        {
            await navigation.NavigateToEdit(new NavigateToEditOptions
            {
                NavigateToDetailsWhenDone = true,
                NavigateToObject = new RelatedObject(navigateToObjectType, 0),
                LinkParentObject = new RelatedObject(activityItem.RECORD_TYPE.ToFullObjectType(), activityItem.RECORD_ID), //Send the record type and id to the view for creation. 
                LinkChildObject = new RelatedObject(navigateToObjectType, 0)
            });
        }

        /// <summary>
        /// Ticket menu offers only Delete, gated by CAN_DELETE. The handler calls DeleteLink, not
        /// DeleteRecord, with the parent type, the Ticket type and LINK_ID, without a confirmation
        /// prompt. A parent-scoped reload follows on success.
        /// </summary>
        public static void ApplyOverflowOptions(
            INavigation navigation,
            FullObjectType parentFullObjectType,
            long parentId,
            RelatedTicketItemView view,
            RelatedTicket relatedTicket)
        {
            var moreOptions = new List<ActionOption>();
            if(relatedTicket.CAN_DELETE)
            {
                moreOptions.Add(new ActionOption(ResourceName.Delete));
            }

            view.MoreOptions = moreOptions;
            view.MoreIsVisible = moreOptions.Any();
            view.MoreOptionSelectedCommand = new Command<int>(async x => {
                if (x == (int)ResourceName.Delete)
                {
                    if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(
                        ResourceName.common__deleting__ellipses__r.ToLocalized(),
                        () => Glider.API.DeleteLink(AlrivanServices.UserSettings.ApiKey, parentFullObjectType, new FullObjectType("Ticket"), relatedTicket.LINK_ID)))
                    {
                        Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Create(parentFullObjectType, parentId, relatedTicket), "Messaging_ScreenChanged");
                    }
                }
            });
        }
    }
}
