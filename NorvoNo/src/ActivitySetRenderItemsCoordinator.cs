/*
 * Links three form fields: a pipeline picker, a stage picker filtered by the chosen pipeline, and
 * a tappable summary of the activity set tied to the chosen stage. Picking a pipeline clears the
 * stage and any configured activity set, then reloads the stage list and preselects its first
 * entry. Picking a stage with activities builds an ActivitySetApplyViewModel and offers to open an
 * editor page whose result replaces it. Every assignment through the ActivitySetApplyViewModel
 * property refreshes visibility, the stage list and the summary. The field-creation methods must
 * run before Load in clone mode, and before any selection change, because the shared refresh
 * dereferences the picker and indicator fields they assign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.ViewModels;
using Xamarin.Forms;

namespace NorvoNo
{
	public class ActivitySetRenderItemsCoordinator : ICleanable, ILoadableView
	{
		View pipelineStageView;
		View activitySetView;
		Label activitySetLabel;
		ActivityIndicator pipelineStageActivityIndicator;
		SelectionInputEditRenderItemView<long?, Pipeline> pipelineElement;
		SelectionInputEditRenderItemView<long?, string> pipelineStageElement;
		EntityRenderItem pipelineEntityRenderItem;
		EntityRenderItem pipelineStageEntityRenderItem;
		EntityRenderItem activitySetEntityRenderItem;
		Dictionary<long, ActivitySet> pipelineStageIdToActivitySet;
		FullObjectType fullObjectType;
		long objectId;
		INavigation navigation;
		ActivitySetApplyViewModel activitySetApplyViewModel;
		/// <summary>
		/// When true, Load builds the stage list and view model up front, and CoordinateFields
		/// restores the ids and names captured while the fields were created.
		/// </summary>
		bool isClone;
		string clonePipelineName;
		long? clonePipelineId;
		string clonePipelineStageName;
		long? clonePipelineStageId;

		public ActivitySetRenderItemsCoordinator(FullObjectType fullObjectType, long objectId, INavigation navigation, bool isClone)
		{
			this.fullObjectType = fullObjectType;
			this.objectId = objectId;
			this.navigation = navigation;
			this.isClone = isClone;
		}


		public void Cleanup()
		{
			navigation = null;

			pipelineElement?.Cleanup();
			pipelineStageElement?.Cleanup();
		}


		public void Load()
		{
			// Each GetAll call is awaited synchronously, one type after another, so Load blocks
			// until all five complete.
			AlrivanServices.DataRing.GetAll<Pipeline>(false).GetAwaiter().GetResult();
			AlrivanServices.DataRing.GetAll<PipelineStage>(false).GetAwaiter().GetResult();
			AlrivanServices.DataRing.GetAll<ActivitySet>(false).GetAwaiter().GetResult();
			AlrivanServices.DataRing.GetAll<UserLite>(false).GetAwaiter().GetResult();
			AlrivanServices.DataRing.GetAll<TeamLite>(false).GetAwaiter().GetResult();

			if (isClone)
			{
				// Relies on pipelineElement and pipelineStageActivityIndicator, so
				// CreatePipelineField and CreatePipelineStageField must already have run.
				UpdatePipelineStages();

				ActivitySetApplyViewModel = CreateAndInitActivitySetApplyViewModel();
			}
		}


		public void UpdateView()
		{
			UpdateChildVisiblity();
		}


		public (EntityRenderItemView, IErrorMessageView) CreatePipelineField(EntityRenderItem entityRenderItem, Action<Dictionary<long?, Pipeline>, long?> selectionChanged)
		{
			this.pipelineEntityRenderItem = entityRenderItem;

			var field = entityRenderItem.FIELDS.First();

			pipelineElement = SelectionInputEditRenderItemView<long?, Pipeline>.CreateDataRing<Pipeline>(entityRenderItem.RENDER_ITEM_LABEL, field.RECORD_VALUE?.RECORD_ID, (items, x) =>
			{
				selectionChanged?.Invoke(items, x);

				// A stage belongs to one pipeline, so the old stage is cleared; with SelectedKey
				// null, the refresh below preselects the first stage of the new list.
				pipelineStageElement.SelectedKey = null;
				pipelineStageElement.Value = null;

				if (activitySetLabel != null)
				{
					activitySetLabel.Text = null;
				}

				// Writes the backing field rather than the property so no refresh runs here; the
				// single refresh happens on the next line.
				this.activitySetApplyViewModel = null;

				UpdateChildVisiblity();
			}, 
			x =>
			{
				// Only pipelines flagged for the current object type are offered; any other object
				// type gets an empty list.
				if (fullObjectType.ObjectType == ObjectType.Opportunity)
				{
					return x.Value.FOR_OPPORTUNITIES;
				}
				else if (fullObjectType.ObjectType == ObjectType.Project)
				{
					return x.Value.FOR_PROJECTS;
				}
				return false;
			}, true, null);

			pipelineElement.Value = field.STRING_VALUE;

			if (isClone)
			{
				clonePipelineId = field.RECORD_VALUE?.RECORD_ID;
				clonePipelineName = field.STRING_VALUE;
			}

			return (pipelineElement, pipelineElement);
		}


		public (EntityRenderItemView, IErrorMessageView) CreatePipelineStageField(EntityRenderItem entityRenderItem, Action<long?> selectionChanged)
		{
			pipelineStageEntityRenderItem = entityRenderItem;

			var field = entityRenderItem.FIELDS.First();

			// Called with false, so the activity set field starts hidden; this does nothing if
			// CreateActivitySetField has not yet built that view.
			SetRenderItemDefinitions(activitySetEntityRenderItem, activitySetView, false);

			pipelineStageElement = SelectionInputEditRenderItemView<long?, string>.Create<long?, string>(entityRenderItem.RENDER_ITEM_LABEL, field.RECORD_VALUE?.RECORD_ID, null, x => 
			{
				selectionChanged?.Invoke(x);

				if (activitySetLabel != null)
				{
					activitySetLabel.Text = null;
				}

				this.activitySetApplyViewModel = null;

				// The map is filled by UpdatePipelineStages for the current pipeline; a stage
				// missing from it, a null set or one without activities only refreshes the fields.
				if (activitySetView != null && x.HasValue && pipelineStageIdToActivitySet.TryGetValue(x.Value, out var activitySet))
				{
					if (activitySet != null)
					{
						if (activitySet.ACTIVITIES?.Count > 0)
						{
							// The property setter already refreshes; a null result is treated as
							// failure, so the stage selection is cleared before returning.
							this.ActivitySetApplyViewModel = CreateAndInitActivitySetApplyViewModel();

							if (this.ActivitySetApplyViewModel == null)
							{
								// Fail!
								pipelineStageElement.SelectedKey = null;
								pipelineStageElement.Value = null;

								return;
							}

							UpdateChildVisiblity();

							// Yes opens the set's dates and assignments; No keeps the defaults.
							AlrivanServices.DialogPresenter.ShowOkCancel(null, ResourceName.ActivitySetApplyQuestion.ToLocalized(), ResourceName.Yes.ToLocalized(), ResourceName.No.ToLocalized(), ConfigureActivitySet, null);
						}
						else
						{
							UpdateChildVisiblity();
						}
					}
					else
					{
						UpdateChildVisiblity();
					}
				}
				else
				{
					UpdateChildVisiblity();
				}
			}, null, null);
			pipelineStageElement.Value = field.STRING_VALUE;

			if (isClone)
			{
				clonePipelineStageId = field.RECORD_VALUE?.RECORD_ID;
				clonePipelineStageName = field.STRING_VALUE;
			}

			// The second tuple item is pipelineElement, not the stage picker.
			return (new EntityRenderItemView
			{
				Content = new StackLayout
				{
					Children =
					{
						pipelineStageElement,

						new ActivityIndicator
						{
							IsRunning = true,
							IsVisible = false,
							Scale = FormThemes.ActivityIndicatorFieldScale
						}.Assign(out pipelineStageActivityIndicator)
					}
				}
			}.Assign(out pipelineStageView), pipelineElement);
		}


		void UpdateActivitySetSummaryText()
		{
			// The summary field is shown only while a view model exists, and only if its
			// definition is not hidden.
			var isVisible = activitySetApplyViewModel != null;

			SetRenderItemDefinitions(activitySetEntityRenderItem, activitySetView, isVisible);

			if (isVisible)
			{
				// Built as three spans: the summary in the secondary text colour, a space, then
				// the localized edit word in the accent colour.
				var formattedString = new FormattedString
				{
					Spans =
					{
						new Span
						{
							Text = ActivitySetApplyViewModel.GetActivitySetSummaryText(), 
							TextColor =  PresentationTheme.CustomAppTheme.TextColorSecondary,
							FontSize = 14
						}
					}
				};

				formattedString.Spans.Add(new Span
				{
					Text = " ",
					FontSize = 14
				});

				formattedString.Spans.Add(new Span
				{
					Text = ResourceName.EDIT.ToLocalized(), 
					TextColor = PresentationTheme.CustomAppTheme.AccentColor,
					FontSize = 14
				});

				if (activitySetLabel != null)
				{
					activitySetLabel.FormattedText = formattedString;
				}
			}
		}


		/// <summary>
		/// Runs from the stage dialog's OK button and from a tap on the summary label. The page
		/// gets a clone, so the current model stays unchanged until the page returns a result,
		/// which is assigned through the property to refresh the fields. Any exception is discarded
		/// and the current model is kept.
		/// </summary>
		async void ConfigureActivitySet()
		{
			try
			{
				var (page, pageDisplayedTask) = this.navigation.NavigateToActivitySetApply(fullObjectType, objectId, ActivitySetApplyViewModel.Clone());

				await pageDisplayedTask;

				this.ActivitySetApplyViewModel = await page.ConfigurePipelineAsync();
			}
			catch (Exception)
			{
				// Ignore
			}
		}


		ActivitySetApplyViewModel CreateAndInitActivitySetApplyViewModel()
		{
			// Returns null when no stage is selected or the stage has no activity set.
			var pipelineStageId = pipelineStageElement.SelectedKey;
			
			if (pipelineStageId != null && pipelineStageIdToActivitySet.TryGetValue(pipelineStageId.Value, out var activitySet) && activitySet != null)
			{
				var activitySetApplyViewModel = new ActivitySetApplyViewModel
				{
					SelectedActivitySet = activitySet,
					PipelineId = pipelineElement.SelectedKey,
					StageId = pipelineStageId,
					IsModal = false
				};

				activitySetApplyViewModel.LoadDefaultActivities();

				return activitySetApplyViewModel;
			}

			return null;
		}


		public EntityRenderItemView CreateActivitySetField(EntityRenderItem entityRenderItem)
		{
			activitySetEntityRenderItem = entityRenderItem;
			
			
			// The label's tap runs ConfigureActivitySet; both the label and the outer view are
			// kept in fields for later text and visibility updates.
			return (new EntityRenderItemView {Padding = 0, Margin = 0,
				Content = new StackLayout
				{
					Spacing = 0,
					Padding = 0,
					Margin = 0,
					Children =
					{
						new Label
						{
							Text = entityRenderItem.FIELDS?.Count.ToString(),
							Padding = FormThemes.DetailViewThickness,
							AutomationId = AutomationIds.EditDetails_PipelineText
						}.Tap(new Command(ConfigureActivitySet)).Assign(out activitySetLabel),

						new ActivityIndicator
						{
							IsRunning = true,
							IsVisible = false,
							Scale = FormThemes.ActivityIndicatorFieldScale
						}
					}
				}
			}).Assign(out activitySetView);
		}


		/// <summary>
		/// A view is visible only if its definition is not hidden and the caller passes true, and
		/// enabled unless the definition is read-only; a null view is skipped.
		/// </summary>
		void SetRenderItemDefinitions(EntityRenderItem entityRenderItem, View view, bool isVisible)
		{
			if (view != null)
			{
				view.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN && isVisible;
				view.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;
			}
		}


		void UpdateChildVisiblity()
		{
			SetRenderItemDefinitions(pipelineEntityRenderItem, pipelineElement, true);
			SetRenderItemDefinitions(pipelineStageEntityRenderItem, pipelineStageView, true);

			UpdatePipelineStages();

			UpdateActivitySetSummaryText();
		}


		/// <summary>
		/// The pipeline picker is hidden and the spinner shown while the lookup runs. On success
		/// the stage map is replaced for the selected pipeline, and with no pipeline the stage list
		/// is emptied. The pipeline picker's visibility is set again inside the success branch.
		/// </summary>
		void UpdatePipelineStages()
		{
			pipelineElement.IsVisible = false;
			pipelineStageActivityIndicator.IsVisible = true;

			if (ActivitySetApplyViewModel.TryGetPipelineStagesWithActivitiesCount(pipelineElement.SelectedKey, out pipelineStageIdToActivitySet, out var items))
			{
				if (pipelineElement.SelectedKey != null)
				{
					this.pipelineStageElement.ItemsSource = items;

					// An existing stage selection is kept; only an empty selection is replaced by
					// the first stage.
					if (pipelineStageElement.SelectedKey == null && items.Any())
					{
						var loadedPipeline = items.First();

						pipelineStageElement.SetSelection(loadedPipeline.Key);
					}
				}
				else
				{
					this.pipelineStageElement.ItemsSource = Enumerable.Empty<KeyValuePair<long?, string>>();
				}

				SetRenderItemDefinitions(pipelineEntityRenderItem, pipelineElement, true);
			}

			pipelineStageActivityIndicator.IsVisible = false;
		}


		public void CoordinateFields()
		{
			// Reapplies the pipeline and stage captured in CreatePipelineField and
			// CreatePipelineStageField, both key and shown text.
			if (isClone)
			{
				this.pipelineElement.SelectedKey = clonePipelineId;
				this.pipelineElement.Value = clonePipelineName;

				this.pipelineStageElement.SelectedKey = clonePipelineStageId;
				this.pipelineStageElement.Value = clonePipelineStageName;
			}
		}
	
		
		public ActivitySetApplyViewModel ActivitySetApplyViewModel
		{ 
			get => this.activitySetApplyViewModel;
			set
			{
				this.activitySetApplyViewModel = value;

				// Every assignment, null included, reruns the stage lookup and rebuilds the
				// summary; code that must skip this writes activitySetApplyViewModel directly.
				UpdateChildVisiblity();
			}
		}
	}
}
