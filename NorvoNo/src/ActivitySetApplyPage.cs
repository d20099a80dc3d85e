/*
 * Lets the user pick an activity set (or, when the view model is in pipeline mode, a pipeline
 * stage whose mapped set is preselected), adjust start and end dates, preview the tasks and events
 * it will create, and then apply it to one object. The constructor prepares the view model, and
 * InitializePage builds the selectors. Each selection change clears the rows below the selectors,
 * and RenderContents re-adds the date pickers and the preview that LoadScrollViewElements builds.
 * Done checks that a set is selected, calls the apply API inside a retry dialog and broadcasts a
 * reload message. In pipeline mode, OnDoneTapped instead completes the task awaited through
 * ConfigurePipelineAsync, and Cleanup cancels it.
 */
using ImageCircle.Forms.Plugin.Abstractions;
using NorvoNo.BL;
using NorvoNo.Core;
using NorvoNo.Reference;
using NorvoNo.SAL;
using NorvoNo.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Forms;
using CSharpForMarkup;

namespace NorvoNo
{
    /// <summary>
    /// Child 0 of stackLayout is always activitySetElement. The optional stage picker follows it,
    /// and ClearChildren depends on that layout.
    /// </summary>
    public class ActivitySetApplyPage : CancelableContentPage, ICleanable, IAnalyticsScreen
    {
        /// <summary>
        /// Together with objectId, this identifies the record the set is applied to; it is passed
        /// unchanged to the API and the reload message.
        /// </summary>
        FullObjectType fullObjectType;
        long objectId;
        
        StackLayout stackLayout;
        ScrollView scrollView;

        /// <summary>
        /// Set by Cleanup so that OnAppearing does not rebuild the page after activitySetElement
        /// has been released.
        /// </summary>
        bool IsCleaningUp;

        SelectionInputEditRenderItemView<long?, ActivitySet> activitySetElement;
        SelectionInputEditRenderItemView<long?, string> pipelineStageElement;

        /// <summary>
        /// Filled as an out parameter by CreatePipelineStageItemsSource, so it holds data only
        /// after the stage picker has requested its items.
        /// </summary>
        Dictionary<long, ActivitySet> pipelineStageIdToActivitySet;

        DateEditRenderItemView startDateEditRenderItemView;
        DateEditRenderItemView endDateEditRenderItemView;
        Label taskAndEventsHeaderElement;

        ValidationCoordinator validationCoordinator = new ValidationCoordinator();

        // TCS that resolves when the user has tapped "Done" in pipeline mode.
        TaskCompletionSource<ActivitySetApplyViewModel> pipelineTcs;

        /// <summary>
        /// When no view model is given, a new one is created. The completion source exists only in
        /// pipeline mode, so ConfigurePipelineAsync otherwise returns at once.
        /// </summary>
        public ActivitySetApplyPage (FullObjectType fullObjectType, long objectId, ActivitySetApplyViewModel activitySetApplyViewModel = null)
        {
            this.SetSafeAreas();
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDoneTapped)));

            this.fullObjectType = fullObjectType;
            this.objectId = objectId;

            ViewModel = activitySetApplyViewModel ?? new ActivitySetApplyViewModel();
            Title = ViewModel.Title;
            IsCancelable = ViewModel.IsModal;

            if (ViewModel.IsPipeline)
            {
                pipelineTcs = new TaskCompletionSource<ActivitySetApplyViewModel>();
            }

            InitializePage();
        }

        /// <summary>
        /// Raised at the start of every RenderContents and cleared by Cleanup.
        /// </summary>
        public event Action UpdateToolbar;
        public string AnalyticsScreenName { get; set; } = "ActivitySetApply";

        /// <summary>
        /// Called from the constructor, and from OnAppearing whenever activitySetElement is null
        /// and the page is not being cleaned up.
        /// </summary>
        void InitializePage()
        {
            // The list offered by the data ring is narrowed by WhereActivitySetPredicate to sets
            // enabled for this object's type.
            activitySetElement = SelectionInputEditRenderItemView<long?, ActivitySet>.CreateDataRing<ActivitySet>(ResourceName.ActivitySet.ToLocalized(), null, OnActivitySetChanged, WhereActivitySetPredicate);
            // Hidden in pipeline mode because the set comes from the chosen stage rather than from
            // this picker.
            activitySetElement.IsVisible = !ViewModel.IsPipeline;
            activitySetElement.AutomationId = AutomationIds.ActivitySetApply_ActivitySet;
            // Shows the prompt text until a set is chosen; OnActivitySetChanged restores it when a
            // selection is cleared or loading fails.
            activitySetElement.Value = ResourceName.SelectActiveSet.ToLocalized();

            startDateEditRenderItemView = DateEditRenderItemView.CreateDate(ResourceName.StartBeginningFormat.ToLocalized(),
                                                                            automationId: AutomationIds.ActivitySetApply_Start);
            endDateEditRenderItemView = DateEditRenderItemView.CreateDate(ResourceName.EndDueFormat.ToLocalized(),
                                                                          automationId: AutomationIds.ActivitySetApply_End);

            taskAndEventsHeaderElement = new Label
            {
                Margin = 0,
                TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                FontSize = FormThemes.EditTitleTextSize,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // Created once and kept for the page's life; LoadScrollViewElements only swaps its
            // Content.
            scrollView = new ScrollView().FillExpand().Paddings(0, 0, 0, FormThemes.EditBottomPadding);

            Content = new StackLayout()
                        .Assign(out stackLayout)
                        .AddChild(activitySetElement);

            // The stage picker is added directly after the set picker, at index 1, and
            // ClearChildren keeps it.
            if (ViewModel?.CanEditPipelineStage ?? false)
            {
                pipelineStageElement = SelectionInputEditRenderItemView<long?, string>.Create<long?, string>(
                                                string.Format(ResourceName.PatternRequired.ToLocalized(), ResourceName.Stage.ToLocalized()),
                                                ViewModel.StageId, null, OnStageChanged);
                // Items are produced lazily; the factory also fills pipelineStageIdToActivitySet,
                // which OnStageChanged later reads.
                pipelineStageElement.ItemsSourceFactory = CreatePipelineStageItemsSource;
                pipelineStageElement.Value = ViewModel.StageNameWithActivitiesCount;
                pipelineStageElement.AutomationId = AutomationIds.ActivitySetApply_PipelineStage;

                stackLayout.Children.Add(pipelineStageElement);
            }

            // Picker changes reach the view model only through these behaviors, which call the two
            // date handlers below.
            startDateEditRenderItemView.DateTimePicker.Behaviors.Add(new DateTimeChangedBehavior { Command = new Command<DateTime?>(StartDate_DateTimeChanged) });
            endDateEditRenderItemView.DateTimePicker.Behaviors.Add(new DateTimeChangedBehavior { Command = new Command<DateTime?>(EndDate_DateTimeChanged) });

            // if it was init with an ActivitySet, then reload the page
            if (ViewModel?.SelectedActivitySet != null)
            {
                activitySetElement.SelectedKey = ViewModel.SelectedActivitySet.ACTIVITYSET_ID;
                activitySetElement.Value = ViewModel.SelectedActivitySet.NAME;
                // Passing false keeps the activities already in the view model instead of
                // reloading the defaults, so a preconfigured selection is shown as it is.
                RenderContents(false);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (IsCleaningUp)
            {
                return;
            }

            if (activitySetElement == null)
            {
                InitializePage();
            }
        }

        /// <summary>
        /// Maps the object type to the matching flag on the set; for example, a Lead keeps only
        /// sets with FOR_LEADS. Any type not listed excludes every set.
        /// </summary>
        bool WhereActivitySetPredicate(KeyValuePair<long?, ActivitySet> item)
        {
            switch (fullObjectType.ObjectType)
            {
                case ObjectType.Contact:
                    return item.Value.FOR_CONTACTS;
                case ObjectType.Organisation:
                    return item.Value.FOR_ORGANISATIONS;
                case ObjectType.Opportunity:
                    return item.Value.FOR_OPPORTUNITIES;
                case ObjectType.Project:
                    return item.Value.FOR_PROJECTS;
                case ObjectType.Lead:
                    return item.Value.FOR_LEADS;
            }
            return false;
        }

        /// <summary>
        /// Returns null when there is no pipeline id or the lookup fails; on success, the
        /// stage-to-set map is stored as a side effect.
        /// </summary>
        IEnumerable<KeyValuePair<long?, string>> CreatePipelineStageItemsSource()
        {
            if (ViewModel.PipelineId.HasValue
                && ActivitySetApplyViewModel.TryGetPipelineStagesWithActivitiesCount(ViewModel.PipelineId, out pipelineStageIdToActivitySet, out var result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// A stage with a mapped set selects a clone of that set, and any other stage clears the
        /// selection. The lower rows are then rebuilt with default activities loaded.
        /// </summary>
        void OnStageChanged(long? selection)
        {
            ViewModel.StageId = selection;
            if (selection != null && pipelineStageIdToActivitySet.TryGetValue(selection.Value, out var activitySet))
            {
                ViewModel.SelectedActivitySet = activitySet?.Clone();
            }
            else
            {
                ViewModel.SelectedActivitySet = null;
            }
            ClearChildren();
            RenderContents(true);
        }

        /// <summary>
        /// Rows are cleared only when the selection is null or differs from the current set. The
        /// user and team lists are loaded before rendering, and if loading fails or the selection
        /// is cleared, the picker falls back to the prompt text.
        /// </summary>
        async void OnActivitySetChanged(Dictionary<long?, ActivitySet> activitySetItems, long? selection)
        {
            bool showEmpty = false;

            if (selection == null || selection != ViewModel.SelectedActivitySet?.ACTIVITYSET_ID)
            {
                ClearChildren();
            }

            if (selection.HasValue)
            {
                // Cloned, so edits made through the view model do not alter the instance held in
                // the picker's item dictionary.
                ViewModel.SelectedActivitySet = activitySetItems[selection.Value].Clone();
                // The returned flag reports whether the delegate completed; each load blocks
                // inside the delegate until it finishes.
                var useCache = await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.Loading.ToLocalized(), () =>
                {
                    AlrivanServices.DataRing.GetAll<UserLite>(true).GetAwaiter().GetResult();
                    AlrivanServices.DataRing.GetAll<TeamLite>(true).GetAwaiter().GetResult();
                });

                if (useCache)
                {
                    RenderContents();
                    return;
                }
                else
                {
                    showEmpty = true;
                }
            }
            else if (selection == null)
            {
                showEmpty = true;
            }

            if (showEmpty)
            {
                ViewModel.SelectedActivitySet = null;
                activitySetElement.Value = ResourceName.SelectActiveSet.ToLocalized();
            }

        }

        /// <summary>
        /// Walks backward from the last child down to index 1 so that removals never shift
        /// unvisited indices. For example, [set, stage, start, end, header, scroll] becomes [set,
        /// stage].
        /// </summary>
        void ClearChildren()
        {
            for (int i = stackLayout.Children.Count - 1; i >= 1; i--)
            {
                var child = stackLayout.Children[i];
                if (child != activitySetElement
                    && (pipelineStageElement == null || child != pipelineStageElement))
                {
                    stackLayout.Children.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Appends rows after the selectors, so callers clear existing rows first; the toolbar is
        /// notified before any content changes.
        /// </summary>
        void RenderContents(bool loadDefaultActivities = true)
        {
            UpdateToolbar?.Invoke();

            if (loadDefaultActivities) { ViewModel.LoadDefaultActivities(); }
            
            // Null-safe throughout: a missing set or missing activities both count as having no
            // activities.
            bool hasActivities = ViewModel.SelectedActivitySet?.ACTIVITIES?.Any() == true;

            if (hasActivities)
            {
                startDateEditRenderItemView.DateTime = ViewModel.StartDate;

                // The start picker is shown only when something can be configured, and the end
                // picker only when some activity is offset from the end date.
                if (IsConfigurable)
                {
                    stackLayout.Children.Add(startDateEditRenderItemView);
                    if (HasEndDate)
                    {
                        endDateEditRenderItemView.DateTime = ViewModel.EndDate;
                        stackLayout.Children.Add(endDateEditRenderItemView);
                    }
                }

                // The preview is built before the scroll view is attached, so it appears already
                // populated.
                LoadScrollViewElements();

                stackLayout.Children.Add(taskAndEventsHeaderElement);
                stackLayout.Children.Add(scrollView);
            }
            else if (!string.IsNullOrEmpty(ViewModel?.SelectedActivitySet?.NAME))
            {
                // A set that has a name but no activities shows a yellow notice instead of pickers
                // and preview.
                stackLayout.Children.Add(new Frame
                                            {
                                                HasShadow = false,
                                                BackgroundColor = FormThemes.Yellow,
                                                Padding = 5,
                                                Margin = 5,
                                                Content = new Label
                                                {
                                                    Text = string.Format(ResourceName.ActivitySetNoActivites.ToLocalized(), ViewModel.SelectedActivitySet.NAME)
                                                }
                                            }
                                        );
            }
        }

        /// <summary>
        /// A null start date is ignored, and only the date part is stored; the preview is rebuilt
        /// only on a real change.
        /// </summary>
        void StartDate_DateTimeChanged(DateTime? date)
        {
            if (date.HasValue && ViewModel.StartDate != date.Value)
            {
                ViewModel.StartDate = date.Value.Date;
                LoadScrollViewElements();
            }
        }

        /// <summary>
        /// Unlike the start date, null is accepted here, which clears the end date and recomputes
        /// every dependent date.
        /// </summary>
        void EndDate_DateTimeChanged(DateTime? date)
        {

            if (ViewModel.EndDate != date)
            {
                ViewModel.EndDate = date?.Date;
                LoadScrollViewElements();
            }
        }

        /// <summary>
        /// Each call first recomputes the dates of every mapped task and event from the current
        /// start and end dates, then replaces the scroll view content with a fresh list.
        /// </summary>
        void LoadScrollViewElements()
        {
            var scrollViewStackLayout = new StackLayout();
            scrollView.Content = scrollViewStackLayout;

            DateTime startDate = ViewModel.StartDate;
            DateTime? endDate = ViewModel.EndDate;

            foreach (var pair in ViewModel.ActivitySetPosToTaskViewModelPos)
            {
                var activitySetActivityPos = pair.Key;
                // The key indexes the selected set's ACTIVITIES, and the value indexes
                // ActivitySetTasks, linking each template activity to the task it produces.
                var activitySetActivity = ViewModel.SelectedActivitySet?.ACTIVITIES[activitySetActivityPos];

                var activitySetTaskViewModelPos = pair.Value;
                var activitySetTask = ViewModel.ActivitySetTasks[activitySetTaskViewModelPos];

                ViewModel.SetTaskDates(activitySetActivity, activitySetTask, startDate, endDate);
            }

            // Same approach for events: each template activity's offsets are applied to its
            // calendar event in ActivitySetEvents.
            foreach (var pair in ViewModel.ActivitySetPosToEventViewModelsPos)
            {
                var activitySetActivityPos = pair.Key;
                var activitySetActivity = ViewModel.SelectedActivitySet?.ACTIVITIES[activitySetActivityPos];

                var activitySetEventViewModelPos = pair.Value;
                var calendarEvent = ViewModel.ActivitySetEvents[activitySetEventViewModelPos];

                ViewModel.SetEventDates(activitySetActivity, calendarEvent, startDate, endDate);
            }

            // Task views are created and loaded before the headers are added; the map is keyed by
            // task instance so each view is added once.
            Dictionary<ActivitySetTask, ActivitySetTaskView> activitySetTaskViewMap = new Dictionary<ActivitySetTask, ActivitySetTaskView>();

            if (ViewModel.ActivitySetTasks != null)
            {
                foreach (var task in ViewModel.ActivitySetTasks)
                {
                    var activitySetTaskView = new ActivitySetTaskView(task) { AutomationId = AutomationIds.ActivitySetApply_Task };
                    activitySetTaskView.Load();
                    activitySetTaskViewMap[task] = activitySetTaskView;
                }
            }

            // The Task header is always added, even when there are no tasks; the same holds for
            // the Event header.
            scrollViewStackLayout.Add(CreateGroupedElementHeader(new FullObjectType(ObjectType.Task).ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary), "Task"));

            if (ViewModel.ActivitySetTasks != null)
            {
                foreach (var task in ViewModel.ActivitySetTasks)
                {
                    scrollViewStackLayout.Add(activitySetTaskViewMap[task]);
                }
            }

            scrollViewStackLayout.Add(CreateGroupedElementHeader(new FullObjectType(ObjectType.Event).ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary), "Event"));

            if (ViewModel.ActivitySetEvents != null)
            {
                foreach (var calendarEvent in ViewModel.ActivitySetEvents)
                {
                    scrollViewStackLayout.Add(new CalendarEventView(calendarEvent));
                }
            }

            // The footer names the device time zone in which owner dates are shown.
            scrollViewStackLayout.Children.Add(new Label
            {
                Margin = FormThemes.EditItemViewThickness,
                Text = string.Format(ResourceName.OwnerInTimeZone.ToLocalized(), AlrivanServices.DeviceUtilities.GetTimeZoneFullName()),
                AutomationId = AutomationIds.ActivitySetApply_TimeZone,
                TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                FontSize = 16
            });
        }

        /// <summary>
        /// A single-row grid with the icon in an auto-width column and the label filling the rest
        /// of the width.
        /// </summary>
        private View CreateGroupedElementHeader(ImageSource imageSource, string value)
        {
            return new Grid
            {
                BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor,
                RowDefinitions = new Dictionary<int, GridLength> { { 0, GridLength.Auto } }.ToRowDefinitions(),
                ColumnDefinitions = new Dictionary<int, GridLength> { { 0, GridLength.Auto }, { 1, GridLength.Star } }.ToColumnDefinitions(),
                Children =
                                    {
                                        new Image {Source = imageSource}.Row(0).Col(0),
                                        new Label
                                        {
                                            Text = value,
                                            FontSize = 16,
                                            TextColor = PresentationTheme.CustomAppTheme.SectionHeaderTextColor,
                                            Padding = FormThemes.EditItemViewThickness
                                        }.Row(0).Col(1),
                                    }
            };
        }

        /// <summary>
        /// Always allows the page to be cancelled, with no confirmation.
        /// </summary>
        public async Task<bool> Cancel()
        {
            await Task.CompletedTask;
            return true;
        }

        /// <summary>
        /// Cancels any pending pipeline completion source, so awaiting ConfigurePipelineAsync ends
        /// in cancellation; it then detaches handlers and releases the set picker.
        /// </summary>
        public void Cleanup()
        {
            pipelineTcs?.TrySetCanceled();
            IsCleaningUp = true;
            UpdateToolbar = null;
            if (activitySetElement != null)
            {
                activitySetElement.Cleanup();
                activitySetElement = null;
            }
        }

        /// <summary>
        /// In pipeline mode this waits until Done is tapped; otherwise, or once OnDoneTapped has
        /// cleared the field, it returns the view model immediately.
        /// </summary>
        public async Task<ActivitySetApplyViewModel> ConfigurePipelineAsync()
        {
            return await (pipelineTcs?.Task ?? Task.FromResult(ViewModel));
        }

        /// <summary>
        /// In pipeline mode, nothing is sent to the server: the page closes and the view model is
        /// handed back to the awaiting caller. Otherwise, the page closes only after a successful
        /// Done.
        /// </summary>
        async void OnDoneTapped ()
        {
            if (ViewModel.IsPipeline)
            {
                // The field is cleared before navigating, so a Cleanup run during navigation finds
                // nothing to cancel; the result is set after the page is gone.
                var pipelineTcs = this.pipelineTcs;
                this.pipelineTcs = null;
                if (ViewModel.IsModal)
                {
                    await Navigation.DismissEditorPage();
                }
                else
                {
                    await Navigation.PopAsync();
                }
                pipelineTcs?.TrySetResult(ViewModel);
                return;
            }

            bool success;
            (success, _) = await Done();

            if (success)
            {
                if (ViewModel.IsModal)
                {
                    await Navigation.DismissEditorPage();
                }
                else
                {
                    await Navigation.PopAsync();
                }
            }
        }

        /// <returns>true if successfuly, false if not successful or cancelled.</returns>
        public async Task<(bool successful, ActivityTabInfo result)> Done()
        {
            // No key or a key of 0 counts as no selection and is reported as a required-field
            // error without calling the server.
            if ((activitySetElement.SelectedKey ?? 0) == 0)
            {
                // The error is shown on the picker itself, and nothing is sent to the server.
                activitySetElement.ErrorMessage = string.Format(ResourceName.RequiredFormat.ToLocalized(), ResourceName.ActivitySet.ToLocalized());
                return (false, null);
            }

            ActivityTabInfo result = null;
            // The API call runs inside the retry dialog, and done reports whether it finally
            // succeeded.
            var done = await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.Saving.ToLocalized(), () =>
            {
                try
                {
                    result = Glider.API.ActivitySetApply(
                                                AlrivanServices.UserSettings.ApiKey,
                                                fullObjectType,
                                                objectId,
                                                ViewModel.CreateAssignmentModel());
                }
                catch (ValidationException exception)
                {
                    // Validation messages are drawn on the main thread under the layout. The
                    // exception is then rethrown so the retry dialog treats the attempt as failed.
                    Device.BeginInvokeOnMainThread(() => validationCoordinator.RenderValidationExceptions(null, stackLayout, exception.ValidationResults));
                    throw;
                }
            });

            if (done)
            {
                // Only after a successful save is the action logged and other screens told to
                // reload the target object with the returned result.
                AlrivanServices.UserAnalytics.PostAction(UserAction.SavedActivity);

                MessagingCenter.Send(ReloadOptions.Create(fullObjectType, objectId, result), "Messaging_ScreenChanged");
            }

            return (done, result);
        }

        /// <summary>
        /// True when any activity has a due or event offset counted back from the end date; false
        /// when no set is selected.
        /// </summary>
        bool HasEndDate => 
            ViewModel.SelectedActivitySet?.ACTIVITIES.Any(x => (x.DUE_DAYS_BEFORE_END.HasValue || x.EVENT_DAYS_BEFORE_END.HasValue)) ?? false;

        /// <summary>
        /// True when the view model has any events, or any task whose responsible user can be
        /// changed.
        /// </summary>
        bool IsConfigurable => 
            ViewModel.ActivitySetEvents?.Any() == true ||
            (ViewModel.ActivitySetTasks?.Any(x => x.CanChangeResponsibleUser) ?? false);

        /// <summary>
        /// Saving makes sense only when the selected set contains at least one activity.
        /// </summary>
        public bool CanSave =>
            ViewModel.SelectedActivitySet?.ACTIVITIES?.Any() == true;

        public ActivitySetApplyViewModel ViewModel { get; private set; }

        bool IsIOS => Device.RuntimePlatform == Device.iOS;
    }
}
