/*
 * Builds an editing form for a milestone whose controls write each change straight back into the
 * view model, and saves that view model when the toolbar's done button is pressed. The constructor
 * picks the add or edit page title from IsNew, adds the done item and builds the form. When an
 * existing milestone is edited, the form also gets a framed group of three yes/no options about
 * moving the milestone and its tasks. Saving runs the API call inside a retry dialog and then
 * broadcasts a reload message for milestones, and the page is dismissed only when Done reports
 * success.
 */
using System;
using System.Threading.Tasks;
using CSharpForMarkup;
using NorvoNo.Reference;
using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// Редактирование вехи
    /// </summary>
    public class MilestoneEditPage : CancelableContentPage, ICleanable
    {
        /// <summary>
        /// The view model is the only store of the edited values: every control callback writes
        /// into it and Done builds the saved object from it with CreateObject.
        /// </summary>
        private MilestoneEditViewModel viewModel;
        /// <summary>
        /// These three option controls are created only for an existing milestone, so in add mode
        /// they stay null; Cleanup uses null-conditional calls for that reason.
        /// </summary>
        private BooleanEditRenderItemView moveFowardElement;
        private BooleanEditRenderItemView moveTasksElement;
        private BooleanEditRenderItemView skipWeekendsElement;
        private DateEditRenderItemView dueDateEditRenderItemView;
        private SelectionInputEditRenderItemView<long?, NorvoNo.BL.UserLite> responsibleUserElement;
        private TextEditRenderItemView titleEditView;

        public MilestoneEditPage(MilestoneEditViewModel viewModel)
        {
            this.SetSafeAreas();
            
            this.viewModel = viewModel;
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            // Both branches insert the same localized milestone noun into a different localized
            // template, choosing the add or the edit wording.
            Title = viewModel.IsNew ? 
                string.Format("ADD_ITEM_TITLE".ToLocalized(), "TASK_MILESTONE_SINGLE".ToLocalized()) :
                string.Format("EDIT_ITEM_TITLE".ToLocalized(), "TASK_MILESTONE_SINGLE".ToLocalized());
            ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDone), false));
            InitializePage();
        }

        /// <summary>
        /// This is the done command's handler and returns void, so it awaits Done itself and
        /// dismisses the editor only on a true result; otherwise the user stays on the form with
        /// the inputs kept.
        /// </summary>
        private async void OnDone()
        {
            bool success = await Done();
            if (success)
                await Navigation.DismissEditorPage();
        }

        private void InitializePage()
        {
            dueDateEditRenderItemView = DateEditRenderItemView.CreateDate("DUE_DATE_TITLE".ToLocalized(), viewModel.DueDate, x => viewModel.DueDate = x,
                automationId: AutomationIds.EditMilestone_DueDate);
            // The due date may be left empty, while the responsible user below is marked as
            // required.
            dueDateEditRenderItemView.IsRequired = false;

            responsibleUserElement = SelectionInputEditRenderItemView<long?, NorvoNo.BL.UserLite>
                .CreateDataRing<NorvoNo.BL.UserLite>("OWNER_USER_TITLE".ToLocalized(), viewModel.UserId, (items, x) =>
                    {
                        // The callback gets the item collection and the chosen key: the display
                        // name is read from the items with that key, and the key is stored as an
                        // int, where x.Value throws if the key is null.
                        viewModel.User = items[x].NAME;
                        viewModel.UserId = (int)x.Value;
                    });
            responsibleUserElement.IsRequired = true;
            // The control is created from the user id only, so the stored name is set here to show
            // the current owner right away.
            responsibleUserElement.Value = viewModel.User;
            responsibleUserElement.AutomationId = AutomationIds.EditMilestone_ResponsibleUser;

            Content = new ScrollView()
            {
                Content = new StackLayout()
                {
                    Children =
                    {
                        new TextEditRenderItemView()
                        {
                            Title = "MILESTONE_TITLE".ToLocalized(),
                            Placeholder = "MILESTONE_TITLE".ToLocalized(),
                            Value = viewModel.Title,
                            AutomationId = AutomationIds.EditMilestone_Title
                        }.Assign(out titleEditView),
                        dueDateEditRenderItemView,
                        responsibleUserElement
                    }
                }.Assign(out var inputFields)
            };
            // The title is pushed into the view model on every text change, not only when focus
            // leaves the field.
            titleEditView.ValueTextChanged += x => viewModel.Title = x;

            // The move options make sense only for a milestone that already exists, so a new
            // milestone never shows them.
            if (!viewModel.IsNew)
            {
                moveFowardElement = BooleanEditRenderItemView.Create("MOVE_FOWARD_QUESTION_TITLE".ToLocalized(), viewModel.MoveForward,
                    x => viewModel.MoveForward = x, AutomationIds.EditMilestone_MoveFoward);
                moveTasksElement = BooleanEditRenderItemView.Create("MOVE_TASKS_QUESTION_TITLE".ToLocalized(), viewModel.MoveTasks, 
                    x => viewModel.MoveTasks = x, AutomationIds.EditMilestone_MoveTasks);
                skipWeekendsElement = BooleanEditRenderItemView.Create("MOVE_WEEKENDS_QUESTION_TITLE".ToLocalized(), viewModel.SkipWeekends, 
                    x => viewModel.SkipWeekends = x, AutomationIds.EditMilestone_SkipWeekends);

                // The outer frame has 0.5 padding and the section header colour, so it shows as a
                // thin border around the inner frame that holds the group.
                inputFields.Children.Add(new Frame
                {
                    HasShadow = false,
                    Padding = 0.5,
                    Margin = new Thickness(5.0),
                    BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor,
                    Content = new Frame
                    {
                        HasShadow = false,
                        Padding = 2.5,
                        Content = new StackLayout
                        {
                            Children =
                            {
                                new Label
                                {
                                    Text = "MOVE_TASKS_QUESTION_HEADER".ToLocalized(),
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 14,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                                },
                                new Label
                                {
                                    Text = "MOVE_TASKS_QUESTION_INFO".ToLocalized(),
                                    FontSize = 14,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                                },
                                moveFowardElement, moveTasksElement, skipWeekendsElement
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// The null-conditional calls let this run for either mode, releasing only the controls
        /// that InitializePage actually created.
        /// </summary>
        public void Cleanup()
        {
            titleEditView?.Cleanup();
            dueDateEditRenderItemView?.Cleanup();
            responsibleUserElement?.Cleanup();
            moveFowardElement?.Cleanup();
            moveTasksElement?.Cleanup();
            skipWeekendsElement?.Cleanup();
        }

        /// <summary>
        /// An existing milestone is sent with PUT and a new one with POST. The reload message is
        /// sent only after SaveMilestone returns, so listeners for milestones refresh after the
        /// save. The result is whatever ExecuteWithRetry reports, which OnDone uses to decide
        /// whether to close the page.
        /// </summary>
        public async Task<bool> Done()
        {
            return await AlrivanServices.DialogPresenter.ExecuteWithRetry("SAVING".ToLocalized(), () =>
            {
                Glider.API.SaveMilestone(AlrivanServices.UserSettings.ApiKey, viewModel.IsNew ? HttpMethod.Post : HttpMethod.Put, viewModel.CreateObject());
                Xamarin.Forms.MessagingCenter.Send(ReloadOptions.Create(new FullObjectType(ObjectType.Milestone), 0L, null), "Messaging_ScreenChanged");
            });
        }
    }
}
