/*
 * Builds the lead-to-opportunity conversion form and checks it before conversion. CreateView
 * builds the form, and each control writes its edits straight back into the ViewModel's Object, so
 * the view model holds all state between edits, validation and submit. The organisation and
 * contact lookups and the follow-up task section are added only when the user's permissions allow,
 * so the fields for those controls may stay null. Validate sets inline errors on the controls and
 * returns the view model's errors plus permission errors. Cleanup releases every control and must
 * run after the page is no longer used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using Xamarin.Essentials;
using NorvoNo.Reference;
using NorvoNo.SAL.Managers;
using NorvoNo.Screens;
using NorvoNo.Validation;
using NorvoNo.ViewModels;
using Xamarin.Forms;
using ObjectType = NorvoNo.Reference.ObjectType;

namespace NorvoNo
{
    /// <summary>
    /// Conversion page for leads; the base ConversionPage supplies the save and discard flow and
    /// calls the CreateView, Validate and Cleanup overrides shown here.
    /// </summary>
    public class LeadConversionPage: ConversionPage<LeadConversionViewModel>
    {
        /// <summary>
        /// Toggle that shows or hides the follow-up task controls; null unless the user can create
        /// tasks.
        /// </summary>
        BooleanEditRenderItemView addFollowUpTask;
        BooleanEditRenderItemView sendEmail;
        TextEditRenderItemView opportunityName;
        TextEditRenderItemView followUpTaskName;
        /// <summary>
        /// Every control in the follow-up task section, kept together so their visibility can be
        /// switched as one group; null when tasks can't be created.
        /// </summary>
        List<View> followUpTaskElements;
        /// <summary>
        /// Lookup controls for organisation and contact; each is null when the user can't read that
        /// object type, which Validate and Cleanup check for.
        /// </summary>
        LookupRelationshipEditRenderItemView linkedOrNewOrgElement;
        LookupRelationshipEditRenderItemView linkedOrNewContactElement;
        SelectionInputEditRenderItemView<long?, UserLite> userSelectionInputElement;

        public override string AnalyticsScreenName => "LeadConversion";

        public LeadConversionPage(LeadConversionViewModel viewModel)
            :base(viewModel)
        {
        }

        /// <summary>
        /// Identifier the base page uses for this conversion page, taken from the class name so
        /// renaming the class changes it.
        /// </summary>
        public override string ConversionPageIdentifier => nameof(LeadConversionPage);

        public override ResourceName TitleResourceName => ResourceName.CaptionLeadConvert;

        public override ResourceName DiscardMessageResourceName => ResourceName.DescriptionConfirmDiscardLeadConversion;

        /// <summary>
        /// Controls are added to the stack in display order: opportunity name, organisation,
        /// contact, assignee, email toggle, then the optional task section.
        /// </summary>
        protected override StackLayout CreateView()
        {
            var result = new StackLayout();

            // Opportunity Name
            opportunityName = new TextEditRenderItemView
            {
                Title = ResourceName.FieldOpportunityName.ToLocalized(),
                Placeholder = ResourceName.FieldOpportunityName.ToLocalized(),
                Value = ViewModel.Object.OPPORTUNITY_NAME,
                Keyboard = Keyboard.Text,
                MaxLength = 255,
                AutomationId = AutomationIds.LeadConvert_Name
            };
            // Every keystroke is copied into the view model, so Validate and submit read
            // OPPORTUNITY_NAME rather than the control.
            opportunityName.ValueTextChanged += (value) => ViewModel.Object.OPPORTUNITY_NAME = value;
            result.Children.Add(opportunityName);

            // Link/new organization. Only display if we can read organizations.
            if (PermissionsManager.CanReadOrganisations)
            {
                // The callback uses linkedOrNewOrgElement, which is assigned once Create returns,
                // so it relies on a pick happening only after construction.
                linkedOrNewOrgElement = LookupRelationshipEditRenderItemView.Create(GetLinkedOrNewOrganizationTitle(), ViewModel.Object.ORGANISATION_NAME, new FullObjectType(ObjectType.Organisation), header =>
                {
                    ViewModel.Object.ORGANISATION_NAME = header?.TITLE?.STRING_VALUE;
                    // An ID of 0 is stored as null, so a typed name with no existing record leaves
                    // ORGANISATION_ID unset and is treated as a new organisation by the title and
                    // validation logic.
                    ViewModel.Object.ORGANISATION_ID = header?.ID == 0 ? null : header?.ID;
                    linkedOrNewOrgElement.Value = header?.TITLE?.STRING_VALUE;
                    // The title is recomputed after the view model fields change because
                    // GetLinkedOrNewOrganizationTitle reads those fields; reversing the order
                    // would show the previous state's title.
                    linkedOrNewOrgElement.Title = GetLinkedOrNewOrganizationTitle();
                },
                AutomationIds.LeadConvert_Organisation);
                // Wildcard matches are turned off, and the list may offer adding a new entry,
                // which the permission check in Validate may later reject.
                linkedOrNewOrgElement.WildcardOption = WildcardOption.None;
                linkedOrNewOrgElement.CanAddNewViaListCell = true;
                linkedOrNewOrgElement.Placeholder = ResourceName.FieldLinkedOrNewOrganization.ToLocalized();
                result.Children.Add(linkedOrNewOrgElement);
            }

            // Link/new contact. Only display if we can read contacts.
            if (PermissionsManager.CanReadContacts)
            {
                // Same pattern as the organisation lookup, writing CONTACT_NAME and CONTACT_ID
                // instead.
                linkedOrNewContactElement = LookupRelationshipEditRenderItemView.Create(GetLinkedOrNewContactTitle(), ViewModel.Object.CONTACT_NAME, new FullObjectType(ObjectType.Contact), header =>
                {
                    ViewModel.Object.CONTACT_NAME = header?.TITLE?.STRING_VALUE;
                    ViewModel.Object.CONTACT_ID = header?.ID == 0 ? null : header?.ID;
                    linkedOrNewContactElement.Value = header?.TITLE?.STRING_VALUE;
                    linkedOrNewContactElement.Title = GetLinkedOrNewContactTitle();
                },
                AutomationIds.LeadConvert_Contact);
                linkedOrNewContactElement.WildcardOption = WildcardOption.None;
                linkedOrNewContactElement.CanAddNewViaListCell = true;
                linkedOrNewContactElement.Placeholder = ResourceName.FieldLinkedOrNewContact.ToLocalized();
                result.Children.Add(linkedOrNewContactElement);
            }

            // Assigned To
            userSelectionInputElement = SelectionInputEditRenderItemView<long?, UserLite>.CreateDataRing<UserLite>(ResourceName.FieldAssignedTo.ToLocalized(), AlrivanServices.UserSettings.UserID, (items, x) => ViewModel.Object.RESPONSIBLE_USER_ID = (int)x.Value, null, true, AutomationIds.EditDetails_AssignedTo);
            // The display text is set to the current user's name separately, so it matches the
            // initial selection before any change.
            userSelectionInputElement.Value = AlrivanServices.UserSettings.UserName;
            result.Children.Add(userSelectionInputElement);

            // Send Email that New Item is Assigned
            sendEmail = BooleanEditRenderItemView.Create(ResourceName.FieldSendEmailToNotifyAssignment.ToLocalized(),
                ViewModel.EmailAssignedUser,
                value => ViewModel.EmailAssignedUser = value,
                AutomationIds.LeadConvert_SendEmail,
                true);
            result.Children.Add(sendEmail);

            // Add Follow-Up Task?
            if (PermissionsManager.CanCreateTasks)
            {
                // Changing the toggle updates the view model first, then
                // UpdateFollowUpTaskElements reads that value to set visibility and defaults.
                addFollowUpTask = BooleanEditRenderItemView.Create(ResourceName.CaptionAddTask.ToLocalized(),
                    ViewModel.AddFollowUpTask,
                    value =>
                    {
                        ViewModel.AddFollowUpTask = value;

                        UpdateFollowUpTaskElements();
                    },
                    AutomationIds.LeadConvert_AddTask,
                    true);
                result.Children.Add(addFollowUpTask);

                followUpTaskName = new TextEditRenderItemView
                {
                    Title = ResourceName.FieldTaskName.ToLocalized(),
                    Placeholder = ResourceName.FieldTaskName.ToLocalized(),
                    Value = ViewModel.Object.TASK_NAME,
                    AutomationId = AutomationIds.LeadConvert_TaskName
                };
                followUpTaskName.ValueTextChanged += (value) => ViewModel.Object.TASK_NAME = value;

                PercentEditRenderItemView percentCompleteElement = new PercentEditRenderItemView
                {
                    Title = ResourceName.FieldTaskPercentComplete.ToLocalized(),
                    Placeholder = ResourceName.FieldTaskPercentComplete.ToLocalized(),
                    Value = ViewModel.Object.PERCENT_COMPLETE?.ToString(),
                    Keyboard = Keyboard.Numeric
                };
                // The raw text goes to SetTaskPercentComplete, so any parsing or range handling
                // happens in the view model.
                percentCompleteElement.ValueTextChanged += (value) => ViewModel.SetTaskPercentComplete(value);

                // Missing values get defaults for display: a null category shows as 0 and a null
                // priority as Normal.
                followUpTaskElements = new List<View>
                {
                    followUpTaskName,
                    SelectionInputEditRenderItemView<long, TaskCategory>.Create<long, TaskCategory>(ResourceName.FieldTaskCategory.ToLocalized(), ViewModel.Object.TASK_CATEGORY_ID ?? 0, ViewModel.CategoriesWithEmpty,
                        (value) => ViewModel.SetTaskCategoryId(value), 
                        AutomationIds.LeadConvert_TaskCategory,
                        null),
                    DateEditRenderItemView.CreateDate(
                        ResourceName.FieldTaskDueDate.ToLocalized(), ViewModel.Object.TASK_DUE_DATE, 
                        (value) => ViewModel.Object.TASK_DUE_DATE = value.HasValue ? (DateTime?)value.Value : null,
                        allowNullDate: true, isTimeEditable: true, 
                        automationId: AutomationIds.LeadConvert_TaskDueDate),
                    DateEditRenderItemView.CreateDate(
                        ResourceName.FieldTaskStartDate.ToLocalized(), ViewModel.Object.TASK_START_DATE, 
                        (value) => ViewModel.Object.TASK_START_DATE = value.HasValue ? (DateTime?)value.Value : null,
                        allowNullDate: true, isTimeEditable: true,
                        automationId: AutomationIds.LeadConvert_TaskStartDate),
                    DateEditRenderItemView.CreateDate(
                        ResourceName.FieldTaskReminderDate.ToLocalized(),
                        ViewModel.Object.REMINDER_DATE_UTC,
                        (value) => ViewModel.Object.REMINDER_DATE_UTC = value,
                        allowNullDate: true, minimumToToday: true, isTimeEditable: true,
                        automationId: AutomationIds.LeadConvert_TaskReminderDate),
                    percentCompleteElement,
                    SelectionInputEditRenderItemView<short, string>.Create<short, string>(ResourceName.FieldTaskPriority.ToLocalized(), ViewModel.Object.PRIORITY ?? (short)TaskPriority.Normal, ViewModel.TaskPriority,
                        value => ViewModel.Object.PRIORITY = value,
                        AutomationIds.LeadConvert_TaskPriority,
                        null),                    
                    SelectionInputEditRenderItemView<string, string>.Create<string, string>(ResourceName.FieldTaskStatus.ToLocalized(), ViewModel.Object.STATUS, ViewModel.TaskStatus,
                        value => ViewModel.Object.STATUS = value,
                        AutomationIds.LeadConvert_TaskStatus,
                        null)
                };

                // Runs before the controls are added so their first visibility matches
                // AddFollowUpTask; if the toggle is already on, task defaults are applied now.
                UpdateFollowUpTaskElements();

                followUpTaskElements.ForEach(element => result.Children.Add(element));
            }           

            return result;
        }

        /// <summary>
        /// Example: empty name with create permission gives the linked-or-new label; a set ID or no
        /// create permission gives the linked label; a name with no ID and create permission gives
        /// the new-organisation label.
        /// </summary>
        string GetLinkedOrNewOrganizationTitle()
        {
            if (string.IsNullOrEmpty(ViewModel.Object.ORGANISATION_NAME) && PermissionsManager.CanCreateOrganisations)
                return ResourceName.FieldLinkedOrNewOrganization.ToLocalized();

            if (ViewModel.Object.ORGANISATION_ID.HasValue || !PermissionsManager.CanCreateOrganisations)
                return ResourceName.FieldLinkedOrganization.ToLocalized();

            return string.Format(ResourceName.FieldNewObjectType.ToLocalized(), new FullObjectType(ObjectType.Organisation).ToSingularLabel());
        }

        /// <summary>
        /// Same three-way choice as the organisation title, using the contact fields and contact
        /// create permission.
        /// </summary>
        string GetLinkedOrNewContactTitle()
        {
            if (string.IsNullOrEmpty(ViewModel.Object.CONTACT_NAME) && PermissionsManager.CanCreateContacts)
                return ResourceName.FieldLinkedOrNewContact.ToLocalized();

            if (ViewModel.Object.CONTACT_ID.HasValue || !PermissionsManager.CanCreateContacts)
                return ResourceName.FieldLinkedContact.ToLocalized();

            return string.Format(ResourceName.FieldNewObjectType.ToLocalized(), new FullObjectType(ObjectType.Contact).ToSingularLabel());
        }

        /// <summary>
        /// Called only from the task section, since followUpTaskElements exists only when tasks can
        /// be created.
        /// </summary>
        void UpdateFollowUpTaskElements()
        {
            if (!ViewModel.AddFollowUpTask)
            {
                followUpTaskElements.ForEach(element => element.IsVisible = false);
                return;
            }

            // Defaults are applied every time the toggle is turned on, not only the first time.
            ViewModel.SetDefaultTaskValues();

            followUpTaskElements.ForEach(element => element.IsVisible = true);
        }

        /// <summary>
        /// The opportunity name and task name checks only set inline error text; the returned list
        /// comes from ViewModel.Validate plus the permission checks below.
        /// </summary>
        protected override IList<ValidationError> Validate()
        {
            // Required fields
            if (opportunityName != null && string.IsNullOrEmpty(opportunityName.Value))
                opportunityName.ErrorMessage = string.Format(ResourceName.ErrorMissingValue.ToLocalized(), ResourceName.FieldOpportunityName.ToLocalized());
            // Task name is required only while the follow-up task toggle is on.
            if (followUpTaskName != null && ViewModel.AddFollowUpTask && string.IsNullOrEmpty(followUpTaskName.Value))
                followUpTaskName.ErrorMessage = string.Format(ResourceName.ErrorMissingValue.ToLocalized(), ResourceName.FieldTaskName.ToLocalized());
            
            // Copied to a list so the permission errors below can be appended.
            List<ValidationError> validationErrors = ViewModel.Validate().ToList();

            // If we cannot create a new organization, do not allow that as an option
            if (linkedOrNewOrgElement != null && !PermissionsManager.CanCreateOrganisations)
            {
                // A name without an ID means a new organisation would be created, so it is
                // rejected here; a linked organisation or an empty field passes.
                if (!ViewModel.Object.ORGANISATION_ID.HasValue && !string.IsNullOrEmpty(ViewModel.Object.ORGANISATION_NAME))
                {
                    var message = ResourceName.ValidationUnableToCreateOrganization.ToLocalized();

                    linkedOrNewOrgElement.ErrorMessage = message;
                    validationErrors.Add(new ValidationError
                    {
                        Message = message
                    });
                }
            }
            if (linkedOrNewContactElement != null && !PermissionsManager.CanCreateContacts)
            {
                // Same rule for contacts: a typed contact name with no selected ID is refused when
                // contacts can't be created.
                if (!ViewModel.Object.CONTACT_ID.HasValue && !string.IsNullOrEmpty(ViewModel.Object.CONTACT_NAME))
                {
                    var message = ResourceName.ValidationUnableToCreateContact.ToLocalized();

                    linkedOrNewContactElement.ErrorMessage = message;
                    validationErrors.Add(new ValidationError
                    {
                        Message = message
                    });
                }
            }

            return validationErrors;
        }

        /// <summary>
        /// Each named control is cleaned up and nulled so a second call skips it.
        /// </summary>
        public override void Cleanup()
        {
            if (addFollowUpTask != null)
            {
                addFollowUpTask.Cleanup();
                addFollowUpTask = null;
            }
            if (sendEmail != null)
            {
                sendEmail.Cleanup();
                sendEmail = null;
            }
            if (opportunityName != null)
            {
                opportunityName.Cleanup();
                opportunityName = null;
            }
            if (followUpTaskName != null)
            {
                followUpTaskName.Cleanup();
                followUpTaskName = null;
            }
            if (linkedOrNewOrgElement != null)
            {
                linkedOrNewOrgElement.Cleanup();
                linkedOrNewOrgElement = null;
            }
            if (linkedOrNewContactElement != null)
            {
                linkedOrNewContactElement.Cleanup();
                linkedOrNewContactElement = null;
            }
            if (userSelectionInputElement != null)
            {
                userSelectionInputElement.Cleanup();
                userSelectionInputElement = null;
            }

            // The task group includes controls held only in this list, so each is cleaned up if it
            // implements ICleanable.
            followUpTaskElements?.ForEach(x => (x as ICleanable)?.Cleanup());

            // The base cleanup runs last, after this page's controls are released.
            base.Cleanup();
        }
    }
}
