/*
 * Builds the opportunity-to-project conversion form on top of ConversionPage. Its four edit fields
 * each write straight back into the view model as the user changes them. Validate marks an empty
 * project name on its field and returns the view model's own validation errors. Cleanup releases
 * each field.
 */
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.Validation;
using NorvoNo.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NorvoNo
{
    public class OpportunityConversionPage : ConversionPage<OpportunityConversionViewModel>
    {
        TextEditRenderItemView projectName;
        SelectionInputEditRenderItemView<long, string> stateReason;
        SelectionInputEditRenderItemView<long, UserLite> projectOwner;
        BooleanEditRenderItemView copyItems;

        public OpportunityConversionPage(OpportunityConversionViewModel viewModel) : base(viewModel) { }

        public override string ConversionPageIdentifier => "OpportunityConversionPage";

        public override ResourceName TitleResourceName => ResourceName.CONVERT_OPPORTUNITY;

        public override ResourceName DiscardMessageResourceName => ResourceName.OPPORTUNITY_CONVERT_PLEASE_CONFIRM_DISCARD_CHANGES;

        public override string AnalyticsScreenName => "OpportunityConversion";

        protected override StackLayout CreateView()
        {
            var stack = new StackLayout();

            projectName = new TextEditRenderItemView
            {
                Title = ResourceName.PROJECT_NAME.ToLocalized(),
                Placeholder = ResourceName.PROJECT_NAME.ToLocalized(),
                Value = ViewModel.Object.PROJECT_NAME,
                MaxLength = 255,
                AutomationId = AutomationIds.OpportunityConvert_ProjectName,
            };
            // Each text change updates PROJECT_NAME, so the view model holds the typed text with
            // no separate copy step.
            projectName.ValueTextChanged += s => ViewModel.Object.PROJECT_NAME = s;

            // A null state reason is shown as key 0, and choosing key 0 writes null back, so 0
            // means no selection in both directions.
            stateReason = SelectionInputEditRenderItemView<long, string>.Create<long, string>(
                ResourceName.STATE_REASON.ToLocalized(),
                ViewModel.Object.OPPORTUNITY_STATE_REASON_ID ?? 0,
                ViewModel.WonStateReasons,
                (x) => ViewModel.Object.OPPORTUNITY_STATE_REASON_ID = x == 0 ? null : (long?)x,
                AutomationIds.OpportunityConvert_StateReason,
                null
            );

            projectOwner = SelectionInputEditRenderItemView<long, BL.UserLite>.Create<long, BL.UserLite>(
                ResourceName.PROJECT_OWNER.ToLocalized(),
                ViewModel.ProjectOwnerId,
                ViewModel.UsersOptions,
                (x) => { ViewModel.ProjectOwnerId = x; },
                null, null
            );
            projectOwner.ValueConverter = new SelectorViewCellValueConverter();

            copyItems = BooleanEditRenderItemView.Create(
                ResourceName.COPY_ITEMS_TO_PROJECT.ToLocalized(),
                ViewModel.CopyItemsToProject,
                (x) => { ViewModel.CopyItemsToProject = x; },
                AutomationIds.OpportunityConvert_CopyItems,
                true
            );

            stack.Children.Add(projectName);
            stack.Children.Add(stateReason);
            stack.Children.Add(projectOwner);
            stack.Children.Add(copyItems);

            return stack;
        }

        protected override IList<ValidationError> Validate()
        {
            var retVal = new List<ValidationError>();
            // The null guard covers Validate running before CreateView or after Cleanup. The
            // empty-name check only sets the field's error message and adds nothing to retVal, so
            // the returned list comes solely from ViewModel.Validate.
            if (projectName != null && string.IsNullOrEmpty(projectName.Value))
            {
                projectName.ErrorMessage = string.Format(ResourceName.REQUIRED_MESSAGE.ToLocalized(), ResourceName.PROJECT_NAME.ToLocalized());
            }
            retVal.AddRange(ViewModel.Validate());
            return retVal.ToList();
        }

        /// <summary>
        /// Each field is cleaned up and then nulled, so a repeat call skips it; base.Cleanup runs
        /// last, after the page's own fields are released.
        /// </summary>
        public override void Cleanup()
        {
            if (projectName != null)
            {
                projectName.Cleanup();
                projectName = null;
            }

            if (stateReason != null)
            {
                stateReason.Cleanup();
                stateReason = null;
            }

            if (copyItems != null)
            {
                copyItems.Cleanup();
                copyItems = null;
            }

            if (projectOwner != null)
            {
                projectOwner.Cleanup();
                projectOwner = null;
            }

            base.Cleanup();
        }
    }
}
