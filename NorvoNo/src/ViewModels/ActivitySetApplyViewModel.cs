/*
 * Builds the tasks and events that an activity set will create when it is applied, then packages
 * the user's choices into an assignment for saving. LoadDefaultActivities walks the selected set's
 * ACTIVITIES and turns each task or event into an editable item, with dates computed from
 * StartDate and EndDate. It also records, in two dictionaries, where each item came from in
 * ACTIVITIES. CreateAssignmentModel reads those dictionaries to pair each edited item with its
 * activity ID, so LoadDefaultActivities must run first and the two lists must keep their order. A
 * static helper loads pipeline stages and activity sets and labels each stage with its activity
 * count.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using NorvoNo.BL;

namespace NorvoNo.ViewModels
{
	[Serializable]
	public class ActivitySetApplyViewModel
	{
		/// <summary>
		/// Localized once, when the object is created, not on each read.
		/// </summary>
		public string Title { get; set; } = ResourceName.activity_set_apply_to_opportunity_label.ToLocalized();

		public ActivitySet SelectedActivitySet { get; set; }

		public DateTime StartDate { get; set; } = DateTime.Today;

		/// <summary>
		/// Defaults to one week after today; a null end date disables the days-before-end rule in
		/// GetActivityDate.
		/// </summary>
		public DateTime? EndDate { get; set; } = DateTime.Today.AddDays(7);

		public List<ActivitySetTask> ActivitySetTasks { get; set; }

		public List<ActivitySetEvent> ActivitySetEvents { get; set; }

		public bool IsModal { get; set; } = true;

		// activity set position from DB -> assigned tasks position in ActivitySetTasks
		public Dictionary<int, int> ActivitySetPosToTaskViewModelPos { get; set; }

		// activity set position from DB -> assigned events position in ActivitySetEvents
		public Dictionary<int, int> ActivitySetPosToEventViewModelsPos { get; set; }

		public long? PipelineId { get; set; }

		public long? StageId { get; set; }

		/// <summary>
		/// True only when both a pipeline and a stage are set, and CanEditActivitySet is then
		/// false.
		/// </summary>
		public bool IsPipeline
		{
			get{ return PipelineId != null && StageId != null; }
		}

		public string StageNameWithActivitiesCount { get; set; }

		public bool CanEditActivitySet => !IsPipeline;

		public bool CanEditPipelineStage { get; set; }

		/// <summary>
		/// Rebuilds both lists and both position maps from scratch, so calling it again discards
		/// earlier edits to the items. With no selected set it yields empty lists and empty maps.
		/// </summary>
		public void LoadDefaultActivities()
		{
			var activitySetTasks = new List<ActivitySetTask>();
			var activitySetEvents = new List<ActivitySetEvent>();
			ActivitySetPosToTaskViewModelPos = new Dictionary<int, int>();
			ActivitySetPosToEventViewModelsPos = new Dictionary<int, int>();

			var activitySetActivities = SelectedActivitySet?.ACTIVITIES ?? new List<ActivitySetActivity>();
			// Counts every activity, including those that are neither task nor event, so map keys
			// stay true indexes into ACTIVITIES; for example, activities [task, event, task] give
			// the task map {0→0, 2→1} and the event map {1→0}.
			int taskActivitySetPos = 0;
			int currentTaskVMPos = 0;
			int currentEventVMPos = 0;
			foreach (var activity in activitySetActivities)
			{
				// Types are compared with upper-cased enum names, "TASK" and "EVENT". An activity
				// matching neither is skipped but still advances the position.
				if (activity.ACTIVITY_TYPE == ActivitySetActivityType.Task.ToString().ToUpperInvariant())
				{
					var activitySetTask = new ActivitySetTask();

					SetTaskDates(activity, activitySetTask, StartDate, EndDate);

					activitySetTask.TITLE = activity.ACTIVITY_NAME;

					ActivitySetPosToTaskViewModelPos[taskActivitySetPos] = currentTaskVMPos++;
					// A preset user takes precedence over a preset team, and either one locks the
					// responsible user. With neither, the task goes to the current user, who may
					// change it.
					if (activity.RESPONSIBLE_USER_ID != null)
					{
						activitySetTask.RESPONSIBLE_USER_ID = activity.RESPONSIBLE_USER_ID;
						activitySetTask.CanChangeResponsibleUser = false;
					}
					else if (activity.ASSIGNED_TEAM_ID != null)
					{
						activitySetTask.ASSIGNED_TEAM_ID = activity.ASSIGNED_TEAM_ID;
						activitySetTask.CanChangeResponsibleUser = false;
					}
					else
					{
						activitySetTask.RESPONSIBLE_USER_ID = AlrivanServices.UserSettings.UserID;
						activitySetTask.CanChangeResponsibleUser = true;
					}

					activitySetTask.CAN_CHANGE_DUE_DATE = activity.CAN_CHANGE_DUE_DATE;
					activitySetTask.ASSIGN_DUE_DATE_WHEN_APPLIED = activity.ASSIGN_DUE_DATE_WHEN_APPLIED;
					// The due date is editable only when the activity both allows changes and
					// assigns a due date on apply.
					activitySetTask.DueDateEditable = activity.CAN_CHANGE_DUE_DATE && activity.ASSIGN_DUE_DATE_WHEN_APPLIED;

					activitySetTasks.Add(activitySetTask);
				}
				else if (activity.ACTIVITY_TYPE == ActivitySetActivityType.Event.ToString().ToUpperInvariant())
				{
					var targetEventTask = new ActivitySetEvent();
					targetEventTask.TITLE = activity.ACTIVITY_NAME;

					ActivitySetPosToEventViewModelsPos[taskActivitySetPos] = currentEventVMPos++;
					SetEventDates(activity, targetEventTask, StartDate, EndDate);					

					activitySetEvents.Add(targetEventTask);
				}

				taskActivitySetPos++;
			}

			ActivitySetTasks = activitySetTasks;
			ActivitySetEvents = activitySetEvents;
		}

		/// <summary>
		/// DUE_DATE stays null when the activity has no day offset, or has only a days-before-end
		/// offset while the end date is null.
		/// </summary>
		public void SetTaskDates(ActivitySetActivity activity, ActivitySetTask activitySetTask, DateTime activitySetStartDate, DateTime? activitySetEndDate)
		{
			var dateTime = GetActivityDate(activity, ActivitySetActivityType.Task, activitySetStartDate, activitySetEndDate);
			activitySetTask.DUE_DATE = dateTime;
		}

		public void SetEventDates(ActivitySetActivity activity, ActivitySetEvent eventViewModel, DateTime activitySetStartDate, DateTime? activitySetEndDate)
		{
			// Events whose date cannot be computed fall back to the set's start date instead of
			// staying empty.
			var startDate = GetActivityDate(activity, ActivitySetActivityType.Event, activitySetStartDate, activitySetEndDate)
                                           ?? activitySetStartDate;
			                               

            eventViewModel.IsAllDay = activity.ALL_DAY ?? false;
            // The parsed time is applied to the chosen date as local time, converted to UTC and
            // back again, so for example "2:30 PM" gives 14:30 local on that date.
            eventViewModel.StartDateLocal = GetUtcDateTimeFromActivityTimeString(startDate, activity.EVENT_TIME).ToLocalTime();
            // DURATION is added as hours, so 1.5 ends the event 90 minutes after its start;
            // without a duration the event lasts one hour.
            if (activity.DURATION != null)
            {
                eventViewModel.EndDateLocal = eventViewModel.StartDateLocal.AddHours(Convert.ToDouble(activity.DURATION.Value));
            }
            else
            {
                eventViewModel.EndDateLocal = eventViewModel.StartDateLocal.AddHours(1);
            }
        }
		
		/// <summary>
		/// Counts days forward from the start date when the after-start offset is set; otherwise it
		/// counts backward from the end date, and the after-start offset wins when both are set.
		/// Each step moves one calendar day and counts it only if that weekday is not skipped.
		/// Example: the start is a Friday, the offset is 2 days after start, and Saturday and
		/// Sunday are skipped; both are passed over, Monday counts 1 and Tuesday counts 2, giving
		/// Tuesday. An offset of 0 or less returns the base date unchanged, even if it falls on a
		/// skipped day.
		/// </summary>
		private DateTime? GetActivityDate(ActivitySetActivity activity, ActivitySetActivityType type, DateTime activitySetStartDate, DateTime? activitySetEndDate)
		{			
			int? daysAfterStart = default(int?), daysBeforeEnd = default(int?);
			if (type == ActivitySetActivityType.Task)
			{
				daysAfterStart = activity.DUE_DAYS_AFTER_START;
				daysBeforeEnd = activity.DUE_DAYS_BEFORE_END;
			}
			else 
			{
				daysAfterStart = activity.EVENT_DAYS_AFTER_START;
				daysBeforeEnd = activity.EVENT_DAYS_BEFORE_END;
			}

			if (daysAfterStart.HasValue || daysBeforeEnd.HasValue)
			{
                DateTime dueDate;
                bool isForward = true;
                int days = 0;
                
                if (daysAfterStart.HasValue)
                {
                    days = daysAfterStart.Value;
                    isForward = true;
                    dueDate = activitySetStartDate;
                }
                else if (activitySetEndDate.HasValue)
                {
                    // Reached only when daysBeforeEnd has a value, because daysAfterStart is empty
                    // on this branch.
                    days = daysBeforeEnd.Value;
                    isForward = false;
                    dueDate = activitySetEndDate.Value;
                }
                else
                {
                    return null;
                }
                
                // Must run before the loop: if all seven days were skipped, days would never
                // decrease and the loop would not end.
                ValidateActivitySkipDays(activity);
                while (days > 0)
                {
                    dueDate = isForward ? dueDate.AddDays(1) : dueDate.AddDays(-1);
                    switch (dueDate.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            if (!activity.SKIP_MON) days--;
                            break;
                        case DayOfWeek.Tuesday:
                            if (!activity.SKIP_TUE) days--;
                            break;
                        case DayOfWeek.Wednesday:
                            if (!activity.SKIP_WED) days--;
                            break;
                        case DayOfWeek.Thursday:
                            if (!activity.SKIP_THU) days--;
                            break;
                        case DayOfWeek.Friday:
                            if (!activity.SKIP_FRI) days--;
                            break;
                        case DayOfWeek.Saturday:
                            if (!activity.SKIP_SAT) days--;
                            break;
                        case DayOfWeek.Sunday:
                            if (!activity.SKIP_SUN) days--;
                            break;
                    }
                }
                return dueDate;
            }
			return null;
		}

        /// <summary>
        /// Throws only when all seven SKIP flags are set; any other combination passes.
        /// </summary>
        private void ValidateActivitySkipDays(ActivitySetActivity activity)
        {
            if (activity.SKIP_MON && activity.SKIP_TUE 
                 && activity.SKIP_WED && activity.SKIP_THU 
                 && activity.SKIP_FRI && activity.SKIP_SAT
                 && activity.SKIP_SUN)
            {
                throw new ActivitySetConfigurationException(ResourceName.alert_all_days_skipped);
            }
        }

        /// <summary>
        /// Parses strings such as "9:05 AM" with en-US AM/PM markers and tolerates extra
        /// whitespace. Only the year, month and day are taken from the date, and seconds become
        /// zero. A null or unparsable time string yields noon.
        /// </summary>
        private DateTime GetUtcDateTimeFromActivityTimeString(DateTime date, string timeString)
		{
			var dateTimeStyles = DateTimeStyles.AllowInnerWhite | DateTimeStyles.AllowLeadingWhite |
								 DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AssumeLocal;
			
			if (DateTime.TryParseExact(timeString, "h:mm tt", new CultureInfo("en-US"), dateTimeStyles, out var resultDateTime))
			{
				return new DateTime(date.Year, date.Month, date.Day, resultDateTime.Hour, resultDateTime.Minute,
								0, DateTimeKind.Local).ToUniversalTime();
			}
			else
			{
				return new DateTime(date.Year, date.Month, date.Day, 12, 0, 0, DateTimeKind.Local).ToUniversalTime();
			}
		}

		/// <summary>
		/// Chooses the combined, task-only or event-only localized text according to which counts
		/// are above zero, and treats null lists as zero. It returns null when both counts are
		/// zero.
		/// </summary>
		public string GetActivitySetSummaryText()
		{
			int activitySetTaskCount = ActivitySetTasks?.Count ?? 0;
			int activitySetEventCount = ActivitySetEvents?.Count ?? 0;

			if (activitySetTaskCount > 0 && activitySetEventCount > 0)
			{
				return string.Format(ResourceName.task_event_count.ToLocalized(), activitySetTaskCount, activitySetEventCount);
			}
			else if (activitySetTaskCount > 0)
			{
				return string.Format(ResourceName.task_count.ToLocalized(), activitySetTaskCount);
			}
			else if (activitySetEventCount > 0)
			{
				return string.Format(ResourceName.event_count.ToLocalized(), activitySetEventCount);
			}

			return null;
		}

		/// <summary>
		/// Needs SelectedActivitySet set and LoadDefaultActivities already run, because it indexes
		/// ACTIVITIES and both lists through the position maps. Each task yields an assignment with
		/// its user or team, plus an ActivityDate holding only the date part when it has a due
		/// date. Each event yields an assignment carrying only its activity ID. Empty assignment or
		/// date lists are sent as null rather than empty.
		/// </summary>
		public ActivitySetAssignment CreateAssignmentModel()
		{
			var allAssignments = new List<ActivityAssignment>();
			var allActivityDates = new List<ActivityDate>();

			foreach (var posKvp in ActivitySetPosToTaskViewModelPos)
			{
				var assignmentActivitySetPos = posKvp.Key;
				var assignmentActivity = SelectedActivitySet.ACTIVITIES[assignmentActivitySetPos];

				// assigned position in ActivitySetTasks of current assignment
				var assignmentVMPos = posKvp.Value;
				var activitySetTask = ActivitySetTasks[assignmentVMPos];
				var activityId = SelectedActivitySet.ACTIVITIES[assignmentActivitySetPos].ACTIVITY_ID;

				allAssignments.Add(new ActivityAssignment
				{
					ACTIVITY_ID = activityId,
					RESPONSIBLE_USER_ID = (int?)activitySetTask.RESPONSIBLE_USER_ID,
					ASSIGNED_TEAM_ID = activitySetTask.ASSIGNED_TEAM_ID
				});

				if (activitySetTask.DUE_DATE != null)
				{
					allActivityDates.Add(new ActivityDate
					{
						ACTIVITY_ID = activityId,
						DATE = activitySetTask.DUE_DATE.Value.Date
					});
				}
			}

			foreach (var posKvp in ActivitySetPosToEventViewModelsPos)
			{
				var assignmentActivitySetPos = posKvp.Key;
				var assignmentActivity = SelectedActivitySet.ACTIVITIES[assignmentActivitySetPos];

				// assigned position in ActivitySetEvents of current assignment
				var assignmentVMPos = posKvp.Value;
				var activitySetEvent = ActivitySetEvents[assignmentVMPos];

				allAssignments.Add(new ActivityAssignment
				{
					ACTIVITY_ID = SelectedActivitySet.ACTIVITIES[assignmentActivitySetPos].ACTIVITY_ID
				});
			}

			return new ActivitySetAssignment
			{
				ACTIVITY_SET_ID = SelectedActivitySet.ACTIVITYSET_ID,
				ASSIGNMENTS = allAssignments.Any() ? allAssignments : null,
				START_DATE = StartDate,
				END_DATE = EndDate,
				PIPELINE_ID = PipelineId,
				STAGE_ID = StageId,
				ACTIVITY_DATES = allActivityDates.Any() ? allActivityDates : null
			};
		}

		/// <summary>
		/// Blocks synchronously on two DataRing loads. It returns false if either load fails, and
		/// returns true with null outputs when both succeed but pipelineId is null.
		/// </summary>
		public static bool TryGetPipelineStagesWithActivitiesCount(long? pipelineId, 
			out Dictionary<long, ActivitySet> pipelineStageIdToActivitySet,
			out List<KeyValuePair<long?, string>> pipelineStagesWithActivitiesCount)
		{
			DataRingResult<List<PipelineStage>> allPipelineStageResult = AlrivanServices.DataRing.GetAll<PipelineStage>(true).GetAwaiter().GetResult();
			DataRingResult<List<ActivitySet>> allActivitySetResult = AlrivanServices.DataRing.GetAll<ActivitySet>(true).GetAwaiter().GetResult();

			var success = allPipelineStageResult.Success && allActivitySetResult.Success;
			if (pipelineId != null && success)
			{
				var allPipelineStages = allPipelineStageResult.Data;
				var allActivitySets = allActivitySetResult.Data;

				// Keeps only the given pipeline's stages and pairs each with the activity sets
				// whose ID matches its ACTIVITYSET_ID. DefaultIfEmpty keeps stages that have no
				// matching set, and a stage appears once per matching set.
				var filteredStagesWithSets = allPipelineStages
					.Where(pipelineStage => pipelineStage.PIPELINE_ID == pipelineId.Value)
					.GroupJoin(allActivitySets,
						pipelineStage => pipelineStage.ACTIVITYSET_ID,
						activitySet => (long?)activitySet.ACTIVITYSET_ID,
						(pipelineStage, activitySet) => (pipelineStage: pipelineStage, activitySet: activitySet))
					.SelectMany(x => x.activitySet.DefaultIfEmpty(), (x, activitySets) => x);

				var stageIdToActivitySetMap = new Dictionary<long, ActivitySet>();

				// The map is filled inside Select, so it is populated only when ToList runs, and
				// stages without a set map to null. Labels read like "Stage (3)", or just the
				// stage name when its set has no activities.
				pipelineStagesWithActivitiesCount = filteredStagesWithSets.OrderBy(x => x.pipelineStage.STAGE_ORDER)
							   .Select(x =>
							   {
								   var activitySet = x.activitySet.FirstOrDefault();
								   stageIdToActivitySetMap[x.pipelineStage.STAGE_ID] = activitySet;

								   int activitySetActivitiesCount = activitySet?.ACTIVITIES?.Count() ?? 0;

								   var stageActivitiesStr = $"{x.pipelineStage.STAGE_NAME} ({activitySetActivitiesCount})";

								   if (activitySetActivitiesCount <= 0)
								   {
									   stageActivitiesStr = x.pipelineStage.STAGE_NAME;
								   }

								   return new KeyValuePair<long?, string>(x.pipelineStage.STAGE_ID, stageActivitiesStr);
							   })
							   .ToList();

				// Assigned only after ToList has run, so the map is complete at this point.
				pipelineStageIdToActivitySet = stageIdToActivitySetMap;

				return true;
			}

			pipelineStageIdToActivitySet = null;
			pipelineStagesWithActivitiesCount = null;

			return success;
		}
	}
}
