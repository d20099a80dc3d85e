/*
 * Builds the editable form for one record and records which values the user changed. For each
 * layout render item, CreateRenderTypeView picks a factory that creates an input view and wires
 * its change handler. The handler writes the new value back into the item's entity fields and
 * marks the item in the shared modified-items tracker. Views are also registered with the
 * validation, layout-rule, field-dependency, activity-set and all-day coordinators. CreateView
 * seeds modifications from clone and preloaded values, builds the layout through the base class,
 * then binds those coordinators. GetModifiedEditFields later turns the tracker's contents into
 * validated edit fields, and Cleanup detaches from the global image-file event.
 */
namespace NorvoNo
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using Task = System.Threading.Tasks.Task;
	
	using Xamarin.Forms;
	using CSharpForMarkup;

	using NorvoNo.BL;
	using NorvoNo.BL.Contracts;
	using NorvoNo.Presentation;
	using NorvoNo.ViewModels;
	using NorvoNo.Screens;

    using NorvoNo.Reference;
    
    using X = Xamarin.Forms.View;

    /// <summary>
    /// Edit-mode processor: objectId 0 means a new record, and most factories also read
    /// applyDefaultValues to prefill definition defaults.
    /// </summary>
    public class EditInfoProcessor : InfoProcessor<Edit>
	{
        /// <summary>
        /// Preloaded values keyed by FIELD_ID; ToDictionary throws if two preloaded fields share an
        /// id. Entries are removed as they are merged, and the field is set to null after the first
        /// merge so a later CreateView does not apply them again.
        /// </summary>
        private Dictionary<string, EntityField> preloadedFields;
		/// <summary>
		/// Single source of truth for what changed: every change handler below calls AddModified on
		/// it, and GetModifiedEditFields reads from it.
		/// </summary>
		private readonly ModifiedRenderItemsTracker modifiedRenderItemsTracker = new ModifiedRenderItemsTracker();
        /// <summary>
        /// Forced to false for clones in the constructor, so clone forms never overwrite copied
        /// values with definition defaults.
        /// </summary>
        private readonly bool applyDefaultValues;
        /// <summary>
        /// Each input is registered with its render item id, field id, label, input view and
        /// container view, so validation results can later be shown against the right view.
        /// </summary>
        private readonly ValidationCoordinator validationCoordinator = new ValidationCoordinator();
        /// <summary>
        /// Only dropdown and multiselect views register here; BindDependencies runs once after all
        /// views exist, so every dependent view is already registered when links are made.
        /// </summary>
        private readonly EntityFieldDependencyCoordinator entityFieldDependencyCoordinator = new EntityFieldDependencyCoordinator();
        /// <summary>
        /// Views that need a later Load/UpdateView pass; filled by AddRenderItem and by the
        /// activity-set coordinator, and emptied at the start of each CreateView and in Cleanup.
        /// </summary>
        private readonly List<ILoadableView> loadableViews = new List<ILoadableView>();

		/// <summary>
		/// A record id of zero marks a record that has not been saved yet.
		/// </summary>
		bool IsNew => objectId == 0;
		/// <summary>
		/// The first text-like input created, which FocusFirstField focuses; set once and kept, so
		/// the layout order of factories decides which field wins.
		/// </summary>
		private View firstFocusView;
        private bool isClone;
        /// <summary>
        /// Running tab order across the whole form; reset to 0 in CreateView and incremented once
        /// per focusable entry, so the tab order follows creation order.
        /// </summary>
        private int tabIndex;
        /// <summary>
        /// Created lazily by the first ACTIVITY_SET, PIPELINE or PIPELINE_STAGE_SET item and shared
        /// by all of them.
        /// </summary>
        private ActivitySetRenderItemsCoordinator activitySetRenderItemsCoordinator;
        /// <summary>
        /// Exists only when the layout has rules, so every layoutRulesCoordinator?. call in the
        /// handlers is a no-op for layouts without rules.
        /// </summary>
        private LayoutRulesCoordinator<Edit> layoutRulesCoordinator;
        private IWebviewEditorController webviewEditorController;
        /// <summary>
        /// Created lazily by the first BIT or DATETIME view so checkbox and date-time items can be
        /// coordinated with each other.
        /// </summary>
        private AllDayDateFieldsCoordinator allDayDateFieldsCoordinator;
        /// <summary>
        /// Image views by render item id, so OnFileAdded can route an uploaded file to the view it
        /// belongs to.
        /// </summary>
        private readonly Dictionary<string, ImageEditView> imageEditViews = new Dictionary<string, ImageEditView>();

		/// <summary>
		/// Replaced wholesale whenever the HTML editor reports a change to its attachment list.
		/// </summary>
		public List<TempFileAttachment> TicketCommentTempFileAttachments { get; set; } = null;

        /// <summary>
        /// Delegates to the tracker; true once any render item has been marked modified, including
        /// by defaults or preloaded values.
        /// </summary>
        public bool HasModifiedFields => modifiedRenderItemsTracker.HasModifiedFields;

        /// <summary>
        /// Subscribes to the global image manager's FileAdded event here; the matching unsubscribe
        /// is in Cleanup, and until then the manager keeps a reference to this processor.
        /// </summary>
        public EditInfoProcessor(FullObjectType fullObjectType, long objectId, INavigation navigation, bool applyDefaultValues = false, 
                                 List<EntityField> preloadedFields = null, bool isClone = false, IWebviewEditorController webviewEditorController = null) : base(fullObjectType, objectId, navigation)
        {
            // Clones keep their copied values: defaults are applied only to non-clone forms.
            this.applyDefaultValues = applyDefaultValues && !isClone;
            this.preloadedFields = preloadedFields?.ToDictionary(x => x.FIELD_ID);
            this.isClone = isClone;

            this.webviewEditorController = webviewEditorController;

            AlrivanServices.CustomFieldImageManager.FileAdded += OnFileAdded;
        }

        /// <summary>
        /// Releases what the constructor and CreateView attached: the child views list, the global
        /// FileAdded handler, the activity-set coordinator and the editor controller reference.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            
            loadableViews.Clear();
            
            AlrivanServices.CustomFieldImageManager.FileAdded -= OnFileAdded;
            activitySetRenderItemsCoordinator?.Cleanup();

            webviewEditorController = null;
        }

        /// <summary>
        /// Routes an uploaded file to the image view created for the same render id; a render id
        /// with no matching view is ignored.
        /// </summary>
        private void OnFileAdded(string renderId, FileAttachment fileAttachment)
        {
            if (imageEditViews.TryGetValue(renderId, out var view))
            {
                view.UpdateFileAttachment(fileAttachment);
            }
        }

        /// <summary>
        /// After the base class creates a section's view, hands it to the layout-rules coordinator
        /// so rules can show or hide whole sections by SECTION_ID.
        /// </summary>
        protected override void OnSectionViewCreated(EntitySection section, ToggleStateView toggleStateView)
        {
            base.OnSectionViewCreated(section, toggleStateView);

            layoutRulesCoordinator?.RegisterSection(section.SECTION_ID, toggleStateView);
        }

        /// <summary>
        /// Steps run in a fixed order. Clone and preloaded values are marked first. The rules
        /// coordinator is created before base.CreateView so AddRenderItem and OnSectionViewCreated
        /// can register into it while views are built. Rules, dependencies and coordinators are
        /// bound only after every view exists.
        /// </summary>
        public override StackLayout CreateView(Edit entitySectionParent)
        {
            // Resets per-build state so calling CreateView again does not keep views or tab
            // indexes from a previous build.
            loadableViews.Clear();
            this.tabIndex = 0;

            // A clone has no saved record yet, so every copied value must be sent as a change.
            if (isClone)
            {
                MarkAllModified(entitySectionParent);
            }

            MergePreloadedFieldsAndTrack(entitySectionParent);

            // Creates the coordinator only when the layout has at least one rule; a null or empty
            // rule list leaves it null.
            if (entitySectionParent.LAYOUT_RULES?.Any() == true)
            {
                layoutRulesCoordinator = new LayoutRulesCoordinator<Edit>(entitySectionParent, modifiedRenderItemsTracker);
            }

            var result = base.CreateView(entitySectionParent);

            // Runs after all sections and items are registered, so the initial rule state can be
            // computed across the whole form.
            layoutRulesCoordinator?.ValidateLayout();
            entityFieldDependencyCoordinator.BindDependencies();

            activitySetRenderItemsCoordinator?.CoordinateFields();
            allDayDateFieldsCoordinator?.CoordinateFields();

            // Hands the finished layout to the tracker, passing whether this is a clone.
            modifiedRenderItemsTracker.SetEditLayout(entitySectionParent, isClone);

            // Defaults written by the factories during the build went through the tracker; the
            // user modification count is reset to zero afterwards for forms that applied defaults.
            if (applyDefaultValues && !isClone)
            {
                modifiedRenderItemsTracker.UserModificationsCount = 0;
            }

            return result;
        }

        /// <summary>
        /// Copies each preloaded value onto the matching layout field and marks its render item
        /// modified. Preloaded fields with no place in the layout are still added to the tracker as
        /// modified fields. Example: preloaded A and B where only A is in the layout, so A's render
        /// item and field B are both tracked.
        /// </summary>
        private void MergePreloadedFieldsAndTrack(Edit entitySectionParent)
        {
            if (preloadedFields?.Any() == true)
            {
                foreach (var section in entitySectionParent.SECTIONS.Where(x => x.RENDER_ITEMS != null))
                {
                    if (section.RENDER_ITEMS?.Any() == true)
                    {
                        foreach (var renderItem in section.RENDER_ITEMS)
                        {
                            if (renderItem.FIELDS?.Any() == true)
                            {
                                foreach (var field in renderItem.FIELDS)
                                {
                                    if (preloadedFields.TryGetValue(field.FIELD_ID, out var preloadField))
                                    {
                                        // All value slots are copied, so the preloaded field fully
                                        // replaces whatever the layout field held.
                                        field.BOOLEAN_VALUE = preloadField.BOOLEAN_VALUE;
                                        field.DATE_VALUE = preloadField.DATE_VALUE;
                                        field.DECIMAL_VALUE = preloadField.DECIMAL_VALUE;
                                        field.RECORD_VALUE = preloadField.RECORD_VALUE;
                                        field.STRING_VALUE = preloadField.STRING_VALUE;
                                        field.STRING_VALUES = preloadField.STRING_VALUES;
                                        field.DROPDOWN_OPTION_VALUE = preloadField.DROPDOWN_OPTION_VALUE;

                                        modifiedRenderItemsTracker.AddModified(renderItem);

                                        // Removing matched entries leaves only the fields the
                                        // layout does not show, which the loop below still
                                        // records.
                                        preloadedFields.Remove(preloadField.FIELD_ID);
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (var preloadField in preloadedFields)
                {
                    modifiedRenderItemsTracker.AddModified(preloadField.Value);
                }

                preloadedFields = null;
            }
        }

        /// <summary>
        /// Marks every render item that has an id and at least one field holding a value; items
        /// without an id or with only empty fields are left untracked.
        /// </summary>
        private void MarkAllModified(Edit entitySectionParent)
        {
            if (entitySectionParent?.SECTIONS != null)
            {
                foreach (var section in entitySectionParent.SECTIONS.Where(x => x.RENDER_ITEMS != null))
                {
                    foreach (var renderItem in section.RENDER_ITEMS.Where(x => !string.IsNullOrEmpty(x.RENDER_ITEM_ID) && x.FIELDS?.Any(z => z.HasValue) == true))
                    {
                        modifiedRenderItemsTracker.AddModified(renderItem);
                    }
                }
            }
        }

		/// <summary>
		/// Maps one render item to its view list by parsing RENDER_ITEM_TYPE case-insensitively.
		/// Known types go through AddRenderItem, which drops null views. Unknown type strings get
		/// an error view added directly, without the loadable, cleanable or layout-rule
		/// registration. The list holds at most one view.
		/// </summary>
		public override List<EntityRenderItemView> CreateRenderTypeView(EntityRenderItem entityRenderItem)
		{
			var result = new List<EntityRenderItemView>();

			if (Enum.TryParse(entityRenderItem.RENDER_ITEM_TYPE, true, out LayoutRenderType renderType))
			{
                // For a new record any value already present, such as one passed in by the caller,
                // has to be saved, so the item is marked modified before its view is built.
                if (IsNew && entityRenderItem.FIELDS?.Any(x => x.HasValue) == true)
                {
                    modifiedRenderItemsTracker.AddModified(entityRenderItem);
                }

                switch (renderType)
				{
					case LayoutRenderType.ACTIVITY_SET: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateActivitySetInputView(entityRenderItem)); break;
					case LayoutRenderType.ADDRESS: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateAddressInputView(entityRenderItem)); break;
					case LayoutRenderType.ASSIGNMENT: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateAssignmentInputView(entityRenderItem)); break;
                    case LayoutRenderType.AUTONUMBER: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateAutonumberView(entityRenderItem)); break;
					case LayoutRenderType.BIT: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateCheckboxInputView(entityRenderItem)); break;
					case LayoutRenderType.CURRENCY_PRICE: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateCurrencyPriceInputView(entityRenderItem)); break;
					case LayoutRenderType.DATE: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateDateInputView(entityRenderItem)); break;
					case LayoutRenderType.DATETIME: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateDateTimeInputView(entityRenderItem)); break;
                    case LayoutRenderType.DATES_TO_REMEMBER: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateDatesToRememberInputView(entityRenderItem)); break;
					case LayoutRenderType.DROPDOWN: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateDropdownInputView(entityRenderItem)); break;
					case LayoutRenderType.EMAIL: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateTextInputView(entityRenderItem, Keyboard.Email)); break;
                    case LayoutRenderType.EMAIL_DOMAINS: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateEmailDomainsInputView(entityRenderItem)); break;
					case LayoutRenderType.FROALA: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateFroalaInputView(entityRenderItem)); break;
					case LayoutRenderType.FULL_NAME: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateFullNameInputView(entityRenderItem)); break;
                    case LayoutRenderType.IMAGE: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateImageInputView(entityRenderItem)); break;
					case LayoutRenderType.INTEGER: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateIntegerInputView(entityRenderItem)); break;
					case LayoutRenderType.LOOKUP: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateLookupInputView(entityRenderItem)); break;
                    // Magic fields reuse the lookup editor.
                    case LayoutRenderType.MAGIC_FIELD: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateLookupInputView(entityRenderItem)); break;
                    // The main-user item gets no view; it is only marked modified, so its current
                    // value goes out with the changed fields.
                    case LayoutRenderType.MAIN_USER: modifiedRenderItemsTracker.AddModified(entityRenderItem); break;
					case LayoutRenderType.MULTILINE_TEXT: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateMultilineTextInputView(entityRenderItem)); break;
					case LayoutRenderType.MULTISELECT: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateMultiselectInputView(entityRenderItem)); break;
                    case LayoutRenderType.NUMBER: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateNumberInputView(entityRenderItem)); break;
                    case LayoutRenderType.OPPORTUNITY_VALUE: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateOpportunityValueInputView(entityRenderItem)); break;
					case LayoutRenderType.PERCENT: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreatePercentInputView(entityRenderItem)); break;
                    case LayoutRenderType.PHONE: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateTextInputView(entityRenderItem, Keyboard.Telephone)); break;
                    case LayoutRenderType.PIPELINE: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreatePipelineInputView(entityRenderItem)); break;
                    case LayoutRenderType.PIPELINE_STAGE_SET: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreatePipelineStageSetInputView(entityRenderItem)); break;
					case LayoutRenderType.RATING: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateRatingInputView(entityRenderItem)); break;
                    case LayoutRenderType.REDACTOR: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateRedactorInputView(entityRenderItem)); break;
                    case LayoutRenderType.SIMPLE_PERMISSIONS: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateSimplePermissionsInputView(entityRenderItem)); break;
                    case LayoutRenderType.URL: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateTextInputView(entityRenderItem, Keyboard.Url)); break;
					case LayoutRenderType.TAGS: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateTagsInputView(entityRenderItem)); break;
					case LayoutRenderType.TASKRELATEDTO: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateTaskRelatedToInputView(entityRenderItem)); break;
					case LayoutRenderType.TEXT: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateTextInputView(entityRenderItem, Keyboard.Text)); break;
					case LayoutRenderType.TICKET_CC_BCC: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateTicketCcBccInputView(entityRenderItem)); break;
                    case LayoutRenderType.USER: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateUserDropdownInputView(entityRenderItem, entityRenderItem.FIELDS?.FirstOrDefault())); break;
					case LayoutRenderType.WEBSITE: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateTextInputView(entityRenderItem, Keyboard.Url)); break;
					// A type that parses as an enum value but has no case here still shows an
					// error view rather than disappearing.
					default: AddRenderItem(result, entityRenderItem.RENDER_ITEM_ID, CreateErrorView(entityRenderItem)); break;
				}
			}
			else
			{
				result.Add(CreateErrorView(entityRenderItem));
			}

			return result;
		}

        /// <summary>
        /// Runs Load on every registered loadable view, including the activity-set coordinator, on
        /// a thread-pool thread via Task.Run; UpdateChildViews then refreshes the views on the
        /// calling thread.
        /// </summary>
        public virtual async Task LoadChildViews()
        {
            await Task.Run(() =>
            {
                if (loadableViews?.Any() == true)
                {
                    loadableViews?.ForEach((x) => x.Load());
                }
            });
        }

        public void UpdateChildViews()
        {
            if (loadableViews?.Any() == true)
            {
                loadableViews?.ForEach((x) => x.UpdateView());
            }
        }

        /// <summary>
        /// Focuses the first text-like entry that was recorded; does nothing when no such field was
        /// created.
        /// </summary>
        public void FocusFirstField()
        {
            (firstFocusView as VisualElement)?.Focus();
        }

		private void SetFirstFocusViewIfNotSet(View view)
		{
			if (firstFocusView == null) { firstFocusView = view; }
		}

        /// <summary>
        /// Turns on the required marker only for views that implement IRequiredFieldView and fields
        /// with a definition. The field is required if either the field definition or the render
        /// item definition says so. A null view fails the type test and is ignored.
        /// </summary>
        private void SetRequiredViewIsVisible(View view, EntityField entityField, EntityRenderItemDefinition renderItemDefinition)
        {
            if (view is IRequiredFieldView requiredView)
            {
                if (entityField?.FIELD_DEFINITION != null)
                {
                    requiredView.IsRequired = entityField.FIELD_DEFINITION.REQUIRED || renderItemDefinition.REQUIRED;
                }
            }
        }

		#region RenderType Views
        #region LayoutRenderType.ACTIVITY_SET
        /// <summary>
        /// Proxy onto the activity-set coordinator; reads return null and writes are dropped until
        /// an activity-set or pipeline item has created the coordinator.
        /// </summary>
        public ActivitySetApplyViewModel ActivitySetApplyViewModel
        {
            get => activitySetRenderItemsCoordinator?.ActivitySetApplyViewModel;
            set
            {
                if (activitySetRenderItemsCoordinator != null)
                {
                    activitySetRenderItemsCoordinator.ActivitySetApplyViewModel = value;
                }
            }
        }
        #endregion

        #region LayoutRenderType.OPPORTUNITY_VALUE
        /// <summary>
        /// Builds the four-part opportunity value editor from the BID_CURRENCY, BID_AMOUNT,
        /// BID_TYPE and BID_DURATION fields; if any one is missing, no view is shown. Bid type
        /// choices come from the dropdown options, using the option value as the label when there
        /// is no display text.
        /// </summary>
        private EntityRenderItemView CreateOpportunityValueInputView(EntityRenderItem entityRenderItem)
        {
            var currencyField = entityRenderItem.FindField("BID_CURRENCY");
            var amountField = entityRenderItem.FindField("BID_AMOUNT");
            var bidTypeField = entityRenderItem.FindField("BID_TYPE");
            var bidDurationField = entityRenderItem.FindField("BID_DURATION");

            if (currencyField == null || amountField == null || bidTypeField == null || bidDurationField == null)
            {
                return null;
            }

            var bidTypes = bidTypeField.FIELD_DEFINITION.DROPDOWN_OPTIONS.Select(x => new KeyValuePair<string, string>(x.OPTION_VALUE, x.OPTION_DISPLAY ?? x.OPTION_VALUE)).ToList();

            var renderItemView = new OpportunityValueEditRenderItemView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN,
                BidCurrencyEnabled = currencyField.FIELD_DEFINITION.EDITABLE,
                BidAmountEnabled = amountField.FIELD_DEFINITION.EDITABLE,
                BidTypeEnabled = bidTypeField.FIELD_DEFINITION.EDITABLE,
                BidDurationEnabled = bidDurationField.FIELD_DEFINITION.EDITABLE,
                IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY,
                BidTypeItemsSource = bidTypes
            };

            renderItemView.SetValues(currencyField.STRING_VALUE, amountField.STRING_VALUE, bidTypeField.STRING_VALUE, bidDurationField.STRING_VALUE);
            renderItemView.SetAutomationIds(AutomationIds.EditField(currencyField.FIELD_ID), 
                                            AutomationIds.EditField(amountField.FIELD_ID), 
                                            AutomationIds.EditField(bidTypeField.FIELD_ID), 
                                            AutomationIds.EditField(bidDurationField.FIELD_ID));

            // Shared writer for user edits and for the default paths below: copies all four view
            // values into their fields and marks the item modified.
            Action writeValues = () =>
            {
                currencyField.STRING_VALUE = renderItemView.SelectedCurrency;
                amountField.STRING_VALUE = renderItemView.Amount;
                bidTypeField.STRING_VALUE = renderItemView.BidType;
                bidDurationField.STRING_VALUE = renderItemView.BidDuration;

                modifiedRenderItemsTracker.AddModified(entityRenderItem);
            };
            renderItemView.OnModified += writeValues;

            var hasAmountValue = string.IsNullOrEmpty(currencyField.STRING_VALUE);

            // For forms applying defaults, the default currency and bid type are used only when
            // both defaults are non-empty; amount and duration are cleared in that case.
            if (applyDefaultValues && !string.IsNullOrEmpty(currencyField.FIELD_DEFINITION.DEFAULT_STRING_VALUE) 
                && !string.IsNullOrEmpty(bidTypeField.FIELD_DEFINITION.DEFAULT_STRING_VALUE))
            {
                renderItemView.SetValues(currencyField.FIELD_DEFINITION.DEFAULT_STRING_VALUE, null, bidTypeField.FIELD_DEFINITION.DEFAULT_STRING_VALUE, null);
                writeValues();
            }
            else if (hasAmountValue)
            {
                renderItemView.SetValues(currencyField.FIELD_DEFINITION.DEFAULT_STRING_VALUE, amountField.STRING_VALUE, (bidTypeField.STRING_VALUE ?? bidTypeField.FIELD_DEFINITION.DEFAULT_STRING_VALUE), bidDurationField.STRING_VALUE);
                writeValues();
            }

            return renderItemView;
        }
        #endregion

        #region LayoutRenderType.TASKRELATEDTO
        /// <summary>
        /// Edits the four optional links of a task (opportunity, project, pipeline stage,
        /// milestone) in one view; if any of the four fields is missing from the item, no view is
        /// shown.
        /// </summary>
        private EntityRenderItemView CreateTaskRelatedToInputView(EntityRenderItem entityRenderItem)
        {
            var opportunityIdField = entityRenderItem.FindField("OPPORTUNITY_ID");
            var projectIdField = entityRenderItem.FindField("PROJECT_ID");
            var stageIdField = entityRenderItem.FindField("STAGE_ID");
            var milestoneIdField = entityRenderItem.FindField("MILESTONE_ID");

            if (opportunityIdField == null || projectIdField == null || stageIdField == null || milestoneIdField == null)
            {
                return null;
            }

            var opportunityRecord = opportunityIdField.RECORD_VALUE;
            var projectRecord = projectIdField.RECORD_VALUE;
            var pipelineStageRecord = stageIdField.RECORD_VALUE;
            var milestoneRecord = milestoneIdField.RECORD_VALUE;

            var renderItemView = new TaskRelatedToEditRenderItemView(entityRenderItem)
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL, IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN, 
                IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY, OpportunityEnabled = opportunityIdField.FIELD_DEFINITION.EDITABLE,
                ProjectEnabled = projectIdField.FIELD_DEFINITION.EDITABLE,
                StageEnabled = stageIdField.FIELD_DEFINITION.EDITABLE, StageVisible = stageIdField.FIELD_DEFINITION.VISIBLE, MilestoneEnabled = milestoneIdField.FIELD_DEFINITION.EDITABLE,
                MilestoneVisible = milestoneIdField.FIELD_DEFINITION.VISIBLE
            };

            renderItemView.SetValues(opportunityIdField.STRING_VALUE, opportunityRecord?.RECORD_ID, projectIdField.STRING_VALUE, projectRecord?.RECORD_ID, 
                                     stageIdField.STRING_VALUE, pipelineStageRecord?.RECORD_ID, milestoneIdField.STRING_VALUE, milestoneRecord?.RECORD_ID);

            // Each link is rebuilt from the view on every change. Opportunity and project are
            // cleared when their id is null; stage and milestone are cleared when their id is not
            // positive, so an id of 0 counts as no selection. All four fields are then reported to
            // the layout rules.
            renderItemView.OnModified += () =>
            {
                if (renderItemView.SelectedOpportunityId != null)
                {
                    opportunityIdField.STRING_VALUE = renderItemView.SelectedOpportunityDisplayValue;
                    opportunityIdField.RECORD_VALUE = new CompositeRecordKey 
                            { RECORD_TYPE = ObjectType.Opportunity.ToString(), RECORD_ID = (long)renderItemView.SelectedOpportunityId };
                }
                else
                {
                    opportunityIdField.STRING_VALUE = null;
                    opportunityIdField.RECORD_VALUE = null;
                }

                if (renderItemView.SelectedProjectId != null)
                {
                    projectIdField.STRING_VALUE = renderItemView.SelectedProjectDisplayValue;
                    projectIdField.RECORD_VALUE = new CompositeRecordKey 
                            { RECORD_TYPE = ObjectType.Project.ToString(), RECORD_ID = (long)renderItemView.SelectedProjectId };
                }
                else
                {
                    projectIdField.STRING_VALUE = null;
                    projectIdField.RECORD_VALUE = null;
                }

                if (renderItemView.SelectedPipelineStageId > 0)
                {
                    stageIdField.STRING_VALUE = renderItemView.SelectedPipelineStageDisplayValue;
                    stageIdField.RECORD_VALUE = new CompositeRecordKey
                            { RECORD_TYPE = "Pipeline.Stage", RECORD_ID = (long)renderItemView.SelectedPipelineStageId };
                }
                else
                {
                    stageIdField.STRING_VALUE = null;
                    stageIdField.RECORD_VALUE = null;
                }

                if (renderItemView.SelectedMilestoneId > 0)
                {
                    milestoneIdField.STRING_VALUE = renderItemView.SelectedMilestoneDisplayValue;
                    milestoneIdField.RECORD_VALUE = new CompositeRecordKey
                            { RECORD_TYPE = "Milestone", RECORD_ID = (long)renderItemView.SelectedMilestoneId };
                }
                else
                {
                    milestoneIdField.STRING_VALUE = null;
                    milestoneIdField.RECORD_VALUE = null;
                }

                modifiedRenderItemsTracker.AddModified(entityRenderItem);

                layoutRulesCoordinator?.FieldUpdated(opportunityIdField.FIELD_ID);
                layoutRulesCoordinator?.FieldUpdated(projectIdField.FIELD_ID);
                layoutRulesCoordinator?.FieldUpdated(stageIdField.FIELD_ID);
                layoutRulesCoordinator?.FieldUpdated(milestoneIdField.FIELD_ID);
            };

            // Only opportunity and project are registered for validation; stage and milestone are
            // not validated here.
            this.validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, opportunityIdField.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderItemView, renderItemView);
            this.validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, projectIdField.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderItemView, renderItemView);

            return renderItemView;
        }
        #endregion

        #region LayoutRenderType.ASSIGNMENT
        /// <summary>
        /// Edits ownership as one user-or-team choice, plus owner visibility and copy-to-team. A
        /// missing COPY_TO_TEAM field is created with the value "unique" and added to the item's
        /// fields before anything else. The item's FIELDS list is changed even when the view is
        /// then not built.
        /// </summary>
        private EntityRenderItemView CreateAssignmentInputView(EntityRenderItem entityRenderItem)
        {
            var responsibleUserIdField = entityRenderItem.FindField("RESPONSIBLE_USER_ID");
            var assignedTeamIdField = entityRenderItem.FindField("ASSIGNED_TEAM_ID");
            var ownerVisibleField = entityRenderItem.FindField("OWNER_VISIBLE");
            var copyToTeamField = entityRenderItem.FindField("COPY_TO_TEAM");

            if (copyToTeamField == null)
            {
                copyToTeamField = new EntityField { FIELD_ID = "COPY_TO_TEAM", STRING_VALUE = "unique" };
                entityRenderItem.FIELDS.Add(copyToTeamField);
            }

            // The other three fields are required for this editor; without any of them no view is
            // shown.
            if (responsibleUserIdField == null || assignedTeamIdField == null || ownerVisibleField == null)
            {
                return null;
            }

            if (fullObjectType.ObjectType == ObjectType.Task && copyToTeamField == null)
            {
                entityRenderItem.FIELDS.Add(new EntityField { FIELD_ID = "COPY_TO_TEAM", FIELD_TYPE = BL.FieldType.BIT.ToString().ToUpperInvariant() });
            }

            var renderItemView = new AssignmentEditRenderItemView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN,
                IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY
            };

            // The display name falls back to the team name when no user name is set.
            renderItemView.SetValues(responsibleUserIdField.STRING_VALUE ?? assignedTeamIdField.STRING_VALUE, 
                                     responsibleUserIdField.RECORD_VALUE?.RECORD_ID, 
                                     assignedTeamIdField.RECORD_VALUE?.RECORD_ID, 
                                     copyToTeamField.STRING_VALUE);
            // The saved owner visibility is shown, so that saving the item again keeps it.
            renderItemView.OwnerVisible = ownerVisibleField.BOOLEAN_VALUE ?? false;

            // Both user and team are cleared first, then only one is filled; a selected user takes
            // precedence over a team, and selecting neither leaves both empty.
            renderItemView.OnModified += () =>
            {
                responsibleUserIdField.STRING_VALUE = null;
                responsibleUserIdField.RECORD_VALUE = null;
                assignedTeamIdField.RECORD_VALUE = null;
                assignedTeamIdField.STRING_VALUE = null;

                var userOrTeam = renderItemView.SelectedUserOrTeam;

                if (userOrTeam.UserId != null)
                {
                    responsibleUserIdField.STRING_VALUE = userOrTeam.Name;
                    responsibleUserIdField.RECORD_VALUE = new CompositeRecordKey { RECORD_ID = (long)userOrTeam.UserId, RECORD_TYPE = "User" };
                }
                else if (userOrTeam.TeamId != null)
                {
                    assignedTeamIdField.STRING_VALUE = userOrTeam.Name;
                    assignedTeamIdField.RECORD_VALUE = new CompositeRecordKey { RECORD_ID = (long)userOrTeam.TeamId, RECORD_TYPE = "Security.Team" };
                }

                copyToTeamField.STRING_VALUE = renderItemView.CopyToTeam;
                ownerVisibleField.BOOLEAN_VALUE = renderItemView.OwnerVisible;

                modifiedRenderItemsTracker.AddModified(entityRenderItem);

                layoutRulesCoordinator?.FieldUpdated(responsibleUserIdField.FIELD_ID);
                layoutRulesCoordinator?.FieldUpdated(assignedTeamIdField.FIELD_ID);
            };

            // The default owner applies only when a default user record exists. If that default is
            // the signed-in user, the localized current-user label is shown instead of the stored
            // name, and that label is also written into the field.
            if (applyDefaultValues && responsibleUserIdField.FIELD_DEFINITION.DEFAULT_RECORD_VALUE != null)
            {
                var name = responsibleUserIdField.FIELD_DEFINITION.DEFAULT_STRING_VALUE;
                var userId = responsibleUserIdField.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_ID;

                if (userId == AlrivanServices.UserSettings.User.USER_ID)
                {
                    name = ResourceName.UserSettings_CurrentUser.ToLocalized();
                }

                renderItemView.SetValues(name, userId, null, null);

                responsibleUserIdField.STRING_VALUE = name;
                responsibleUserIdField.RECORD_VALUE = new CompositeRecordKey { RECORD_ID = userId, RECORD_TYPE = "User" };

                modifiedRenderItemsTracker.AddModified(entityRenderItem);
            }

            return renderItemView;
        }
        #endregion

        #region LayoutRenderType.REDACTOR
        /// <summary>
        /// HTML editor for a single field; the shared webview controller is passed in, and merge
        /// fields are turned off.
        /// </summary>
        private EntityRenderItemView CreateRedactorInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

            var renderView = new RedactorEditRenderItemView(entityRenderItem.RENDER_ITEM_LABEL, true)
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Html = field.STRING_VALUE ?? string.Empty,
                LinkEnabled = true,
                FontSizeEnabled = true,
                MergeFieldEnabled = false,
                Controller = webviewEditorController,
                IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN,
                IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY
            };

			// The item is marked modified and rules notified only when the text really differs;
			// the value is stored either way.
			renderView.TextChanged += (text) =>
			{
				if (field.STRING_VALUE != text)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
				}

				field.STRING_VALUE = text;
			};

			this.validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderView, renderView);
			SetRequiredViewIsVisible(renderView, field, entityRenderItem.RENDER_ITEM_DEFINITION);

			return renderView;
		}

		/// <summary>
		/// Registers the whole view for validation under the fixed key "EMAILDOMAINS" instead of a
		/// field id. Layout rules are told about the first field only.
		/// </summary>
		private EntityRenderItemView CreateEmailDomainsInputView(EntityRenderItem entityRenderItem)
		{
            if (entityRenderItem.FIELDS?.Any() != true)
            {
                return null;
            }

            var renderView = new EmailDomainsEditRenderItemView(entityRenderItem);
			renderView.OnModified += () =>
            {
                modifiedRenderItemsTracker.AddModified(entityRenderItem);
                layoutRulesCoordinator?.FieldUpdated(entityRenderItem.FIELDS.First().FIELD_ID);
			};

            renderView.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
            renderView.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, "EMAILDOMAINS", entityRenderItem.RENDER_ITEM_LABEL, renderView, renderView);

			return renderView;
		}

        /// <summary>
        /// Single entry point for adding a built view: a null view, which factories return when
        /// required fields are missing, is dropped silently. Every other view is added to the list
        /// and, as needed, to the loadable list, the base class cleanables and the layout rules by
        /// render id.
        /// </summary>
        private void AddRenderItem(List<EntityRenderItemView> entityRenderItemViews, string renderId, EntityRenderItemView entityRenderItemView)
		{
			if (entityRenderItemView == null)
			{
				return;
			}

			entityRenderItemViews.Add(entityRenderItemView);
			if (entityRenderItemView is ILoadableView loadableView)
			{
				loadableViews.Add(loadableView);
			}

			if (entityRenderItemView is ICleanable cleanableView)
			{
				cleanables.Add(cleanableView);
			}

			layoutRulesCoordinator?.RegisterRenderItem(renderId, entityRenderItemView);
        }

        /// <summary>
        /// Collects changed values in three steps: the tracker's modified items become edit fields,
        /// calendar start and end dates are appended when needed, and the validation coordinator
        /// checks the result against the edit.
        /// </summary>
        public List<EditField> GetModifiedEditFields(Edit edit = null)
        {
            var result = modifiedRenderItemsTracker.GetModifiedAsEditFields();

            AppendSpecialCaseFields(result, edit);

            this.validationCoordinator.Validate(edit, result);

            return result;
        }

        /// <summary>
        /// Only calendar objects with at least one change get the extra fields; an empty or null
        /// change list is returned as is.
        /// </summary>
        private void AppendSpecialCaseFields(List<EditField> editFields, Edit edit)
        {
            if (fullObjectType.ObjectType == ObjectType.Calendar && editFields != null && editFields.Any())
            {
                AppendStartOrEndDatesIfNotPresent(editFields, edit);
            }
        }

        /// <summary>
        /// Both dates are sent together with any calendar change. Example: only the title changed,
        /// so the result holds the title plus START_DATE_UTC and END_DATE_UTC taken from the
        /// layout.
        /// </summary>
        private void AppendStartOrEndDatesIfNotPresent(List<EditField> editFields, Edit edit)
        {
            AppendDateIfNotPresent(editFields, edit, "START_DATE_UTC");

            AppendDateIfNotPresent(editFields, edit, "END_DATE_UTC");
        }

        /// <summary>
        /// Adds a date edit field only when no field with that id is already in the list. The first
        /// render item in the edit that holds the field is used; edit must be non-null on this
        /// path, and a field not present in the layout adds nothing.
        /// </summary>
        private void AppendDateIfNotPresent(List<EditField> editFields, Edit edit, string fieldId)
        {
            if (editFields.FirstOrDefault(x => string.Equals(x.FIELD_ID, fieldId)) == null)
            {
                var renderItem = (from x in edit.SECTIONS.SelectMany(x => x.RENDER_ITEMS ?? Enumerable.Empty<EntityRenderItem>())
                                  where x.FIELDS.FirstOrDefault(y => string.Equals(y.FIELD_ID, fieldId)) != null
                                  select x).FirstOrDefault();

                if (renderItem != null)
                {
                    editFields.Add(modifiedRenderItemsTracker.CreateDateEditField(renderItem));
                }
            }
        }

        /// <summary>
        /// Hands validation results to the coordinator that knows which view each field belongs to.
        /// </summary>
        public void RenderValidationExceptions(Label topLabel, ScrollView scrollView, List<ValidationResult> validationResults)
        {
            validationCoordinator.RenderValidationExceptions(topLabel, scrollView, validationResults);
        }
        #endregion

        #region LayoutRenderType.AUTONUMBER
        /// <summary>
        /// Autonumber values are shown but never editable: both the container and its input are
        /// disabled, and no change handler or validation is attached.
        /// </summary>
        private EntityRenderItemView CreateAutonumberView(EntityRenderItem entityRenderItem)
        {
            var field = entityRenderItem.FIELDS?.FirstOrDefault();
            if (field == null)
            {
                return null;
            }

            var result = new TextEditRenderItemView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Placeholder = entityRenderItem.RENDER_ITEM_LABEL,
                Value = field.STRING_VALUE,
                IsEnabled = false,
                IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN
            };

            result.ValueView.IsEnabled = false;

            return result;
        }
        #endregion

        #region LayoutRenderType.ADDRESS
        /// <summary>
        /// Fields are found by case-insensitive substring of FIELD_ID, taking the first match, so
        /// any prefix works; all five parts must be present or no view is shown. Each part has its
        /// own handler that writes its field, marks the item modified and notifies the rules for
        /// that field alone.
        /// </summary>
        private EntityRenderItemView CreateAddressInputView(EntityRenderItem entityRenderItem)
        {
            var streetField = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID.Contains("STREET", StringComparison.OrdinalIgnoreCase));
            var cityField = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID.Contains("CITY", StringComparison.OrdinalIgnoreCase));
            var stateField = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID.Contains("STATE", StringComparison.OrdinalIgnoreCase));
            var postcodeField = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID.Contains("POSTCODE", StringComparison.OrdinalIgnoreCase));
            var countryField = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID.Contains("COUNTRY", StringComparison.OrdinalIgnoreCase));

            if (streetField == null || cityField == null || stateField == null || postcodeField == null || countryField == null)
            {
                return null;
            }

            var result = new AddressEditRenderItemView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN,
                IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY
            };
                        
            result.Street.Text = streetField.STRING_VALUE;
            result.StreetChanged += (x) =>
            {
                streetField.STRING_VALUE = x;
                modifiedRenderItemsTracker.AddModified(entityRenderItem);

                layoutRulesCoordinator?.FieldUpdated(streetField.FIELD_ID);
            };

            result.City.Text = cityField.STRING_VALUE;
            result.CityChanged += (x) =>
            {
                cityField.STRING_VALUE = x;
                modifiedRenderItemsTracker.AddModified(entityRenderItem);

                layoutRulesCoordinator?.FieldUpdated(cityField.FIELD_ID);
            };

            result.State.Text = stateField.STRING_VALUE;
            result.StateChanged += (x) =>
            {
                stateField.STRING_VALUE = x;
                modifiedRenderItemsTracker.AddModified(entityRenderItem);

                layoutRulesCoordinator?.FieldUpdated(stateField.FIELD_ID);
            };

            result.Postcode.Text = postcodeField.STRING_VALUE;
            result.PostcodeChanged += (x) =>
            {
                postcodeField.STRING_VALUE = x;
                modifiedRenderItemsTracker.AddModified(entityRenderItem);

                layoutRulesCoordinator?.FieldUpdated(postcodeField.FIELD_ID);
            };

            result.SelectedCountry = countryField.STRING_VALUE;
            result.CountryChanged += (x) =>
            {
                countryField.STRING_VALUE = x;
                modifiedRenderItemsTracker.AddModified(entityRenderItem);

                layoutRulesCoordinator?.FieldUpdated(countryField.FIELD_ID);
            };

            // Only the four text entries join the tab order; the country picker gets no tab index.
            result.Street.TabIndex = tabIndex++;
            result.City.TabIndex = tabIndex++;
            result.State.TabIndex = tabIndex++;
            result.Postcode.TabIndex = tabIndex++;

            return result;
        }
        #endregion

        #region LayoutRenderType.BIT
        /// <summary>
        /// Checkbox for a BIT field; a null stored value is shown unchecked.
        /// </summary>
        private EntityRenderItemView CreateCheckboxInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

			var result = BooleanEditRenderItemView.Create(entityRenderItem.RENDER_ITEM_LABEL, field.BOOLEAN_VALUE ?? false, (isChecked) =>
			{
				// The change test runs before the new value is stored so a repeat of the same
				// state is not counted. The all-day coordinator is notified after storing, so it
				// sees the new value.
				var hasChanged = field.BOOLEAN_VALUE != isChecked;
				if (hasChanged)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
				}

				field.BOOLEAN_VALUE = isChecked;

                if (hasChanged)
                {
                    allDayDateFieldsCoordinator?.BitFieldUpdated(field.FIELD_ID, isChecked);
                }
            });

			result.HelpText = field.FIELD_DEFINITION.HELP_TEXT;

            result.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
            result.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result, result);

            // Every checkbox is registered with the all-day coordinator, creating it on first use.
            CheckForAllDayFieldCoordinatorAndRegister(entityRenderItem, result);

			// A defined default overrides the stored value and is marked modified.
			if (applyDefaultValues)
			{
				if (field.FIELD_DEFINITION.DEFAULT_BOOLEAN_VALUE.HasValue)
				{
                    var defaultValue = field.FIELD_DEFINITION.DEFAULT_BOOLEAN_VALUE.Value;
                    result.IsChecked = defaultValue;
                    field.BOOLEAN_VALUE = defaultValue;
					modifiedRenderItemsTracker.AddModified(entityRenderItem);
				}
			}
            result.AutomationId = AutomationIds.EditField(field.FIELD_ID);

			return result;
		}
		#endregion

		#region LayoutRenderType.CURRENCY_PRICE
		/// <summary>
		/// Expects exactly two fields, the currency format string first and the amount second; any
		/// other count shows no view.
		/// </summary>
		private EntityRenderItemView CreateCurrencyPriceInputView(EntityRenderItem entityRenderItem)
		{
			if (entityRenderItem.FIELDS.Count() != 2)
			{
				return null;
			}

			var currencyFormatStringField = entityRenderItem.FIELDS[0];
			var amountField = entityRenderItem.FIELDS[1];

			// The format string is applied to an empty argument to get the bare symbol; for
			// example a format of "$ {0}" gives "$ ". A null format gives an empty string.
			var currencyValue = string.Format(currencyFormatStringField.STRING_VALUE ?? string.Empty, string.Empty);

            var renderItemView = new CurrencyPriceEditRenderItemView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN,
                IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY,
                CurrencyValue = currencyValue,
                AmountValue = amountField.STRING_VALUE
            };
			// Only the amount is editable, but rules are notified for both fields whenever it
			// changes.
			renderItemView.AmountEditRenderItemView.ValueTextChanged += (x) =>
			{
				if (x != amountField.STRING_VALUE)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(currencyFormatStringField.FIELD_ID);
                    layoutRulesCoordinator?.FieldUpdated(amountField.FIELD_ID);
				}

				amountField.STRING_VALUE = x;
			};

			this.validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, amountField.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderItemView.AmountEditRenderItemView, renderItemView);


            return renderItemView;
		}
		#endregion

		#region LayoutRenderType.FROALA
		/// <summary>
		/// HTML editor for ticket comments that also manages temporary attachments.
		/// </summary>
		private EntityRenderItemView CreateFroalaInputView(EntityRenderItem entityRenderItem)
		{

			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

			var renderView = new FroalaHtmlEditorRenderItemView(entityRenderItem.RENDER_ITEM_LABEL)
			{
				Title = entityRenderItem.RENDER_ITEM_LABEL,
                Html = field.STRING_VALUE ?? string.Empty,
                IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN,
                IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY,
                Controller = webviewEditorController
			};

			renderView.HtmlChanged += (html) =>
			{
				if (field.STRING_VALUE != html)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
				}

				field.STRING_VALUE = html;
			};

			// A new attachment list replaces the stored one, and the HTML is rebuilt from the
			// field's current text so it matches the attachment list. The item is always marked
			// modified.
			renderView.FileAttachmentsChanged += (x) =>
			{
				this.TicketCommentTempFileAttachments = x?.ToList();
				renderView.Html = FileAttachmentHelper.SyncTempFileAttachments(this.TicketCommentTempFileAttachments, field.STRING_VALUE);
				modifiedRenderItemsTracker.AddModified(entityRenderItem);
			};

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderView, renderView);
            SetRequiredViewIsVisible(renderView, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return renderView;
		}
        #endregion

        #region LayoutRenderType.FULL_NAME
        /// <summary>
        /// Salutation, first name and last name are each shown in their own entry, and only when
        /// all three fields exist.
        /// </summary>
        private EntityRenderItemView CreateFullNameInputView(EntityRenderItem entityRenderItem)
		{
            var salutationField = entityRenderItem.FindField("SALUTATION");
            var firstNameField = entityRenderItem.FindField("FIRST_NAME");
            var lastNameField = entityRenderItem.FindField("LAST_NAME");

            if (salutationField == null || firstNameField == null || lastNameField == null)
			{
				return null;
			}

            // Two auto-height rows: the columns split 1:2, so salutation takes a third of the
            // width next to first name, and last name spans both columns below.
            var result = new EntityRenderItemView
            {
                Content = new Grid
				{
					RowSpacing = 0,
					ColumnSpacing = 0,
					RowDefinitions = DictRowHelpers.ToRowDefinitions<int>(new Dictionary<int, GridLength>
					{
						{ 0, GridLength.Auto },
						{ 1, GridLength.Auto },
					}),
					ColumnDefinitions = DictRowHelpers.ToColumnDefinitions<int>(new Dictionary<int, GridLength>
					{
						{ 0, GridLength.Star },
						{ 1, new GridLength(2, GridUnitType.Star) },
					}),
					Children =
					{
						new TextEditRenderItemView
						{
							Title = ResourceName.Salutation.ToLocalized(),
                            Placeholder = ResourceName.Salutation.ToLocalized(),
							Value = salutationField.STRING_VALUE,
							IsEnabled = salutationField.FIELD_DEFINITION.EDITABLE,
							MaxLength = Constants.PrefixCharacterLimit,
						}.Row(0).Col(0).Assign(out var salutationEditItemRenderView),

						new TextEditRenderItemView
						{
							Title = ResourceName.FirstName.ToLocalized(),
							Placeholder = ResourceName.FirstName.ToLocalized(),
							Value = firstNameField.STRING_VALUE,
							IsEnabled = firstNameField.FIELD_DEFINITION.EDITABLE,
                            MaxLength = Constants.NameCharacterLimit,
						}.Row(0).Col(1).Assign(out var firstNameEditItemRenderView),

						new TextEditRenderItemView
						{
							Title = ResourceName.LastName.ToLocalized(),
							Placeholder = ResourceName.LastName.ToLocalized(),
							Value = lastNameField.STRING_VALUE,
							IsEnabled = lastNameField.FIELD_DEFINITION.EDITABLE,
                            MaxLength = Constants.NameCharacterLimit,
						}.Row(1).Col(0, 2).Assign(out var lastNameEditItemRenderView),
					},
				}
            };

            var renderItemView = result;
            salutationEditItemRenderView.ValueView.AutomationId = AutomationIds.EditField(salutationField.FIELD_ID);
            firstNameEditItemRenderView.ValueView.AutomationId = AutomationIds.EditField(firstNameField.FIELD_ID);
            lastNameEditItemRenderView.ValueView.AutomationId = AutomationIds.EditField(lastNameField.FIELD_ID);
            // The three entries take consecutive tab indexes in reading order.
            salutationEditItemRenderView.ValueView.TabIndex = tabIndex++;
            firstNameEditItemRenderView.ValueView.TabIndex = tabIndex++;
            lastNameEditItemRenderView.ValueView.TabIndex = tabIndex++;


            // Each entry updates only its own field and notifies the rules for that field.
            salutationEditItemRenderView.ValueTextChanged += (x) =>
            {
				if (salutationField.STRING_VALUE != x)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(salutationField.FIELD_ID);
                }

				salutationField.STRING_VALUE = x;
			};
            firstNameEditItemRenderView.ValueTextChanged += (x) =>
            {
				if (firstNameField.STRING_VALUE != x)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(firstNameField.FIELD_ID);
				}

				firstNameField.STRING_VALUE = x;
			};
            lastNameEditItemRenderView.ValueTextChanged += (x) =>
            {
				if (lastNameField.STRING_VALUE != x)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(lastNameField.FIELD_ID);
				}

				lastNameField.STRING_VALUE = x;
			};

            renderItemView.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
            renderItemView.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;

            // Each part validates under its own localized label, while errors attach to the shared
            // container.
            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, salutationField.FIELD_ID, ResourceName.Salutation.ToLocalized(), salutationEditItemRenderView, renderItemView);
            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, firstNameField.FIELD_ID, ResourceName.FirstName.ToLocalized(), firstNameEditItemRenderView, renderItemView);
            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, lastNameField.FIELD_ID, ResourceName.LastName.ToLocalized(), lastNameEditItemRenderView, renderItemView);

            // Salutation becomes the focus target if no earlier text-like field claimed it.
            SetFirstFocusViewIfNotSet(salutationEditItemRenderView.ValueView);
            SetRequiredViewIsVisible(salutationEditItemRenderView, salutationField, entityRenderItem.RENDER_ITEM_DEFINITION);
            SetRequiredViewIsVisible(firstNameEditItemRenderView, firstNameField, entityRenderItem.RENDER_ITEM_DEFINITION);
            SetRequiredViewIsVisible(lastNameEditItemRenderView, lastNameField, entityRenderItem.RENDER_ITEM_DEFINITION);

            return renderItemView;
		}
        #endregion

        #region LayoutRenderType.TEXT/EMAIL/URL/TEL
        /// <summary>
        /// Single-line entry shared by TEXT, EMAIL, PHONE, URL and WEBSITE items; only the keyboard
        /// differs. Input is capped at 255 characters.
        /// </summary>
        private EntityRenderItemView CreateTextInputView(EntityRenderItem entityRenderItem, Keyboard keyboard)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

            var renderItemView = new TextEditRenderItemView
            {
				IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY && field.FIELD_DEFINITION.EDITABLE,
				Keyboard = keyboard,
				Title = entityRenderItem.RENDER_ITEM_LABEL,
				Placeholder = entityRenderItem.RENDER_ITEM_LABEL,
				Value = field.STRING_VALUE,
				HelpText = field.FIELD_DEFINITION.HELP_TEXT,
				MaxLength = 255,
				IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN
            };

			renderItemView.ValueView.AutomationId = AutomationIds.EditField(field.FIELD_ID);
			renderItemView.ValueView.TabIndex = tabIndex++;
			renderItemView.ValueTextChanged += (x) =>
			{
				if (field.STRING_VALUE != x)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
                }

				field.STRING_VALUE = x;
			};

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderItemView, renderItemView);

            // Unlike the date editors, the default replaces the current value even when the field
            // already holds one; a null default leaves it alone.
            if (applyDefaultValues && field.FIELD_DEFINITION.DEFAULT_STRING_VALUE != null)
			{
				renderItemView.Value = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;
			}

			SetFirstFocusViewIfNotSet(renderItemView.ValueView);
            SetRequiredViewIsVisible(renderItemView, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return renderItemView;
		}
		#endregion

		#region LayoutRenderType.MULTILINE_TEXT
		/// <summary>
		/// Multiline text editor; the input is disabled separately when the field is not editable,
		/// while the container follows the item's read-only flag.
		/// </summary>
		private EntityRenderItemView CreateMultilineTextInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

			var result = new MultilineTextEditRenderItemView
			{
				Title = entityRenderItem.RENDER_ITEM_LABEL,
				Value = field.STRING_VALUE,
				Placeholder = entityRenderItem.RENDER_ITEM_LABEL,
				IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN,
				IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY,
                AutomationId = AutomationIds.EditField(field.FIELD_ID)
			};

			result.TextChanged += (x) =>
			{
				if (x != field.STRING_VALUE)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
				}

				field.STRING_VALUE = x;
			};

			result.ValueView.TabIndex = tabIndex++;
			result.ValueView.IsEnabled = field.FIELD_DEFINITION.EDITABLE;
			result.HelpText = field.FIELD_DEFINITION.HELP_TEXT;
            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result, result);

            SetRequiredViewIsVisible(result, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return result;
		}
		#endregion

		#region LayoutRenderType.DATE
		/// <summary>
		/// Date-only editor for a single field.
		/// </summary>
		private EntityRenderItemView CreateDateInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

			var result = DateEditRenderItemView.CreateDate(entityRenderItem.RENDER_ITEM_LABEL, field.DATE_VALUE, (date) =>
			{
				// The change test compares the full value the picker passed in, but the stored
				// value is cut to its date part, so any time of day is dropped.
				if (field.DATE_VALUE != date)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
                }

				field.DATE_VALUE = date.HasValue ? (DateTime?)date.Value.Date : null;
            },
            automationId: AutomationIds.EditField(field.FIELD_ID));

			result.HelpText = field.FIELD_DEFINITION.HELP_TEXT;

            result.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
            result.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY && field.FIELD_DEFINITION.EDITABLE;

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result, result);

			// The default date is shown only when the field is still empty.
			if (applyDefaultValues && !field.HasValue)
			{
				var defaultDate = field.FIELD_DEFINITION.DEFAULT_DATE_VALUE;
				if (defaultDate.HasValue)
				{
					result.DateTime = field.FIELD_DEFINITION.DEFAULT_DATE_VALUE.Value;
				}
			}

            SetRequiredViewIsVisible(result, field, entityRenderItem.RENDER_ITEM_DEFINITION);

			return result;
		}
		#endregion

		#region LayoutRenderType.DATETIME
		/// <summary>
		/// Date-time editor whose time part may be locked; IsTimeEditable and CreateEditValue come
		/// from the all-day coordinator, so the picker starts with that coordinator's value instead
		/// of the raw field.
		/// </summary>
		private EntityRenderItemView CreateDateTimeInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

            var isEditable = AllDayDateFieldsCoordinator.IsTimeEditable(entityRenderItem);
            DateTime? editDateTime = AllDayDateFieldsCoordinator.CreateEditValue(entityRenderItem, applyDefaultValues);

            var result = DateEditRenderItemView.CreateDateTime(entityRenderItem.RENDER_ITEM_LABEL, editDateTime, (date) =>
			{
				// Stored before the notifications so the rules and the all-day coordinator see the
				// new value when they run.
				var hasChanged = field.DATE_VALUE != date;
				field.DATE_VALUE = date;

                if (hasChanged)
				{
                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
					modifiedRenderItemsTracker.AddModified(entityRenderItem);
                    allDayDateFieldsCoordinator?.DateFieldUpdated(field.FIELD_ID);
				}
			},
            isTimeEditable: isEditable,
            automationId: AutomationIds.EditField(field.FIELD_ID));

			result.HelpText = field.FIELD_DEFINITION.HELP_TEXT;

            result.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
            result.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY && field.FIELD_DEFINITION.EDITABLE;

            // Kept on the view as a default; the value itself is applied only in the block below.
            result.DefaultDateTime = field.FIELD_DEFINITION.DEFAULT_DATE_VALUE;

            CheckForAllDayFieldCoordinatorAndRegister(entityRenderItem, result);

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result, result);

            if (applyDefaultValues && !field.HasValue)
            {
                var defaultDate = field.FIELD_DEFINITION.DEFAULT_DATE_VALUE;
                if (defaultDate.HasValue)
                {
                    if (isEditable)
                    {
                        // sets the date time in local while the has value will convert it using date time local convert when saving
                        result.DateTime = field.FIELD_DEFINITION.DEFAULT_DATE_VALUE.Value.ToLocalTime();
                    }
                    else
                    {
                        // is a date time in local time, don't do anything with it
                        result.DateTime = field.FIELD_DEFINITION.DEFAULT_DATE_VALUE.Value;
                    }
                }
            }

            return result;
		}

        /// <summary>
        /// Creates the all-day coordinator on first use and adds this item to it; used by both
        /// checkbox and date-time views.
        /// </summary>
        private void CheckForAllDayFieldCoordinatorAndRegister(EntityRenderItem entityRenderItem, EntityRenderItemView renderItemView)
        {
            if (this.allDayDateFieldsCoordinator == null)
            {
                this.allDayDateFieldsCoordinator = new AllDayDateFieldsCoordinator();
            }

            this.allDayDateFieldsCoordinator.Register(entityRenderItem, renderItemView);
        }
        #endregion

        #region LayoutRenderType.LOOKUP
        /// <summary>
        /// Chooses a lookup editor. Error-typed fields get an error view. Known reference fields
        /// get a reference picker. Otherwise the object type of the definition's default record
        /// decides: users get the user dropdown, unavailable types an error view, and all others a
        /// record lookup. The definition's default record value must be set on that last path.
        /// </summary>
        private EntityRenderItemView CreateLookupInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

			if (field.FIELD_TYPE == "ERROR")
			{
				return CreateErrorView(entityRenderItem);
			}

			if (TryCreateEntityReferenceLookupInputView(entityRenderItem, field, out var entityReferenceLookupRenderItemView))
			{
				return entityReferenceLookupRenderItemView;
			}

			var objectType = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_TYPE.ToFullObjectType();
			switch (objectType.ObjectType)
			{
				case ObjectType.User: return CreateUserDropdownInputView(entityRenderItem, field);
				case ObjectType.NotAvailable: return CreateErrorView(entityRenderItem);
				default: return CreateEntityLookupInputView(entityRenderItem, field);
			}
		}

		/// <summary>
		/// Maps lead status, lead source and category fields (category per object type: task,
		/// opportunity, project), plus the ticket type field, to typed reference pickers. Ticket
		/// type uses a text id. Returns false, with a null view, for every other field.
		/// </summary>
		private bool TryCreateEntityReferenceLookupInputView(EntityRenderItem entityRenderItem, EntityField field, out EntityRenderItemView entityRenderItemView)
		{
            if (string.Equals(field.FIELD_ID, "LEAD_STATUS_ID", StringComparison.OrdinalIgnoreCase))
			{
				entityRenderItemView = CreateReferenceLookupInputView<LeadStatus>(entityRenderItem, field);
			}
			else if (string.Equals(field.FIELD_ID, "LEAD_SOURCE_ID", StringComparison.OrdinalIgnoreCase))
			{
				entityRenderItemView = CreateReferenceLookupInputView<LeadSource>(entityRenderItem, field);
			}
			else if (fullObjectType.ObjectType == ObjectType.Task && string.Equals(field.FIELD_ID, "CATEGORY_ID", StringComparison.OrdinalIgnoreCase))
			{
				entityRenderItemView = CreateReferenceLookupInputView<TaskCategory>(entityRenderItem, field);
			}
            else if (fullObjectType.ObjectType == ObjectType.Opportunity && string.Equals(field.FIELD_ID, "CATEGORY_ID", StringComparison.OrdinalIgnoreCase))
            {
                entityRenderItemView = CreateReferenceLookupInputView<OpportunityCategory>(entityRenderItem, field);
            }
            else if (fullObjectType.ObjectType == ObjectType.Project && string.Equals(field.FIELD_ID, "CATEGORY_ID", StringComparison.OrdinalIgnoreCase))
            {
                entityRenderItemView = CreateReferenceLookupInputView<ProjectCategory>(entityRenderItem, field);
            }
            else if (string.Equals(fullObjectType.ObjectName, "Ticket", StringComparison.OrdinalIgnoreCase)
                     && string.Equals(field.FIELD_ID, "TICKET_TYPE", StringComparison.OrdinalIgnoreCase))
            {
                entityRenderItemView = CreateTextIdReferenceLookupInputView<TicketType>(entityRenderItem, field);
            }
            else
			{
                entityRenderItemView = null;
			}

            if (entityRenderItemView != null)
            {
                entityRenderItemView.AutomationId = AutomationIds.EditField(field.FIELD_ID);
            }

            // Safe to call with a null view: the required-view type test fails and nothing
            // happens.
            SetRequiredViewIsVisible(entityRenderItemView, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return entityRenderItemView != null;
		}

		/// <summary>
		/// Record lookup; the view variable is declared first so the callback can refer to it and
		/// show the new display value.
		/// </summary>
		private EntityRenderItemView CreateEntityLookupInputView(EntityRenderItem entityRenderItem, EntityField field)
		{
			LookupRelationshipEditRenderItemView renderItemView = null;

			var objectType = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_TYPE.ToFullObjectType();

			renderItemView = LookupRelationshipEditRenderItemView.Create(entityRenderItem.RENDER_ITEM_LABEL, field.STRING_VALUE, objectType, (header) =>
			{
				// Compares the picked record id with the stored one; a cleared pick against an
				// empty field counts as unchanged.
				if (header?.ID != field.RECORD_VALUE?.RECORD_ID)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
                }

                if (header == null)
                {
                    field.STRING_VALUE = null;
                    field.RECORD_VALUE = null;
                }
                else
                {
                    // A picked record with no title is stored with "?" as its display text; the
                    // record type always comes from the field definition's default.
                    field.STRING_VALUE = header.TITLE?.STRING_VALUE ?? "?";
                    field.RECORD_VALUE = new CompositeRecordKey { RECORD_ID = header.ID, RECORD_TYPE = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_TYPE };
                }

                renderItemView.Value = field.STRING_VALUE;
            });

			renderItemView.WildcardOption = WildcardOption.None;

			renderItemView.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
			renderItemView.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;

			validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderItemView, renderItemView);

			if (applyDefaultValues)
			{
                // The null-lifted comparison is false when there is no default record, so only a
                // real positive id is applied.
                if (field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE?.RECORD_ID > 0)
                {
                    field.STRING_VALUE = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;
                    field.RECORD_VALUE = new CompositeRecordKey { RECORD_ID = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_ID, RECORD_TYPE = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_TYPE };

					renderItemView.Value = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;

					modifiedRenderItemsTracker.AddModified(entityRenderItem);
				}
			}

            renderItemView.ValueView.AutomationId = AutomationIds.EditField(field.FIELD_ID);
            SetRequiredViewIsVisible(renderItemView, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return renderItemView;
		}

		/// <summary>
		/// Picker over reference data of type T keyed by numeric id; the callback gets the item map
		/// and the chosen id, and the display text is the chosen item's ToString.
		/// </summary>
		private EntityRenderItemView CreateReferenceLookupInputView<T>(EntityRenderItem entityRenderItem, EntityField field) where T : class, IEntityId, new()
		{
			var result = SelectionInputEditRenderItemView<T, long?>.CreateDataRing<T>(entityRenderItem.RENDER_ITEM_LABEL, field.RECORD_VALUE?.RECORD_ID, (items, x) =>
			{
				if (x != field.RECORD_VALUE?.RECORD_ID)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
				}

				if (x != null)
				{
					field.STRING_VALUE = items[x].ToString();
					field.RECORD_VALUE = new CompositeRecordKey { RECORD_ID = (long)x, RECORD_TYPE = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_TYPE };
				}
				else
				{
					field.STRING_VALUE = null;
					field.RECORD_VALUE = null;
				}
			});

			result.Value = field.STRING_VALUE;
			result.Enabled = field.FIELD_DEFINITION.EDITABLE;
			result.HelpText = field.FIELD_DEFINITION.HELP_TEXT;

			result.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
			result.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;

			validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result, result);

			// A positive default id replaces the field value and counts as a modification.
			if (applyDefaultValues)
			{
				if (field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE?.RECORD_ID > 0)
				{
					field.STRING_VALUE = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;
					field.RECORD_VALUE = new CompositeRecordKey { RECORD_ID = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_ID, RECORD_TYPE = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_TYPE };

					result.Value = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;

					modifiedRenderItemsTracker.AddModified(entityRenderItem);
				}
			}

            SetRequiredViewIsVisible(result, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return result;
		}

        /// <summary>
        /// Same as the numeric reference picker, but keyed by TEXT_RECORD_ID strings instead of
        /// numeric ids.
        /// </summary>
        private EntityRenderItemView CreateTextIdReferenceLookupInputView<T>(EntityRenderItem entityRenderItem, EntityField field) where T : class, IEntityId, new()
        {
            var result = SelectionInputEditRenderItemView<string, T>.CreateDataRing<string, T>(entityRenderItem.RENDER_ITEM_LABEL, field.RECORD_VALUE?.TEXT_RECORD_ID, (items, x) =>
            {
                if (x != field.RECORD_VALUE?.TEXT_RECORD_ID)
                {
                    modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
                }

                if (x != null)
                {
                    field.STRING_VALUE = items[x].ToString();
                    field.RECORD_VALUE = new CompositeRecordKey { TEXT_RECORD_ID = x, RECORD_TYPE = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_TYPE };
                }
                else
                {
                    field.STRING_VALUE = null;
                    field.RECORD_VALUE = null;
                }
            });

            result.Value = field.STRING_VALUE;
            result.Enabled = field.FIELD_DEFINITION.EDITABLE;
            result.HelpText = field.FIELD_DEFINITION.HELP_TEXT;

            result.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
            result.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result, result);

            if (applyDefaultValues)
            {
                if (field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE?.TEXT_RECORD_ID != null)
                {
                    field.STRING_VALUE = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;
                    field.RECORD_VALUE = new CompositeRecordKey { TEXT_RECORD_ID = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.TEXT_RECORD_ID, RECORD_TYPE = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_TYPE };

                    result.Value = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;

                    modifiedRenderItemsTracker.AddModified(entityRenderItem);
                }
            }

            SetRequiredViewIsVisible(result, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return result;
        }

        /// <summary>
        /// User picker that lists only active users who are not queue users. A picked user is
        /// stored with record type "User" and the user's NAME as display text.
        /// </summary>
        private EntityRenderItemView CreateUserDropdownInputView(EntityRenderItem entityRenderItem, EntityField field)
		{
            if (field == null)
            {
                return null;
            }

            var renderItemView = SelectionInputEditRenderItemView<long?, UserLite>.CreateDataRing<UserLite>(entityRenderItem.RENDER_ITEM_LABEL, 
                field.RECORD_VALUE?.RECORD_ID, 
                (items, x) =>
            {
                if (x != field.RECORD_VALUE?.RECORD_ID)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
                }

                if (x != null)
				{
					field.STRING_VALUE = items[x].NAME;
					field.RECORD_VALUE = new CompositeRecordKey { RECORD_ID = (long)x, RECORD_TYPE = "User" };
				}
				else
				{
					field.STRING_VALUE = null;
					field.RECORD_VALUE = null;
				}
            }, (x) => x.Value.ACTIVE && !x.Value.IS_QUEUE_USER);
            
            renderItemView.Value = field.STRING_VALUE;

            renderItemView.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
			renderItemView.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;

			validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderItemView, renderItemView);

			// Applies the default user only when a default record exists with a non-zero id.
			if (applyDefaultValues && field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE != null && field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_ID != 0)
			{
                field.STRING_VALUE = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;
                field.RECORD_VALUE = new CompositeRecordKey { RECORD_ID = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_ID, RECORD_TYPE = field.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_TYPE };

                renderItemView.Value = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;

				modifiedRenderItemsTracker.AddModified(entityRenderItem);
			}

            renderItemView.ValueView.AutomationId = AutomationIds.EditField(field.FIELD_ID);
            SetRequiredViewIsVisible(renderItemView, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return renderItemView;
		}
		#endregion

		#region LayoutRenderType.DROPDOWN
		/// <summary>
		/// DROPDOWN items can hold either a dropdown or a lookup field: lookup fields go to the
		/// lookup editor, and any other field type shows an error view.
		/// </summary>
		private EntityRenderItemView CreateDropdownInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

			var result = default(EntityRenderItemView);

			var fieldType = field.FIELD_TYPE.ToFieldType();
			switch (fieldType)
			{
				case BL.FieldType.DROPDOWN:
                    var fieldDropdownOptions = field.FIELD_DEFINITION.DROPDOWN_OPTIONS?.Select(x => new KeyValuePair<FieldDropdownOptionWrapper, string>(new FieldDropdownOptionWrapper { Option = x.OPTION_VALUE }, x.OPTION_DISPLAY ?? x.OPTION_VALUE)).ToList();
					if (fieldDropdownOptions == null)
					{
						fieldDropdownOptions = new List<KeyValuePair<FieldDropdownOptionWrapper, string>>();
					}
					// An empty option is put first unless one already exists, so the user can
					// clear the selection.
					if (!fieldDropdownOptions.Any(x => x.Value == string.Empty))
					{
						fieldDropdownOptions.Insert(0, new KeyValuePair<FieldDropdownOptionWrapper, string>(new FieldDropdownOptionWrapper(), string.Empty));
					}

                    // The initial selection comes from DROPDOWN_OPTION_VALUE, while changes are
                    // compared with and written to STRING_VALUE using ordinal comparison.
                    var renderView = SelectionInputEditRenderItemView<FieldDropdownOptionWrapper, string>.Create<FieldDropdownOptionWrapper, string>(entityRenderItem.RENDER_ITEM_LABEL, 
                                       new FieldDropdownOptionWrapper { Option = field.DROPDOWN_OPTION_VALUE?.OPTION_VALUE }, fieldDropdownOptions, 
                                       (option) => {

                                            if (!string.Equals(field.STRING_VALUE, option.Option, StringComparison.Ordinal))
                                            {
                                                modifiedRenderItemsTracker.AddModified(entityRenderItem);

                                                layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);

                                                // Dependent fields are notified only on a real
                                                // change, so their option lists are filtered again
                                                // from the new value.
                                                entityFieldDependencyCoordinator.FieldUpdated(field.FIELD_ID);
                                            }
                                           
                            field.STRING_VALUE = option.Option;
                        });

					renderView.Enabled = field.FIELD_DEFINITION.EDITABLE;
					renderView.HelpText = field.FIELD_DEFINITION.HELP_TEXT;
                    renderView.CanSearch = field.FIELD_DEFINITION.SEARCHABLE ?? false;
                    renderView.ValueConverter = new FuncConverter<KeyValuePair<FieldDropdownOptionWrapper, string>>(x => x.Key.Option);
					renderView.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
					renderView.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;

					validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderView, renderView);
					entityFieldDependencyCoordinator.RegisterRenderItem(field, renderView);

					// Sets the selection to the default; whether that runs the handler above
					// depends on the view.
					if (applyDefaultValues && field.FIELD_DEFINITION.DEFAULT_STRING_VALUE != null)
					{
						renderView.SetSelection(new FieldDropdownOptionWrapper { Option = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE });
					}

					result = renderView;
                    renderView.ValueView.AutomationId = AutomationIds.EditField(field.FIELD_ID);
                    break;

				case BL.FieldType.LOOKUP:
					return CreateLookupInputView(entityRenderItem);
			}

            // result is still null here for any field type other than dropdown, so the required
            // marker is skipped and the error view is returned.
            SetRequiredViewIsVisible(result, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return result ?? CreateErrorView(entityRenderItem);
		}
		#endregion

		#region LayoutRenderType.MULTISELECT
		/// <summary>
		/// Multi-select over the field's dropdown options; the stored selection is the
		/// STRING_VALUES list of option values.
		/// </summary>
		private EntityRenderItemView CreateMultiselectInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

			var fieldDropdownOptions = field.FIELD_DEFINITION.DROPDOWN_OPTIONS?.ToList().Select(x => new KeyValuePair<FieldDropdownOptionWrapper, string>(new FieldDropdownOptionWrapper { Option = x.OPTION_VALUE }, x.OPTION_DISPLAY ?? x.OPTION_VALUE)).ToList() ?? new List<KeyValuePair<FieldDropdownOptionWrapper, string>>();

            var renderView = new MultiSelectionEditRenderItemView<FieldDropdownOptionWrapper, string>
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Placeholder = entityRenderItem.RENDER_ITEM_LABEL,
                SelectedKeys = field.STRING_VALUES?.Select(x => new FieldDropdownOptionWrapper { Option = x })?.ToList(),
                ItemsSource = fieldDropdownOptions
            };

			renderView.AutomationId = field.FIELD_ID;
			renderView.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
			renderView.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;
            renderView.CanSearch = field.FIELD_DEFINITION.SEARCHABLE ?? false;
            renderView.ValueConverter = new FuncConverter<ItemHolder<FieldDropdownOptionWrapper>>(x => x.Item.Option);
            renderView.SelectionsChanged += (options) =>
			{
                if (HasChanged(options))
                {
                    modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
                }

                field.STRING_VALUES = options?.Select(o => o.Option).ToList();
			};
            // The closed view shows the stored values joined by commas; for example A and B show
            // as "A,B".
            if (field.STRING_VALUES?.Any() == true)
            {
                renderView.Value = string.Join(",", field.STRING_VALUES);
            }

            renderView.ValueView.IsEnabled = field.FIELD_DEFINITION.EDITABLE;
			renderView.HelpText = field.FIELD_DEFINITION.HELP_TEXT;
			validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderView, renderView);
			entityFieldDependencyCoordinator.RegisterRenderItem(field, renderView);

			// A non-empty default list replaces the selection on forms applying defaults.
			if (applyDefaultValues)
			{
				if (field.FIELD_DEFINITION.DEFAULT_STRING_VALUES?.Any() == true)
				{
					renderView.SetSelection(field.FIELD_DEFINITION.DEFAULT_STRING_VALUES.Select(x => new FieldDropdownOptionWrapper { Option = x }).ToList());
				}
			}

            SetRequiredViewIsVisible(renderView, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return renderView;

            // Order matters: the same options in a different order count as a change. A null
            // selection, or a count different from the stored list, also counts as changed.
            // Example: stored [A, B] and picked [B, A] give true.
            bool HasChanged(IEnumerable<FieldDropdownOptionWrapper> options)
            {
                if (options != null)
                {
                    if (options.Count() == (field.STRING_VALUES?.Count ?? 0))
                    {
                        for (int i = 0; i < options.Count(); i++)
                        {
                            if (!string.Equals(options.ElementAt(i).Option, field.STRING_VALUES[i], StringComparison.Ordinal))
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                }
                return true;
            }
        }
		#endregion

		#region LayoutRenderType.NUMBER
		/// <summary>
		/// Numeric entry stored as text: the numeric keyboard is a hint only, and the value stays
		/// in STRING_VALUE as typed.
		/// </summary>
		private EntityRenderItemView CreateNumberInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

			var result = new TextEditRenderItemView
			{
				IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY && field.FIELD_DEFINITION.EDITABLE,
				Keyboard = Keyboard.Numeric,
				Title = entityRenderItem.RENDER_ITEM_LABEL,
				Placeholder = entityRenderItem.RENDER_ITEM_LABEL,
				Value = field.STRING_VALUE,
				HelpText = field.FIELD_DEFINITION.HELP_TEXT,
				MaxLength = 255,
				IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN
			};

			result.ValueView.TabIndex = tabIndex++;
			result.AutomationId = AutomationIds.EditField(field.FIELD_ID);
			result.ValueTextChanged += (x) =>
			{
				if (x != field.STRING_VALUE)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
				}

				field.STRING_VALUE = x;
			};

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result, result);

            // As with text fields, a non-null default overrides any current value.
            if (applyDefaultValues && field.FIELD_DEFINITION.DEFAULT_STRING_VALUE != null)
			{
				result.Value = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;
			}

			SetFirstFocusViewIfNotSet(result.ValueView);
            SetRequiredViewIsVisible(result, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return result;
		}
		#endregion

		#region LayoutRenderType.PERCENT
		/// <summary>
		/// Percent entry with the same text storage and default rules as the number editor, but in
		/// its own view type.
		/// </summary>
		private EntityRenderItemView CreatePercentInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

			var result = new PercentEditRenderItemView
			{
				IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY && field.FIELD_DEFINITION.EDITABLE,
				Keyboard = Keyboard.Numeric,
				Title = entityRenderItem.RENDER_ITEM_LABEL,
				Placeholder = entityRenderItem.RENDER_ITEM_LABEL,
				Value = field.STRING_VALUE,
				HelpText = field.FIELD_DEFINITION.HELP_TEXT,
				MaxLength = 255,
				IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN
			};

			result.ValueView.TabIndex = tabIndex++;
			result.AutomationId = AutomationIds.EditField(field.FIELD_ID);
			result.ValueTextChanged += (x) =>
			{
				if (x != field.STRING_VALUE)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
                }

				field.STRING_VALUE = x;
			};

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result, result);

            if (applyDefaultValues && field.FIELD_DEFINITION.DEFAULT_STRING_VALUE != null)
			{
				result.Value = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;
			}

			SetFirstFocusViewIfNotSet(result.ValueView);
            SetRequiredViewIsVisible(result, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return result;
		}
		#endregion

		#region LayoutRenderType.RATING
		/// <summary>
		/// Star rating bounded by the definition's NUMERIC_RANGE; the stored decimal is cut to an
		/// int for display, so 3.7 shows as 3 and null shows as 0.
		/// </summary>
		private EntityRenderItemView CreateRatingInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

            var renderItemView = new RatingEditRenderItemView
            {
                IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY && field.FIELD_DEFINITION.EDITABLE,
				Title = entityRenderItem.RENDER_ITEM_LABEL,
				HelpText = field.FIELD_DEFINITION.HELP_TEXT,
				IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN,
				Minimum = field.FIELD_DEFINITION.NUMERIC_RANGE.MIN,
				Maximum = field.FIELD_DEFINITION.NUMERIC_RANGE.MAX,
				Value = (int)(field.DECIMAL_VALUE ?? 0m)
			};

			renderItemView.ValueView.TabIndex = tabIndex++;
			renderItemView.ValueChanged += (x) =>
			{
                // The rating is compared as a decimal, so a stored 3.7 against a pick of 3 counts
                // as a change.
                var fieldValue = (decimal)x;
                if (fieldValue != field.DECIMAL_VALUE)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
				}

				field.DECIMAL_VALUE = (decimal)x;
			};

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderItemView, renderItemView);

            if (applyDefaultValues)
			{
                if (field.FIELD_DEFINITION.DEFAULT_DECIMAL_VALUE.HasValue)
                {
                    // The default is applied only when the definition has one, cut to an int in
                    // the same way.
                    renderItemView.Value = (int)field.FIELD_DEFINITION.DEFAULT_DECIMAL_VALUE;
                }
			}

			SetFirstFocusViewIfNotSet(renderItemView.ValueView);
            SetRequiredViewIsVisible(renderItemView, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return renderItemView;
		}

		/// <summary>
		/// Whole-number entry handled exactly like the number editor, storing the text in
		/// STRING_VALUE.
		/// </summary>
		private EntityRenderItemView CreateIntegerInputView(EntityRenderItem entityRenderItem, int? min = null, int? max = null)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

			var result = new TextEditRenderItemView
			{
				IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY && field.FIELD_DEFINITION.EDITABLE,
				Keyboard = Keyboard.Numeric,
				Title = entityRenderItem.RENDER_ITEM_LABEL,
				Placeholder = entityRenderItem.RENDER_ITEM_LABEL,
				Value = field.STRING_VALUE,
				HelpText = field.FIELD_DEFINITION.HELP_TEXT,
				MaxLength = 255,
				IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN
            };

			result.ValueView.TabIndex = tabIndex++;
			result.ValueTextChanged += (x) =>
			{
				if (x != field.STRING_VALUE)
				{
					modifiedRenderItemsTracker.AddModified(entityRenderItem);

                    layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
				}

				field.STRING_VALUE = x;
			};

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result, result);

            if (applyDefaultValues && field.FIELD_DEFINITION.DEFAULT_STRING_VALUE != null)
			{
				result.Value = field.FIELD_DEFINITION.DEFAULT_STRING_VALUE;
			}

			SetFirstFocusViewIfNotSet(result.ValueView);
            SetRequiredViewIsVisible(result, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return result;
		}
		#endregion

		#region LayoutRenderType.DATES_TO_REMEMBER
		/// <summary>
		/// The view manages its own list of date fields; on each change that list replaces the
		/// render item's FIELDS before the item is marked modified.
		/// </summary>
		private DatesToRememberRenderItemView CreateDatesToRememberInputView(EntityRenderItem entityRenderItem)
		{
			var result = new DatesToRememberRenderItemView(fullObjectType, entityRenderItem);
			result.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
			result.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;

			result.OnModified += () =>
			{
				entityRenderItem.FIELDS = result.EntityFields;
				modifiedRenderItemsTracker.AddModified(entityRenderItem);
            };

			return result;
		}
		#endregion

		#region LayoutRenderType.IMAGE
		/// <summary>
		/// Image upload view; it needs at least one field, and the first field supplies the
		/// automation and validation id.
		/// </summary>
		private EntityRenderItemView CreateImageInputView(EntityRenderItem entityRenderItem)
		{
			if (entityRenderItem.FIELDS?.Any() != true)
			{
				return null;
			}

			var field = entityRenderItem.FIELDS.First();
			var result = new ImageEditView(fullObjectType.ObjectName, objectId, entityRenderItem, navigation);

            result.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
			result.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;
            result.AutomationId = AutomationIds.EditField(field.FIELD_ID);

            // Indexed by render id so uploads reported through OnFileAdded reach this view; a
            // later view with the same id replaces this one.
            imageEditViews[entityRenderItem.RENDER_ITEM_ID] = result;

			validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result, result);
            SetRequiredViewIsVisible(result, field, entityRenderItem.RENDER_ITEM_DEFINITION);

            return result;
		}
		#endregion

		#region LayoutRenderType.SIMPLE_PERMISSIONS
		/// <summary>
		/// Visibility editor over the VISIBLE_TO, VISIBLE_TEAM_ID and VISIBLE_USER_IDS fields; if
		/// any is missing, no view is shown.
		/// </summary>
		private EntityRenderItemView CreateSimplePermissionsInputView(EntityRenderItem entityRenderItem)
		{
            var visibleToField = entityRenderItem.FindField("VISIBLE_TO");
            var visibleTeamIdField = entityRenderItem.FindField("VISIBLE_TEAM_ID");
			var visibleUserIdsField = entityRenderItem.FindField("VISIBLE_USER_IDS");

			if (visibleToField == null || visibleTeamIdField == null || visibleUserIdsField == null)
			{
				return null;
			}

			// An empty visibility gets "EVERYONE" on forms applying defaults, and that counts as a
			// modification.
			if (string.IsNullOrEmpty(visibleToField.STRING_VALUE) && applyDefaultValues)
			{
				visibleToField.STRING_VALUE = "EVERYONE";
				modifiedRenderItemsTracker.AddModified(entityRenderItem);
			}

			var result = PermissionsEditRenderItemView.Create(entityRenderItem.RENDER_ITEM_LABEL, new PermissionsInfo
			{
				VISIBLE_TO = visibleToField.STRING_VALUE,
				VISIBLE_TEAM_ID = visibleTeamIdField.RECORD_VALUE?.RECORD_ID,
				VISIBLE_TEAM_NAME = visibleTeamIdField.STRING_VALUE,
				VISIBLE_USER_IDS = visibleUserIdsField.STRING_VALUE,
				VISIBLE_USER_NAMES = visibleUserIdsField.STRING_VALUES
			},
			(permissionsInfo) =>
			{
				// Every callback marks the item modified without comparing values. The team id
				// becomes a "Security.Team" record key, or null when no team is chosen.
				modifiedRenderItemsTracker.AddModified(entityRenderItem);

				visibleToField.STRING_VALUE = permissionsInfo.VISIBLE_TO;
				visibleTeamIdField.RECORD_VALUE = permissionsInfo.VISIBLE_TEAM_ID != null ? new CompositeRecordKey { RECORD_ID = (long)permissionsInfo.VISIBLE_TEAM_ID, RECORD_TYPE = "Security.Team" } : null;
				visibleUserIdsField.STRING_VALUE = permissionsInfo.VISIBLE_USER_IDS;

                layoutRulesCoordinator?.FieldUpdated(visibleToField.FIELD_ID);
                layoutRulesCoordinator?.FieldUpdated(visibleTeamIdField.FIELD_ID);
			});

            result.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
            result.IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY;

            return result;
		}
		#endregion

		#region LayoutRenderType.TAGS
		/// <summary>
		/// Tag editor whose suggestions come from the object type's tag list; each TagsChanged
		/// event marks the item modified, with no comparison, and stores a copy of the tags.
		/// </summary>
		private EntityRenderItemView CreateTagsInputView(EntityRenderItem entityRenderItem)
		{
			var field = entityRenderItem.FIELDS?.FirstOrDefault();
			if (field == null)
			{
				return null;
			}

            var renderItemView = new TagsEditRenderItemView(new EntityTagListDataSourceFactory(fullObjectType))
            {
                IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN,
                IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY,
                AutomationId = AutomationIds.EditField(field.FIELD_ID)
            };

			renderItemView.TagsInputView.FullObjectType = this.fullObjectType;
            renderItemView.TagsInputView.Tags = field.STRING_VALUES?.ToList() ?? new List<string>();
			renderItemView.TagsInputView.TagsChanged += (tags) =>
			{
				modifiedRenderItemsTracker.AddModified(entityRenderItem);

                layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
                field.STRING_VALUES = tags.ToList();
			};

            validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderItemView.TagsInputView, renderItemView);

            return renderItemView;
		}
		#endregion

		#region LayoutRenderType.ACTIVITY_SET
        /// <summary>
        /// Creates the shared activity-set coordinator once and adds it to the loadable views so
        /// LoadChildViews also loads it.
        /// </summary>
        private void CheckActivitySetrenderItemsCoordinator()
        {
            if (activitySetRenderItemsCoordinator == null)
            {
                activitySetRenderItemsCoordinator = new ActivitySetRenderItemsCoordinator(fullObjectType, objectId, navigation, isClone);
                loadableViews.Add(activitySetRenderItemsCoordinator);
            }
        }

		private EntityRenderItemView CreateActivitySetInputView(EntityRenderItem entityRenderItem)
		{
            CheckActivitySetrenderItemsCoordinator();

			return activitySetRenderItemsCoordinator.CreateActivitySetField(entityRenderItem);
		}
        /// <summary>
        /// Pipeline picker built by the activity-set coordinator; it returns a pair of the
        /// container view and the input view used for validation. A chosen pipeline is stored with
        /// record type "Pipeline" and its item's ToString as display text.
        /// </summary>
        private EntityRenderItemView CreatePipelineInputView(EntityRenderItem entityRenderItem)
        {
            CheckActivitySetrenderItemsCoordinator();

            var field = entityRenderItem.FIELDS?.FirstOrDefault();
            if (field == null)
            {
                return null;
            }
            var result = activitySetRenderItemsCoordinator.CreatePipelineField(entityRenderItem, (items, x) =>
                {
                    if (x != field.RECORD_VALUE?.RECORD_ID)
                    {
                        modifiedRenderItemsTracker.AddModified(entityRenderItem);

                        layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
                    }

                    if (x != null)
                    {
                        field.STRING_VALUE = items[x.Value].ToString();
                        field.RECORD_VALUE = new CompositeRecordKey { RECORD_ID = x.Value, RECORD_TYPE = "Pipeline" };
                    }
                    else
                    {
                        field.STRING_VALUE = null;
                        field.RECORD_VALUE = null;
                    }
                });

            result.Item1.AutomationId = AutomationIds.EditField(field.FIELD_ID);
            this.validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result.Item2, result.Item1);

            return result.Item1;
        }

        /// <summary>
        /// Pipeline stage picker from the same coordinator; only the stage record key is written,
        /// as "Pipeline.Stage", and a null selection clears it.
        /// </summary>
        private EntityRenderItemView CreatePipelineStageSetInputView(EntityRenderItem entityRenderItem)
        {
            var field = entityRenderItem.FIELDS?.FirstOrDefault();
            if (field == null)
            {
                return null;
            }

            CheckActivitySetrenderItemsCoordinator();

            var result = activitySetRenderItemsCoordinator.CreatePipelineStageField(entityRenderItem, (selectedPipelineStage) =>
                {
                    if (selectedPipelineStage != field.RECORD_VALUE?.RECORD_ID)
                    {
                        modifiedRenderItemsTracker.AddModified(entityRenderItem);

                        layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);
                    }

                    field.RECORD_VALUE = selectedPipelineStage != null 
                        ? new CompositeRecordKey { RECORD_ID = (long)selectedPipelineStage, RECORD_TYPE = "Pipeline.Stage" }
                        : null;

                    modifiedRenderItemsTracker.AddModified(entityRenderItem);
                });

            this.validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, result.Item2, result.Item1);
            result.Item1.AutomationId = AutomationIds.EditField(field.FIELD_ID);

            return result.Item1;
        }
        #endregion

        #region LayoutRenderType.TICKET_CC_BCC
                /// <summary>
                /// CC/BCC recipients are kept in the field's JSON as a list of recipients; a null
                /// JSON is treated as an empty list. Each tag's key is one recipient serialized to
                /// JSON and its label the recipient's ToString. A typed tag is accepted only if
                /// TryParseEmailRecipient can read it.
                /// </summary>
                private EntityRenderItemView CreateTicketCcBccInputView(EntityRenderItem entityRenderItem)
		{
            if (entityRenderItem.FIELDS?.Any() != true)
            {
                return null;
            }

			var field = entityRenderItem.FIELDS?.FirstOrDefault();

			var emailRecipients = (field.JSON ?? "[]").JsonToObject<List<EmailRecipient>>();

            var renderItemView = new TagsEditRenderItemView(new RecipientTagListDataSourceFactory { ObjectName = 
                                                            "Contact" }, (x) => TryParseEmailRecipient(x, out _))
            {
                Placeholder = entityRenderItem.RENDER_ITEM_LABEL,
                IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN,
                IsEnabled = !entityRenderItem.RENDER_ITEM_DEFINITION.READ_ONLY,
                AutomationId = AutomationIds.EditField(field.FIELD_ID)
            };

            renderItemView.TagsInputView.TagSeparators = new char[] { }; // no comma as its an email format
            // Keys and labels are built from the same list in the same order, so tag i's key
            // belongs to label i.
            renderItemView.TagsInputView.TagKeys = emailRecipients.Select(x => x.ObjectToJson()).ToList();
            renderItemView.TagsInputView.Tags = emailRecipients.Select(x => x.ToString()).ToList();
			renderItemView.TagsInputView.MaximumTagLength = Constants.MAXIMUM_EMAIL_TAG_LENGTH;

            renderItemView.TagsInputView.TagsChanged += (tags) =>
			{
                modifiedRenderItemsTracker.AddModified(entityRenderItem);

                layoutRulesCoordinator?.FieldUpdated(field.FIELD_ID);

                // The list is rebuilt from all tag keys on every change, skipping any key that
                // cannot be parsed, and saved back as JSON.
                var tagKeys = renderItemView.TagsInputView.TagKeys.ToList();

                var emailRecipients = new List<EmailRecipient>();
                foreach (var tagKey in tagKeys)
                {
                    if (TryParseEmailRecipient(tagKey, out var recipient))
                    {
                        emailRecipients.Add(recipient);
                    }
                }

                field.JSON = Newtonsoft.Json.JsonConvert.SerializeObject(emailRecipients);
			};
            
            this.validationCoordinator.Register(entityRenderItem.RENDER_ITEM_ID, field.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, renderItemView.TagsInputView, renderItemView);

            return renderItemView;


            // A tag key is read as a JSON recipient first. If that throws and the key is a plain
            // email string, it becomes a recipient with only EMAIL set. Anything else fails with a
            // null recipient.
            static bool TryParseEmailRecipient(string tagKey, out EmailRecipient emailRecipient)
            {
                try
                {
                    emailRecipient = tagKey.JsonToObject<EmailRecipient>();
                    return true;
                }
                catch when (tagKey.IsEmail())
                {
                    emailRecipient = new EmailRecipient { EMAIL = tagKey };
                    return true;
                }
                catch
                {
                    emailRecipient = null;
                    return false;
                }
            }
        }
        #endregion

        #endregion
    }
}
