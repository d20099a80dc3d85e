/*
 * Lets a task be linked to either an opportunity or a project, then offers a pipeline stage for
 * that record and, for projects, a milestone. A type selector comes first, and picking a type
 * opens the matching lookup, whose callback stores the chosen id after clearing any earlier
 * choices. UpdateChildVisiblity decides what is shown and fills the stage and milestone lists on
 * first need, keeping them in pipelineStages and milestones until ClearValues resets them.
 * Filtering is skipped while the lists that Load fetches are still null. OnModified fires after
 * each user change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using Xamarin.Essentials;
using Xamarin.Forms;
using NorvoNo.BL;
using NorvoNo.Reference;

namespace NorvoNo
{
	public class TaskRelatedToEditRenderItemView : EditRenderItemView, IErrorMessageView, ILoadableView
	{
		/// <summary>
		/// Selector options used until OpportunityEnabled or ProjectEnabled rebuild them; the
		/// NotAvailable entry with empty text is the "nothing chosen" state.
		/// </summary>
		private static readonly List<KeyValuePair<ObjectType, string>> defaultOppOrProjOptions = new List<KeyValuePair<ObjectType, string>>
		{
			new KeyValuePair<ObjectType, string>(ObjectType.NotAvailable, string.Empty),
			new KeyValuePair<ObjectType, string>(ObjectType.Opportunity, ResourceName.OPPORTUNITIES.ToLocalized()),
			new KeyValuePair<ObjectType, string>(ObjectType.Project, ResourceName.PROJECTS.ToLocalized()),
		};

		/// <summary>
		/// Raised after user changes in the selector, lookups, stage or milestone; SetValues does
		/// not raise it.
		/// </summary>
		public event Action OnModified;

		public TaskRelatedToEditRenderItemView(EntityRenderItem entityRenderItem)
		{
			// The elements must exist before Content lists them; activityIndicator itself is only
			// assigned inside the initializer, through Assign.
			CreateElements(entityRenderItem);

			Content = new StackLayout
			{
				Children =
				{
					opportunityOrProjectElement,
					opportunityElement,
					projectElement,
					stageElement,
					milestoneElement,
					new ActivityIndicator
					{
						IsRunning = true,
						IsVisible = false,
						Scale = FormThemes.ActivityIndicatorFieldScale
					}
					.Assign(out activityIndicator),
				}
			};
		}

		public override void Cleanup()
		{
			base.Cleanup();
			// Drops all subscribers so no handler runs after cleanup.
			OnModified = null;
		}

		public void Load()
		{
			// Blocks the caller until both complete lists arrive; they are later filtered by
			// pipeline and by project instead of being queried per record.
			allPipelineStages = AlrivanServices.DataRing.GetAll<PipelineStage>().GetAwaiter().GetResult().Data;
			allMilestones = AlrivanServices.DataRing.GetAll<Milestone>().GetAwaiter().GetResult().Data;
		}

		public void UpdateView()
		{
			UpdateChildVisiblity();
		}

		private SelectionInputEditRenderItemView<ObjectType, string> opportunityOrProjectElement;
		private SelectionInputEditRenderItemView<long?, PipelineStage> stageElement;
		private SelectionInputEditRenderItemView<long?, Milestone> milestoneElement;
		private LookupRelationshipEditRenderItemView opportunityElement;
		private LookupRelationshipEditRenderItemView projectElement;
		private ActivityIndicator activityIndicator;
		private List<PipelineStage> pipelineStages;
		private List<PipelineStage> allPipelineStages;
		private List<Milestone> milestones;
		private List<Milestone> allMilestones;
		/// <summary>
		/// Details of the last fetched related record, reused while its id and type match the
		/// current choice.
		/// </summary>
		private Detail relatedToEntityDetails;

		private void CreateElements(EntityRenderItem entityRenderItem)
		{
			// A new type discards any earlier record, stage and milestone, then runs the matching
			// lookup's command at once; the empty entry only clears.
			opportunityOrProjectElement = SelectionInputEditRenderItemView<ObjectType, string>.Create<ObjectType, string>(
				entityRenderItem.RENDER_ITEM_LABEL,
				ObjectType.NotAvailable,
				defaultOppOrProjOptions,
				x =>
				{
					ClearValues();
					UpdateChildVisiblity();

					if (x == ObjectType.Opportunity)
					{
						opportunityElement.ValueView.Command.Execute(null);
					}
					else if (x == ObjectType.Project)
					{
						projectElement.ValueView.Command.Execute(null);
					}

					OnModified?.Invoke();
				});

			opportunityElement = LookupRelationshipEditRenderItemView.Create(entityRenderItem.RENDER_ITEM_LABEL, null, new FullObjectType(ObjectType.Opportunity), x =>
			{
				// Clearing first leaves only the newly picked id set; a null pick resets the
				// selector to NotAvailable, which makes it visible again.
				ClearValues();

				opportunityElement.Value = x?.TITLE.STRING_VALUE;
				SelectedOpportunityId = x?.ID;

				if (x is null)
				{
					opportunityOrProjectElement.SelectedKey = ObjectType.NotAvailable;
				}

				UpdateChildVisiblity();
				OnModified?.Invoke();
			});
			projectElement = LookupRelationshipEditRenderItemView.Create(entityRenderItem.RENDER_ITEM_LABEL, null, new FullObjectType(ObjectType.Project), x =>
			{
				ClearValues();

				projectElement.Value = x?.TITLE.STRING_VALUE;
				SelectedProjectId = x?.ID;

				if (x is null)
				{
					opportunityOrProjectElement.SelectedKey = ObjectType.NotAvailable;
				}

				UpdateChildVisiblity();
				OnModified?.Invoke();
			});
			// Stage and milestone start with no items; only UpdatePipelineStages and
			// UpdateMilestones fill them.
			stageElement = SelectionInputEditRenderItemView<long?, PipelineStage>.Create<long?, PipelineStage>(ResourceName.PIPELINE.ToLocalized(), null, null, x =>
			{
				UpdateChildVisiblity();
				OnModified?.Invoke();
			});
			milestoneElement = SelectionInputEditRenderItemView<long?, Milestone>.Create<long?, Milestone>(ResourceName.MILESTONE.ToLocalized(), null, null, x =>
			{
				UpdateChildVisiblity();
				OnModified?.Invoke();
			});
		}

		/// <summary>
		/// Nulling both caches makes the next UpdateChildVisiblity load lists for the new record;
		/// callers set the new display value after this, since it is cleared here too.
		/// </summary>
		private void ClearValues()
		{
			opportunityElement.ErrorMessage = null;
			projectElement.ErrorMessage = null;
			milestones = null;
			pipelineStages = null;

			opportunityElement.Value = null;
			projectElement.Value = null;
			stageElement.Value = null;
			milestoneElement.Value = null;
			SelectedOpportunityId = null;
			SelectedProjectId = null;
			stageElement.SelectedKey = null;
			milestoneElement.SelectedKey = null;
		}

		/// <summary>
		/// Fills the view from stored data without raising OnModified. The opportunity wins: given
		/// both ids, the selector shows Opportunity and the project text is cleared, while
		/// SelectedProjectId keeps its id. Stage and milestone show their given id and text even
		/// before any item list is loaded.
		/// </summary>
		public void SetValues(
			string opportunityDisplayValue,
			long? opportunityId,
			string projectDisplayValue,
			long? projectId,
			string stageDisplayValue,
			long? stageId,
			string milestoneDisplayValue,
			long? milestoneId)
		{
			SelectedOpportunityId = opportunityId;
			SelectedProjectId = projectId;

			if (opportunityId.HasValue)
			{
				opportunityOrProjectElement.SelectedKey = ObjectType.Opportunity;
				opportunityElement.Value = opportunityDisplayValue;
				projectElement.Value = null;
			}
			else if (projectId.HasValue)
			{
				opportunityOrProjectElement.SelectedKey = ObjectType.Project;
				opportunityElement.Value = null;
				projectElement.Value = projectDisplayValue;
			}
			else
			{
				opportunityOrProjectElement.SelectedKey = ObjectType.NotAvailable;
				opportunityElement.Value = null;
				projectElement.Value = null;
			}

			stageElement.SelectedKey = stageId;
			stageElement.Value = stageDisplayValue;
			milestoneElement.SelectedKey = milestoneId;
			milestoneElement.Value = milestoneDisplayValue;

			UpdateChildVisiblity();
		}

		/// <summary>
		/// As async void it runs synchronously up to the first await, so the type elements update
		/// at once and loading continues afterwards. A stage or milestone with a key stays visible;
		/// otherwise it appears only when its filtered list is non-empty. For example, a newly
		/// picked opportunity has pipelineStages null, so the indicator shows during
		/// UpdatePipelineStages.
		/// </summary>
		private async void UpdateChildVisiblity()
		{
			var selectedObjectType = opportunityOrProjectElement.SelectedKey;
			opportunityElement.IsVisible = selectedObjectType == ObjectType.Opportunity;
			projectElement.IsVisible = selectedObjectType == ObjectType.Project;
			opportunityOrProjectElement.IsVisible = selectedObjectType == ObjectType.NotAvailable;

			activityIndicator.IsVisible = false;

			milestoneElement.IsVisible = !(milestoneElement.SelectedKey is null);
			stageElement.IsVisible = !(stageElement.SelectedKey is null);

			if (SelectedOpportunityId != null)
			{
				activityIndicator.IsVisible = true;
				if (pipelineStages is null)
				{
					await UpdatePipelineStages();
				}
				activityIndicator.IsVisible = false;

				if (pipelineStages?.Any() ?? false)
				{
					stageElement.IsVisible = true;
				}
			}

			// For a project, milestones are tried first and stages are fetched only when it has
			// none; see UpdateMilestoneOrPipelineStages.
			if (SelectedProjectId != null)
			{
				activityIndicator.IsVisible = true;
				if (pipelineStages is null || milestones is null)
				{
					await UpdateMilestoneOrPipelineStages();
				}
				activityIndicator.IsVisible = false;

				if (pipelineStages?.Any() ?? false)
				{
					stageElement.IsVisible = true;
				}

				if (milestones?.Any() ?? false)
				{
					milestoneElement.IsVisible = true;
				}
			}
		}

		/// <summary>
		/// Takes the id for the current type, fetches the record's details on a worker thread
		/// unless cached, reads its PIPELINE_ID field and keeps the stages of that pipeline. A
		/// failed fetch returns with pipelineStages still null, so the next visibility update tries
		/// again.
		/// </summary>
		private async Task UpdatePipelineStages()
		{
			var selectedObjectType = opportunityOrProjectElement.SelectedKey;
			if ((SelectedProjectId != null || SelectedOpportunityId != null) && selectedObjectType != ObjectType.NotAvailable)
			{
				var id = selectedObjectType == ObjectType.Opportunity
					 ? SelectedOpportunityId
					 : SelectedProjectId;

				if (id is null)
				{
					return;
				}

				// With no cached details the null-conditional comparison is true, so the type
				// check on the right is never evaluated against null.
				if (relatedToEntityDetails?.RECORD_ID != id || selectedObjectType != relatedToEntityDetails.RECORD_TYPE.ToObjectType())
				{
					try
					{
						relatedToEntityDetails = await Task.Run(() => Glider.API.GetDetails(AlrivanServices.UserSettings.ApiKey, new FullObjectType(selectedObjectType), id.Value, false, true, false, false, false));
					}
					catch (Exception)
					{
						return;
					}
				}

				// SingleOrDefault throws if more than one field is PIPELINE_ID; with none,
				// pipelineId is null and no stage list is set.
				EntityField pipelineIdField = relatedToEntityDetails.DETAIL_TAB_INFO.SECTIONS
					.Where(x => x.RENDER_ITEMS != null)
					.SelectMany(x => x.RENDER_ITEMS)
					.SelectMany(x => x.FIELDS)
					.SingleOrDefault(x => string.Equals(x.FIELD_ID, "PIPELINE_ID"));

				var pipelineId = pipelineIdField?.RECORD_VALUE?.RECORD_ID;

				if (pipelineId != null && allPipelineStages != null)
				{
					pipelineStages = allPipelineStages.Where(x => x.PIPELINE_ID == pipelineId.Value).ToList();

					if (pipelineStages.Any())
					{
						// A blank first entry offers "no stage"; it is added only when real stages
						// exist, so a pipeline with 3 stages yields 4 items and an empty one stays
						// empty and hidden.
						pipelineStages.Insert(0, new PipelineStage());
					}
					var pipelineStageItems = pipelineStages
						.Select(x => new KeyValuePair<long?, PipelineStage>(x.STAGE_ID, x))
						.ToList();

					stageElement.ItemsSource = pipelineStageItems;
				}
			}
		}

		/// <summary>
		/// Works only on the preloaded list, with no API call; milestones stays null unless the
		/// type is Project, a project id is set and allMilestones was loaded.
		/// </summary>
		private void UpdateMilestones()
		{
			var selectedObjectType = opportunityOrProjectElement.SelectedKey;
			if (selectedObjectType == ObjectType.Project && SelectedProjectId != null && allMilestones != null)
			{
				milestones = allMilestones.Where(x => x.PROJECT_ID == SelectedProjectId.Value).ToList();

				if (milestones.Any())
				{
					milestones.Insert(0, new Milestone());
				}

				var milestoneItems = milestones
					.Select(x => new KeyValuePair<long?, Milestone>(x.MILESTONE_ID, x));

				milestoneElement.ItemsSource = milestoneItems;
			}
		}

		/// <summary>
		/// A project with two milestones gets 3 entries and no stage fetch; with none, milestones
		/// is empty but not null, so stages are fetched; if milestones is still null, stages are
		/// fetched as well.
		/// </summary>
		private async Task UpdateMilestoneOrPipelineStages()
		{
			if (milestones is null)
			{
				UpdateMilestones();
			}

			if (milestones?.Any() != true && pipelineStages is null)
			{
				await UpdatePipelineStages();
			}
		}

		public string Title
		{
			get { return opportunityOrProjectElement.Title; }
			set { opportunityOrProjectElement.Title = value; }
		}

		public long? SelectedOpportunityId { get; private set; }
		public string SelectedOpportunityDisplayValue => opportunityElement.Value;
		public long? SelectedProjectId { get; private set; }
		public string SelectedProjectDisplayValue => projectElement.Value;
		public long? SelectedPipelineStageId => stageElement.SelectedKey;
		public string SelectedPipelineStageDisplayValue => stageElement.Value;
		public long? SelectedMilestoneId => milestoneElement.SelectedKey;
		public string SelectedMilestoneDisplayValue => milestoneElement.Value;

		private string errorMessage;
		/// <summary>
		/// The message goes to both lookups and the selector; stage and milestone never show it.
		/// </summary>
		public string ErrorMessage
		{
			get => errorMessage;
			set
			{
				errorMessage = value;
				opportunityElement.ErrorMessage = value;
				projectElement.ErrorMessage = value;

				opportunityOrProjectElement.ErrorMessage = value;
			}
		}

		/// <summary>
		/// Each change rebuilds the selector's options so a disabled type cannot be chosen.
		/// </summary>
		public bool OpportunityEnabled
		{
			set
			{
				opportunityElement.Enabled = value;
				UpdateOppOrProjSelector();
			}
			get => opportunityElement.Enabled;
		}

		public bool ProjectEnabled
		{
			set
			{
				projectElement.Enabled = value;
				UpdateOppOrProjSelector();
			}
			get => projectElement.Enabled;
		}

		/// <summary>
		/// Lists Project before Opportunity, unlike defaultOppOrProjOptions; with only
		/// ProjectEnabled the options are the empty entry and Projects, and with neither the
		/// selector is disabled.
		/// </summary>
		private void UpdateOppOrProjSelector()
		{
			var oppOrProjOptions = new List<KeyValuePair<ObjectType, string>>
			{
				new KeyValuePair<ObjectType, string>(ObjectType.NotAvailable, string.Empty),
			};
			if (ProjectEnabled)
			{
				oppOrProjOptions.Add(new KeyValuePair<ObjectType, string>(ObjectType.Project, ResourceName.PROJECTS.ToLocalized()));
			}
			if (OpportunityEnabled)
			{
				oppOrProjOptions.Add(new KeyValuePair<ObjectType, string>(ObjectType.Opportunity, ResourceName.OPPORTUNITIES.ToLocalized()));
			}
			opportunityOrProjectElement.ItemsSource = oppOrProjOptions;

			var enabled = OpportunityEnabled || ProjectEnabled;
			opportunityOrProjectElement.Enabled = enabled;
		}

		public bool StageEnabled
		{
			set { stageElement.Enabled = value; }
			get => stageElement.Enabled;
		}

		/// <summary>
		/// A value set here holds only until the next UpdateChildVisiblity recomputes it.
		/// </summary>
		public bool StageVisible
		{
			set { stageElement.IsVisible = value; }
			get => stageElement.IsVisible;
		}

		public bool MilestoneEnabled
		{
			set { milestoneElement.Enabled = value; }
			get => milestoneElement.Enabled;
		}

		/// <summary>
		/// Like StageVisible, overwritten by the next UpdateChildVisiblity.
		/// </summary>
		public bool MilestoneVisible
		{
			set { milestoneElement.IsVisible = value; }
			get => milestoneElement.IsVisible;
		}
	}
}
