/*
 * Shows one record, identified by its object type and id, as a header plus tabbed segments for
 * details, related items, milestones and activities. LoadModel fetches the record and asks the API
 * only for the selected tab's data. Any other tab's info stays null until RenderSegmentContents
 * fetches it on a background task and triggers a fresh render. Toolbar items are rebuilt on every
 * tab render: first the tab's own primary actions, then an overflow menu driven by permission
 * flags and server action items in Model.HEADER_INFO. Actions that change data run inside
 * DialogPresenter.ExecuteWithRetry and then send a ReloadOptions message on
 * Messaging_ScreenChanged. ShouldReload handles those messages by patching or clearing parts of
 * Model and re-rendering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.SAL;
using NorvoNo.SAL.Managers;
using NorvoNo.SAL.RecordEditors;
using NorvoNo.Screens;
using NorvoNo.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NorvoNo
{
	/// <summary>
	/// Overrides the DetailsPageBase hooks for loading, header, segments, stages and reloads. Model
	/// is null until LoadModel succeeds, so most members read it through null-conditional access
	/// and treat a missing value as false or empty.
	/// </summary>
	public class DetailsPage : DetailsPageBase
	{
		/// <summary>
		/// Set only in the constructor. It is passed to every API call and compared against
		/// incoming ReloadOptions to decide whether a message is about this record.
		/// </summary>
		public long ObjectId { get; }

		public override string AnalyticsScreenName { get; protected set; }

		/// <summary>
		/// Built in LoadModel from a localized template and the singular type label. It stays null
		/// until a load succeeds, and OnDelete shows it in its confirmation dialog.
		/// </summary>
		public string DeleteConfirmationMessage { get; private set; }

		/// <summary>
		/// Replaced as a whole by LoadModel, or by ShouldReload when a message carries a Detail.
		/// Its tab info members are set to null to force the next render of that tab to fetch it
		/// again.
		/// </summary>
		public Detail Model { get; private set; }

		/// <summary>
		/// Applied by RenderSegmentsView only while the segments view has no selection, so a tab
		/// the user already picked is kept across re-renders.
		/// </summary>
		public DetailTabType DefaultSelectedTabType { get; set; }

        /// <summary>
        /// Each processor turns one tab's info into a view. All four are built in Initialize with
        /// the same type, id and Navigation, and are nulled in Cleanup, which is why the render
        /// code checks them for null.
        /// </summary>
        private DetailTabInfoProcessor detailTabInfoProcessor;
        private RelatedTabInfoProcessor relatedTabInfoProcessor;
        private MilestoneTabInfoProcessor milestoneTabInfoProcessor;
        private ActivityTabInfoProcessor activityTabInfoProcessor;

        /// <summary>
        /// Raised from RenderSegmentContents with the tab that is actually rendered. That value may
        /// be Details rather than the requested tab when the server's tab list excludes the
        /// requested one.
        /// </summary>
        public event Action<DetailTabType?> SelectedDetailTabChanged;

		/// <summary>
		/// The optional placeholder header is handed to RenderPlaceholders through Initialize, so
		/// the header can show something before LoadModel has run.
		/// </summary>
		public DetailsPage(FullObjectType fullObjectType, long id, DetailHeaderInfo placeholderDetailHeaderInfo = null) : base(fullObjectType, id)
		{
			// Falls back to an empty string when ToAnalyticsName returns null.
			AnalyticsScreenName = fullObjectType.ToAnalyticsName("Details") ?? "";
			ObjectId = id;
            // The general attachment helper is given false and is used by the File branch of
            // ShowAddRelatedOptions. The avatar helper below is given true.
            fileAttachmentHelper = new FileAttachmentHelper(false);
			// The avatar helper gets one extra action labelled with the avatar delete text.
			// Choosing it calls ModifyAvatar with null data, which takes that method's delete
			// branch instead of uploading.
			avatarFileAttachmentHelper = new FileAttachmentHelper(true, new List<KeyValuePair<AutomatableResourceName, Action>>
			{
				new KeyValuePair<AutomatableResourceName, Action>(new AutomatableResourceName(ResourceName.Alrivan_AvatarDeleteText),  async () =>
				{
					await ModifyAvatar(null, null);
				})
			});

			Initialize(placeholderDetailHeaderInfo);
		}

	    private FileAttachmentHelper fileAttachmentHelper;

		private FileAttachmentHelper avatarFileAttachmentHelper;

	    /// <summary>
	    /// Leads and contacts keep their email under different field ids. GetEmailAddressForRecord
	    /// picks between these two constants by object name.
	    /// </summary>
	    private const string LEAD_EMAIL_FIELD_ID = "EMAIL";
		private const string CONTACT_EMAIL_FIELD_ID = "EMAIL_ADDRESS";

	    /// <summary>
	    /// Runs from the constructor after the two file helpers exist. It needs FullObjectType,
	    /// ObjectId and Navigation to be available before the processors are built.
	    /// </summary>
	    private void Initialize(DetailHeaderInfo placeholderDetailHeaderInfo)
		{
            detailTabInfoProcessor = new DetailTabInfoProcessor(FullObjectType, ObjectId, Navigation);
            relatedTabInfoProcessor = new RelatedTabInfoProcessor(FullObjectType, ObjectId, Navigation);
            milestoneTabInfoProcessor = new MilestoneTabInfoProcessor(FullObjectType, ObjectId, Navigation);
            activityTabInfoProcessor = new ActivityTabInfoProcessor(FullObjectType, ObjectId, Navigation);

            RenderPlaceholders(placeholderDetailHeaderInfo);
		}

		/// <summary>
		/// Each helper and processor is cleaned up and then set to null. This is why later renders
		/// or callbacks find them null and produce empty content. Setting the event to null drops
		/// every subscriber delegate.
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();
			fileAttachmentHelper?.Cleanup();
			fileAttachmentHelper = null;

			avatarFileAttachmentHelper?.Cleanup();
			avatarFileAttachmentHelper = null;
            SelectedDetailTabChanged = null;
            detailTabInfoProcessor?.Cleanup();
            detailTabInfoProcessor = null;

            relatedTabInfoProcessor?.Cleanup();
            relatedTabInfoProcessor = null;

            milestoneTabInfoProcessor?.Cleanup();
            milestoneTabInfoProcessor = null;

            activityTabInfoProcessor?.Cleanup();
            activityTabInfoProcessor = null;
        }

		/// <summary>
		/// Returns true only when the API call succeeds. The four tab flags ask for exactly one
		/// tab: a null tab or Details sets the details flag, and any other tab sets only its own
		/// flag. For example, Related passes false, true, false, false.
		/// </summary>
		protected override bool LoadModel(DetailTabType? detailTabType)
		{
			try
			{
				Model = API.GetDetails(
					AlrivanServices.UserSettings.ApiKey,
					FullObjectType,
					ObjectId, true,
					detailTabType == null || detailTabType == DetailTabType.Details, 
					detailTabType == DetailTabType.Related,
					detailTabType == DetailTabType.Activity,
					detailTabType == DetailTabType.Milestone);

				// Built only after a successful fetch, so a failed load leaves the previous
				// message in place.
				DeleteConfirmationMessage = string.Format(ResourceName.Alrivan_EntityAction_DeleteMessage.ToLocalized(),
					FullObjectType.ToSingularLabel());

				// Runs synchronously inside LoadModel, so LoadModel does not return until any
				// pipeline data has been loaded.
				PreloadDataRing();

				return true;
			}
			catch (RecordNotFoundException)
			{
				// The not-found dialog is posted to the main thread. Dismissing it pops this page.
				// LoadModel still returns false immediately, without waiting for the dialog.
				Device.BeginInvokeOnMainThread(() =>
				{
					AlrivanServices.DialogPresenter.Show(ResourceName.Alrivan_RecordNotFoundTitle.ToLocalized(), FullObjectType.ToSingularLabel() + " " + ResourceName.Alrivan_DeletedText.ToLocalized(),
						async () =>
						{
							await Navigation.PopAsync();
						});
				});

				return false;
			}
		    catch (Exception)
		    {
		        // Any other failure also returns false, and no message is shown.
		        return false;
		    }
		}

	    /// <summary>
	    /// Applies only when the header carries both PIPELINE_ID and STAGE_ID fields. In that case
	    /// it loads the ActivitySet and PipelineStage collections, blocking on each with
	    /// GetAwaiter().GetResult().
	    /// </summary>
	    private void PreloadDataRing()
		{
			if (Model?.HEADER_INFO?.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "PIPELINE_ID")) != null &&
			    Model?.HEADER_INFO?.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "STAGE_ID")) != null)
			{
				AlrivanServices.DataRing.GetAll<ActivitySet>(false).GetAwaiter().GetResult();
				AlrivanServices.DataRing.GetAll<PipelineStage>(false).GetAwaiter().GetResult();
			}
		}

        protected override void RenderDetailHeader(DetailsHeaderView detailHeaderView)
		{
			// The header view renders first, and Title is then copied from it. Later code reads
			// Title as the record's display name, for example in lookup preloads and email
			// recipients.
			detailHeaderView.RenderDetailHeaderInfo(Model?.HEADER_INFO);
			Title = detailHeaderView.Title;

            // A recognizer is added only when none exists yet. Without this check, every header
            // re-render would stack another tap handler on the avatar.
            if (!detailHeaderView.AvatarView.GestureRecognizers.Any())
            {
                detailHeaderView.AvatarView.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Command(() => { OnAvatarTapped(detailHeaderView); })
                });
            }

            if (!detailHeaderView.FollowingView.GestureRecognizers.Any())
            {
                // Follow and unfollow are handed to EntityActionHelper with FollowUpdated as the
                // callback. That callback redraws the header from Model.HEADER_INFO.
                detailHeaderView.FollowingView.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Command(() => { EntityActionHelper.FollowUnFollow(AlrivanServices.DialogPresenter, Model.HEADER_INFO, new RelatedObject(FullObjectType, ObjectId), FollowUpdated); })
                });
            }
        }

        /// <summary>
        /// Starts from the base class's default tab list. When the server sends TAB_OPTIONS, that
        /// list replaces the default, and any name that Enum.TryParse rejects is dropped. Because
        /// this TryParse overload is case-sensitive, ["Details", "Related", "Foo"] becomes
        /// [Details, Related], and "details" would be dropped.
        /// </summary>
        protected override void RenderSegmentsView(SegmentsView<DetailTabType?> segmentsView)
		{
			var tabOptions = GetDetailTabOptions();
			//If TAB_OPTIONS has values, that means there is an updated list from the server.
			if (Model?.TAB_OPTIONS != null)
			{
				tabOptions = new List<DetailTabType>();
				foreach (var t in Model.TAB_OPTIONS)
				{
					if (Enum.TryParse(t, out DetailTabType detailType))
					{
						tabOptions.Add(detailType);
					}
				}
			}

            // The tabs are rendered before a default selection is applied, so the selection can
            // refer to one of the rendered tabs.
            RenderTabs(tabOptions);

            if (segmentsView.SelectedSegment == null)
            {
                segmentsView.SelectedSegment = DefaultSelectedTabType;
            }
		}

        protected override void TrackTabNavigation(DetailTabType? detailTabType)
		{
            // A tab change is reported to AppCenterHelper only when a tab is actually selected.
            if (detailTabType.HasValue)
            {
                AppCenterHelper.TrackNavToDetailEvent(FullObjectType.ObjectType, ObjectId, FullObjectType.ObjectName, detailTabType.Value);
            }
		}

		/// <summary>
		/// Toolbar items are cleared first because each tab branch adds its own set. If the
		/// server's TAB_OPTIONS does not contain the requested tab name (compared ignoring case),
		/// the page falls back to Details and moves the segment selection to match.
		/// </summary>
		protected override async void RenderSegmentContents(DetailTabType? detailTabType, ContentView contentView)
		{
			if (Model != null)
			{
				ToolbarItems.Clear();

				if (Model.TAB_OPTIONS != null && !Model.TAB_OPTIONS.Contains(detailTabType?.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					detailTabType = DetailTabType.Details;
					SegmentsView.SelectedSegment = detailTabType;
				}

				// Subscribers are told the tab after any fallback, so they always see the tab
				// whose content is about to be drawn.
				SelectedDetailTabChanged?.Invoke(detailTabType);

				if (detailTabType == DetailTabType.Details)
				{
					// Lazy fetch, repeated for every tab below. A downloading indicator is shown,
					// and the API is called on a thread-pool task with only this tab's flag. The
					// result is stored in Model. On success RenderContents is called to draw the
					// tab from the filled Model; on an exception the oops view is shown.
					if (Model.DETAIL_TAB_INFO == null)
					{
						contentView.Content = CreateTabDownloadingIndicator();
						if (await Task.Run(() =>
						{
							try
							{
								 Model.DETAIL_TAB_INFO = API.GetDetails(AlrivanServices.UserSettings.ApiKey, FullObjectType, ObjectId, withDetailTab: true)?.DETAIL_TAB_INFO;
								 return true;
							}
							catch (Exception)
							{
								 return false;
							}
						}))
						{
							RenderContents();
						}
						else
						{
							contentView.Content = CreateOopsMessageView();
						}
					}
					else if (detailTabInfoProcessor != null)
					{
                        // The processor's edit and email permissions and its title are refreshed
                        // from the current Model on every render, before the view is created.
                        detailTabInfoProcessor.CanEdit = Model.HEADER_INFO.CAN_EDIT;
                        detailTabInfoProcessor.CanSendEmail = CanSendEmail;
                        detailTabInfoProcessor.RecordTitle = Title;
						contentView.Content = detailTabInfoProcessor.CreateView(Model.DETAIL_TAB_INFO);
						// Adds the primary actions for this tab, which in turn add the shared
						// overflow menu.
						RenderDetailTabToolbarItems();
					}
					else
					{
						// Reached only after Cleanup has nulled the processor; the content is
						// emptied.
						contentView.Content = null;
					}
				}
				else if (detailTabType == DetailTabType.Related)
				{
					if (Model.RELATED_TAB_INFO == null)
					{
						contentView.Content = CreateTabDownloadingIndicator();
						if (await Task.Run(() =>
						{
							try
							{
								 Model.RELATED_TAB_INFO = API.GetDetails(AlrivanServices.UserSettings.ApiKey, FullObjectType, ObjectId, withRelatedTab: true)?.RELATED_TAB_INFO;
								 return true;
							}
							catch (Exception)
							{
								 return false;
							}
						}))
						{
							RenderContents();
						}
						else
						{
							contentView.Content = CreateOopsMessageView();
						}
					}
					else
					{
						// After Cleanup the processor is null, so the content becomes null. The
						// add button is still requested, but only when a related section allows
						// adding.
						contentView.Content = relatedTabInfoProcessor?.CreateView(Model.RELATED_TAB_INFO);
						RenderAddRelatedTabToolbarItems();
					}
				}
				else if (detailTabType == DetailTabType.Milestone)
				{
					if (Model.MILESTONE_TAB_INFO == null)
					{
						contentView.Content = CreateTabDownloadingIndicator();
						if (await Task.Run(() =>
						{
							try
							{
								 Model.MILESTONE_TAB_INFO = API.GetDetails(AlrivanServices.UserSettings.ApiKey, FullObjectType, ObjectId, withMilestoneTab: true)?.MILESTONE_TAB_INFO;
								 return true;
							}
							catch (Exception)
							{
								 return false;
							}
						}))
						{
							RenderContents();
						}
						else
						{
							contentView.Content = CreateOopsMessageView();
						}
					}
					else
					{
						contentView.Content = milestoneTabInfoProcessor?.CreateView(Model.MILESTONE_TAB_INFO);
						// The add button is added unconditionally here. ShowAddNewMilestone then
						// acts only when this record is a Project.
						RenderAddMilestoneTabToolbarItems();
					}
				}
				else if (detailTabType == DetailTabType.Activity)
				{
					if (Model.ACTIVITY_TAB_INFO == null)
					{
						contentView.Content = CreateTabDownloadingIndicator();
						if (await Task.Run(() =>
						{
							try
							{
                                Model.ACTIVITY_TAB_INFO = API.GetDetails(AlrivanServices.UserSettings.ApiKey, FullObjectType, ObjectId, withActivityTab: true)?.ACTIVITY_TAB_INFO;
								 return true;
							}
							catch (Exception)
							{
								 return false;
							}
						}))
						{
							RenderContents();
						}
						else
						{
							contentView.Content = CreateOopsMessageView();
						}
					}
					else
					{
						contentView.Content = activityTabInfoProcessor?.CreateView(Model.ACTIVITY_TAB_INFO);
						// The add button opens a picker built from the activity tab's ADD_OPTIONS,
						// so it depends on the tab info fetched above.
						RenderAddActivitiesTabToolbarItems();
					}
				}
			}
		}

		/// <summary>
		/// Primary toolbar items for the details tab, checked in order: edit, mark complete,
		/// convert opportunity, convert lead. RenderToolbarItems then appends the overflow menu.
		/// </summary>
		private void RenderDetailTabToolbarItems()
		{
			if (Model.HEADER_INFO.CAN_EDIT)
			{
				ToolbarItems.Add(new ToolbarItem
				{
					AutomationId = AutomationIds.Details_EditButton,
					IconImageSource = SvgImageSource.FromSvgFile("edit_black_24dp.svg", new Size(24, 24), false, tint: PresentationTheme.CustomAppTheme.TransparentToolbarItemColor),
					Text = ResourceName.Alrivan_Edit.ToLocalized(),
					Command = new Command(OnEdit)
				});
			}

			// Offered only for Task records that are editable and not yet complete, as computed by
			// CanCompleteTask.
			if (string.Equals(FullObjectType.ObjectName, "Task", StringComparison.OrdinalIgnoreCase) && CanCompleteTask)
			{
				ToolbarItems.Add(new ToolbarItem
				{
					Text = ResourceName.Tasks_MarkAsCompleteText.ToLocalized(),
					IconImageSource = ImageSource.FromFile(Device.RuntimePlatform == "iOS" ? "check.png" : "task_done"),
					Command = new Command(async () =>
					{
						await SetTaskCompletion(ObjectId, true);
					})
				});
			}

            if (string.Equals(FullObjectType.ObjectName, "Opportunity", StringComparison.OrdinalIgnoreCase) &&
                CanConvertOpportunity)
            {
                ToolbarItems.Add(new ToolbarItem
                {
                    Text = ResourceName.OpportunityConvert_ConvertButtonText.ToLocalized(),
                    IconImageSource = SvgImageSource.FromSvgFile("ConvertOppToProject.svg", new Size(24, 24), false, tint: PresentationTheme.CustomAppTheme.TransparentToolbarItemColor),
                    Command = new Command(async () =>
                    {
                        // Navigation happens only when the loaded model has a positive record id.
                        if (Model?.RECORD_ID > 0)
                        {
                            var relatedObject = new RelatedObject(ObjectType.Opportunity, Model.RECORD_ID);
                            await Navigation.NavigateToEditorPage(new OpportunityConversionPage(new OpportunityConversionViewModel
                            {
                                RelatedObject = relatedObject,
                                ObjectID = relatedObject.ObjectId
                            }));
                        }
                    })
                });
            } 

			// Only the permission result is needed here, so the label from CanConvertLead is
			// discarded.
			if (string.Equals(FullObjectType.ObjectName, "Lead", StringComparison.OrdinalIgnoreCase) && CanConvertLead(out _))
			{
				ToolbarItems.Add(new ToolbarItem
				{
					Text = ResourceName.LeadConvert_ConvertButtonText.ToLocalized(),
					IconImageSource = TintedImageSource.FromFile(Device.RuntimePlatform == "iOS" ? "lead_convert.png" : "ic_convert_lead.png", PresentationTheme.CustomAppTheme.TransparentToolbarItemColor),
					Command = new Command(async () =>
					{
						await NavigateToConvertLead();
					})
				});
			}

			RenderToolbarItems();
		}

		/// <summary>
		/// The lead is first validated on the server inside ExecuteWithRetry. If it is valid, the
		/// conversion page opens. If not, the edit page opens with the validation results
		/// preloaded, so the failing fields can be fixed first. When the retry wrapper reports
		/// failure, nothing is opened.
		/// </summary>
		private async Task NavigateToConvertLead()
		{
			if (Model?.RECORD_ID > 0)
			{
			    var relatedObject = new RelatedObject(ObjectType.Lead, Model.RECORD_ID);

			    EntityValidation validation = null;

				if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
				{
				    validation = API.ValidateEntity(AlrivanServices.UserSettings.ApiKey,
				        new FullObjectType(ObjectType.Lead), Model.RECORD_ID);
                }))
				{
				    if (validation.IS_VALID)
				    {
				        await Navigation.NavigateToEditorPage(new LeadConversionPage(
				            new LeadConversionViewModel {RelatedObject = relatedObject, ObjectID = relatedObject.ObjectId}));
				    }
				    else
				    {
				        await Navigation.NavigateToEdit(new NavigateToEditOptions
				        {
				            NavigateToObject = relatedObject,
				            NavigateToDetailsWhenDone = false,
				            PreloadedValidationResults = validation.VALIDATION_RESULTS
				        });
                    }
			    }
			}
		}

		/// <summary>
		/// The add button is skipped unless at least one related section has CAN_ADD. In that case
		/// the overflow menu is not added either.
		/// </summary>
		private void RenderAddRelatedTabToolbarItems()
		{
			if (!CanAddRelated) return;

			ToolbarItems.Add(FormThemes.AddNewToolbarItem(ResourceName.Alrivan_ActivityAdd.ToLocalized(), new Command(ShowAddRelatedOptions)));

            RenderToolbarItems();
		}

		private void RenderAddMilestoneTabToolbarItems()
		{
			ToolbarItems.Add(FormThemes.AddNewToolbarItem(ResourceName.Alrivan_ActivityAdd.ToLocalized(), new Command(ShowAddNewMilestone)));

            RenderToolbarItems();
		}

		private void RenderAddActivitiesTabToolbarItems()
		{
			ToolbarItems.Add(FormThemes.AddNewToolbarItem(ResourceName.Alrivan_ActivityAdd.ToLocalized(), new Command(ShowAddActivityOptions)));

            RenderToolbarItems();
		}

		/// <summary>
		/// Builds the overflow menu in a fixed order. Each entry depends on a header permission, a
		/// server action menu item or a user setting. AddOverflowToolbarItems is called only when
		/// at least one entry qualifies, so a read-only record gets no overflow menu at all.
		/// </summary>
		private void RenderToolbarItems()
		{
			var overflowItems = new List<ToolbarItem>();

			if (Model.HEADER_INFO.CAN_DELETE)
			{
				overflowItems.Add(new ToolbarItem
				{
					Text = ResourceName.Alrivan_Delete.ToLocalized(),
					Command = new Command(OnDelete)
				});
			}

			if (CanSetPricebook)
			{
				overflowItems.Add(new ToolbarItem
				{
					Text = ResourceName.Alrivan_LinkedObjectAddProduct.ToLocalized(),
					Command = new Command(() =>
					{
						// Passing true means the picker only assigns a pricebook. No line item
						// editor follows.
						SetPricebook(true);
					})
				});
			}

		    if (CanSendEmail)
		    {
		        overflowItems.Add(new ToolbarItem
		        {
		            Text = ResourceName.Entity_Action_Menu_Send_Email.ToLocalized(),
		            Command = new Command(async () =>
		            {
		                // The record itself is the recipient, and no attachments are added. For
		                // Email records, GetEmailRecipientForRecord leaves the address null.
		                await Navigation.NavigateToSendEmail(GetEmailRecipientForRecord(), Array.Empty<EmailFileAttachment>());
		            })
		        });
            }

			// The menu label comes from the server action item, and the command flips the current
			// state. A completed task is marked incomplete, and an incomplete one is marked
			// complete.
			if (CanMarkTaskStatus(out var taskStatusMenuLabel))
			{
				overflowItems.Add(new ToolbarItem
				{
					Text = taskStatusMenuLabel,
					Command = new Command(async () =>
					{
						await SetTaskCompletion(ObjectId, !IsTaskComplete);
					})
				});
			}

			if (CanChangeOwner)
			{
				overflowItems.Add(new ToolbarItem
				{
					Text = ResourceName.Entity_Action_Menu_Change_Record_Owner.ToLocalized(),
					Command = new Command(ChangeRecordOwner)
				});
			}

			if (CanClone)
			{
				overflowItems.Add(new ToolbarItem
				{
					Text = CloneLabel,
					Command = new Command(CloneEntity)
				});

			    // Complete-and-clone is nested under the clone check. It therefore needs clone
			    // permission and also an editable, incomplete Task.
			    if (FullObjectType.ObjectType == ObjectType.Task && CanCompleteTask)
			    {
			        overflowItems.Add(new ToolbarItem
			        {
			            Text = ResourceName.Entity_Action_Menu_Task_Complete_Clone.ToLocalized(),
			            Command = new Command(CompleteTaskAndCloneEntity)
			        });
                }
			}

			if (CanSendEmailDocumentMerge(out var sendEmailDocumentMergeLabel))
			{
				overflowItems.Add(new ToolbarItem
				{
					Text = sendEmailDocumentMergeLabel,
					Command = new Command(OnSendEmailDocument)
				});
			}

			if (CanGenerateMergeDocument)
			{
				overflowItems.Add(new ToolbarItem
				{
					Text = GenerateMergeDocumentLabel,
					Command = new Command(GenerateMergeDocument)
				});
			}

			if (CanChangeToLead(out var changeToLeadMenuItemLabel))
			{
				overflowItems.Add(new ToolbarItem
				{
					Text = changeToLeadMenuItemLabel,
					Command = new Command(() =>
					{
						ChangeTo(new FullObjectType(ObjectType.Lead));
					})
				});
			}

			if (CanChangeToContact(out var changeToContactMenuItemLabel))
			{
				overflowItems.Add(new ToolbarItem
				{
					Text = changeToContactMenuItemLabel,
					Command = new Command(() =>
					{
						ChangeTo(new FullObjectType(ObjectType.Contact));
					})
				});
			}

			if (CanAddOpportunity(out var canAddOpportunityLabel))
			{
				// Each add-new entry is built by AppendAddNewEntityForEntityOption. That method
				// decides which fields to preload and whether to link the new record back to this
				// one.
				AppendAddNewEntityForEntityOption(overflowItems, new FullObjectType(ObjectType.Opportunity), canAddOpportunityLabel);
			}
			
			if (CanAddProject(out var canAddProjectLabel))
			{
				AppendAddNewEntityForEntityOption(overflowItems, new FullObjectType(ObjectType.Project), canAddProjectLabel);
			}

			if (CanAddContact(out var canAddContactLabel))
			{
				AppendAddNewEntityForEntityOption(overflowItems, new FullObjectType(ObjectType.Contact), canAddContactLabel);
			}

			if (CanAddTicket(out var canAddNewTicketLabel))
			{
				// Ticket is identified by object name here, not by an ObjectType member.
				AppendAddNewEntityForEntityOption(overflowItems, new FullObjectType("Ticket"), canAddNewTicketLabel);
			}

			if (HasCustomButtons)
			{
				overflowItems.Add(new ToolbarItem
				{
					Text = ResourceName.Alrivan_CustomButtonMenu.ToLocalized(),
					Command = new Command(ShowCustonButtonOptions)
				});
			}

			if (overflowItems.Any())
			{
				// Uses an extension on this page to put the collected items into the overflow
				// menu.
				this.AddOverflowToolbarItems(overflowItems.ToArray());
			}
		}

		/// <summary>
		/// The merge page is shown first, then its applied result is awaited. A null response ends
		/// the flow. Otherwise the generated file is attached by its server FILE_ID and FILE_SIZE
		/// with an empty byte array, and the email editor opens with no recipient.
		/// </summary>
		private async void OnSendEmailDocument()
		{
			var mergeDocumentViewModel = MergeDocumentViewModel.Create(FullObjectType, ObjectId, false);
			var page = new MergeDocumentPage(mergeDocumentViewModel);
			await Navigation.NavigateToEditorPage(page);

		    var mergeResponse = await page.ApplyMergeDocumentAsync();
			if (mergeResponse != null)
			{
				var mergeDocument = new EmailFileAttachment(mergeResponse.FILE_NAME, mergeResponse.CONTENT_TYPE, Array.Empty<byte>())
					{
						FileAttachmentId = mergeResponse.FILE_ID,
						FileSizeBytes = mergeResponse.FILE_SIZE
					};

				await Navigation.NavigateToSendEmail(null, mergeDocument);
			}
		}

		private async void ShowCustonButtonOptions()
		{
			// The custom button list comes straight from the header and may be null when the model
			// or header is missing.
			await Navigation.ShowCustomButtons(FullObjectType, ObjectId, Model?.HEADER_INFO?.CUSTOM_BUTTONS);
		}

		private async void ChangeTo(FullObjectType fullObjectType)
		{
			// The page receives both the current type and the target type, together with this
			// record's id.
			await Navigation.NavigateToEditorPage(new EditConvertToPage(FullObjectType, ObjectId, fullObjectType, null));
		}

	    /// <summary>
	    /// For Task clones, PERCENT_COMPLETE is reset to "0" and STATUS to NOT STARTED, so the copy
	    /// starts unfinished. Every other type returns null, and the clone keeps the source values.
	    /// </summary>
	    private List<EntityField> GetCloneEntityPreloadedFields()
	    {
            if (FullObjectType.ObjectType == ObjectType.Task)
            {
                return new List<EntityField>
                {
                    new EntityField{FIELD_ID = "PERCENT_COMPLETE", STRING_VALUE = "0"},
                    new EntityField { FIELD_ID = "STATUS", STRING_VALUE = "NOT STARTED", DROPDOWN_OPTION_VALUE = new DropdownOption { OPTION_VALUE = "NOT STARTED" } }
                };
	        }

	        return null;
	    }

	    /// <summary>
	    /// By default, no fields are preloaded and the new record is linked to this one.
	    /// Organisation pages instead preload ORGANISATION_ID as a lookup to this record, using
	    /// Title as its display text. A Ticket created from a Contact drops the link and preloads
	    /// CONTACT_ID instead.
	    /// </summary>
	    private (List<EntityField>, RelatedObject) GetAddNewEntityPreloadedFields(FullObjectType otherObjectType)
	    {
            List<EntityField> preloadedFields = null;
	        RelatedObject linkParentObject = new RelatedObject(FullObjectType, ObjectId);
            if (FullObjectType.ObjectType == ObjectType.Organisation)
            {
	            preloadedFields = new List<EntityField>
	            {
                    new EntityField
                    {
                        FIELD_ID = "ORGANISATION_ID",
                        STRING_VALUE = Title,
	                    RECORD_VALUE = new CompositeRecordKey
	                    {
	                        RECORD_ID = ObjectId,
	                        RECORD_TYPE = FullObjectType.ObjectName
	                    }
                    }
                };
	        }
	        else if (FullObjectType.ObjectType == ObjectType.Contact && string.Equals(otherObjectType.ObjectName, "Ticket", StringComparison.OrdinalIgnoreCase))
	        {
	            linkParentObject = null;
	            preloadedFields = new List<EntityField>
	            {
	                new EntityField
	                {
	                    FIELD_ID = "CONTACT_ID",
	                    STRING_VALUE = Title,
	                    RECORD_VALUE = new CompositeRecordKey
	                    {
	                        RECORD_ID = ObjectId,
	                        RECORD_TYPE = FullObjectType.ObjectName
	                    }
	                }
	            };
            }

	        return (preloadedFields, linkParentObject);
        }

	    private void AppendAddNewEntityForEntityOption(List<ToolbarItem> overflowItems, FullObjectType otherObjectType, string label)
	    {
	        // Id 0 is used throughout this page for a record that does not exist yet.
	        var navigationObject = new RelatedObject(otherObjectType, 0);

	        // The preloads are computed when the menu is built, not when it is tapped. They
	        // therefore capture Title as it was at build time.
	        var (preloadedFields, linkParentObject) = GetAddNewEntityPreloadedFields(otherObjectType);

            overflowItems.Add(new ToolbarItem
            {
                Text = label,
                Command = new Command(async () =>
                {
                    await Navigation.NavigateToEdit(new NavigateToEditOptions
                    {
                        NavigateToObject = navigationObject,
                        LinkParentObject = linkParentObject,
                        LinkChildObject = linkParentObject != null ? navigationObject : null,
                        NavigateToDetailsWhenDone = true,
                        PreloadedFields = preloadedFields
                    });
                })
            });
        }

        /// <summary>
        /// Asks for confirmation, then runs Delete inside ExecuteWithRetry with a progress message.
        /// On success the page is popped, and a reload message is sent for the object type alone,
        /// without a record id.
        /// </summary>
        private void OnDelete()
		{
			AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.Alrivan_Delete.ToLocalized(), DeleteConfirmationMessage,
				ResourceName.Alrivan_Delete.ToLocalized(), ResourceName.Alrivan_Cancel.ToLocalized(),
				async () =>
				{
					if (
					    await AlrivanServices.DialogPresenter.ExecuteWithRetry(
					        ResourceName.Alrivan_Progress_DeleteText.ToLocalized(), () =>
					        {
					            Delete();
					        }))
					{
					    await Navigation.PopAsync();
					    MessagingCenter.Send(ReloadOptions.Create(FullObjectType), Constants.Messaging_ScreenChanged);
					}
				});
		}

		public async void GenerateMergeDocument()
		{
			// The final argument is true here and false in OnSendEmailDocument. These are the only
			// two places this page creates a MergeDocumentViewModel.
			var mergeDocumentViewModel = MergeDocumentViewModel.Create(FullObjectType, ObjectId, true);
			await Navigation.NavigateToGenerateMergeDocument(mergeDocumentViewModel);
		}

		/// <summary>
		/// Opens the editor in clone mode for this record. The reload options name this record, and
		/// Task clones get the reset fields from GetCloneEntityPreloadedFields.
		/// </summary>
		public async void CloneEntity()
		{
			await Navigation.NavigateToEdit(new NavigateToEditOptions
			{
				NavigateToObject = new RelatedObject(FullObjectType, ObjectId),
				NavigateToDetailsWhenDone = true,
				IsClone = true,
				ReloadOptions = new ReloadOptions
				{
					FullObjectType = FullObjectType,
					ObjectId = ObjectId
				},
				PreloadedFields = GetCloneEntityPreloadedFields()
			});
		}

		/// <summary>
		/// The completion call is awaited before the clone editor opens, so the completion request
		/// has finished before the copy is taken.
		/// </summary>
		public async void CompleteTaskAndCloneEntity()
		{
		    await SetTaskCompletion(ObjectId, true);
		    CloneEntity();
        }

		public async void ShowAddActivityOptions()
		{
			// Keeps only options with CAN_ADD and labels each one with the singular label of its
			// record type. A missing tab info or option list gives an empty list, and then no
			// dialog is shown.
			var options = Model.ACTIVITY_TAB_INFO?.ADD_OPTIONS?.Where(x => x.CAN_ADD)
				.Select(x => new KeyValuePair<ActivityAddOption, string>(x, StringExtensions.ToFullObjectType(x.RECORD_TYPE).ToSingularLabel()))
				.ToList() ?? new List<KeyValuePair<ActivityAddOption, string>>();
			// When exactly two options remain, a third entry with a fresh ActivityAddOption,
			// labelled Note, is appended. Three or more options, or fewer than two, get no extra
			// entry.
			if (options.Count == 2)
			{
				options.Add(new KeyValuePair<ActivityAddOption, string>(new ActivityAddOption(), ResourceName.Alrivan_Note.ToLocalized()));
			}

		    if (options.Any())
		    {
				await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<ActivityAddOption, string>>(ResourceName.AddItem_AddressDetailsTitle.ToLocalized(),
					async x =>
				{
					await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                    // A null RECORD_TYPE goes to the activity set apply flow. Task and Event open
                    // a new record editor. Any other type does nothing after the dialog closes.
                    var objectType = x.Key.RECORD_TYPE?.ToFullObjectType();
                    if (objectType == null)
					{
						await Navigation.NavigateToActivitySetApply(FullObjectType, ObjectId, null).Item2;
					}
					else if (objectType.ObjectType == ObjectType.Task || objectType.ObjectType == ObjectType.Event)
					{
						var editOptions = new NavigateToEditOptions
						{
							NavigateToObject = new RelatedObject(objectType, 0),
							ReloadOptions = new ReloadOptions
							{
								FullObjectType = FullObjectType,
								ObjectId = ObjectId,
								Data = new ActivityItem()
							}
						};

						// When this page is an Email, the new activity carries the email's id in
						// EMAIL_ID. For any other record, the new activity is linked as parent to
						// this record as child.
						if (FullObjectType.ObjectType == ObjectType.Email)
						{
							editOptions.PreloadedFields = new List<EntityField>
							{
								new EntityField { FIELD_ID = "EMAIL_ID", DECIMAL_VALUE = ObjectId }
							};
						}
						else
						{
							editOptions.LinkParentObject = new RelatedObject(objectType, 0);
							editOptions.LinkChildObject = new RelatedObject(FullObjectType, ObjectId);
						}

						await Navigation.NavigateToEdit(editOptions);
					}
				}) {ItemTemplate = new DataTemplate(typeof(SelectorViewCell)), ItemsSource = options});
		    }
		}

	    /// <summary>
	    /// When the record has no pricebook (id 0), the pricebook picker opens first with
	    /// setPricebookOnly false, so choosing one continues into AddLineItem. Otherwise the line
	    /// item flow starts directly with the known pricebook.
	    /// </summary>
	    private void AddNewLineItem()
	    {
	        var pricebookId = GetPricebookId;
	        if (pricebookId == 0)
	        {
	            SetPricebook(pricebookId, false);
	        }
	        else
	        {
                AddLineItem(new EntityPricebook
	            {
	                ParentObjectName = FullObjectType.ObjectName,
	                PARENT_ID = Model.RECORD_ID,
	                PRICEBOOK_ID = pricebookId,
	            });
	        }
	    }

		/// <summary>
		/// Reads the header's PRICEBOOK_ID field and takes its lookup record id. It yields 0 when
		/// the model, header, field or lookup value is missing.
		/// </summary>
		private long GetPricebookId
		{
		    get
		    {
		        return Model?.HEADER_INFO?.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "PRICEBOOK_ID"))?.RECORD_VALUE?.RECORD_ID ?? 0;
		    }
		}

	    public void SetPricebook(bool setPricebookOnly)
        {
            var pricebookId = GetPricebookId;
            SetPricebook(pricebookId, setPricebookOnly);
        }

		/// <summary>
		/// The same EntityPricebook instance is given to the page and captured by the command.
		/// OnPricebookSelected therefore sees whatever PRICEBOOK_ID holds when the command runs.
		/// The command is left null when only the pricebook is being set.
		/// </summary>
		private async void SetPricebook(long pricebookId, bool setPricebookOnly)
		{
            var entityPricebook = new EntityPricebook
            {
                ParentObjectName = FullObjectType.ObjectName,
                PARENT_ID = Model.RECORD_ID,
                PRICEBOOK_ID = pricebookId,
            };
			await Navigation.NavigateToEditorPage(new PricebookApplyPage(entityPricebook)
			{
                PricebookAppliedCommand = setPricebookOnly ? null : new Command(() =>
                {
                    OnPricebookSelected(entityPricebook, setPricebookOnly);
                })
			});
        }

        public void OnPricebookSelected(EntityPricebook entityPricebook, bool setPricebookOnly)
        {
            // Does nothing when no pricebook was chosen. Otherwise it either broadcasts
            // ReloadOptions.Any or goes on to pick a line item.
            if (!entityPricebook.PRICEBOOK_ID.HasValue) return;

            if (setPricebookOnly)
            {
                MessagingCenter.Send(ReloadOptions.Any, Constants.Messaging_ScreenChanged);
            }
            else
            {
                AddLineItem(entityPricebook);
            }
        }

        /// <summary>
        /// Opportunity parents create OpportunityLineItem records keyed by OPPORTUNITY_ID. Any
        /// other parent name falls to QuotationLineItem keyed by QUOTE_ID. The pricebook entry
        /// picker is limited to the chosen pricebook, for both its default and search lists.
        /// </summary>
        private async void AddLineItem(EntityPricebook entityPricebook)
	    {
	        string lineItemObjectName;
            string parentIdFieldName;
	        if (string.Equals(entityPricebook.ParentObjectName, "Opportunity", StringComparison.OrdinalIgnoreCase))
	        {
	            lineItemObjectName = "OpportunityLineItem";
	            parentIdFieldName = "OPPORTUNITY_ID";
            }
	        else
	        {
	            lineItemObjectName = "QuotationLineItem";
	            parentIdFieldName = "QUOTE_ID";
            }

	        var fullObjectType = new FullObjectType("PricebookEntry");
	        var pricebookEntryListScreenViewModel = new ListScreenViewModel<ListHeader>(fullObjectType)
	        {
	            IncludeWildcardOption = WildcardOption.NoWildcard,
	            Title = fullObjectType.ToPluralLabel(),
	            UseFullObjectTypeForTitle = true,
	            DefaultListModel = new FlatListViewModel<ListHeader>(fullObjectType)
	            {
	                ShowFilterBar = false
	            },
	            SearchListModel = new SearchListViewModel<ListHeader>(fullObjectType)
	        };

            //only show pricebook entries for the current pricebook
	        var apiCollectionParameters = new APICollectionParameters
	        {
	            PricebookId = entityPricebook.PRICEBOOK_ID
	        };
	        if (apiCollectionParameters != null)
	        {
                pricebookEntryListScreenViewModel.DefaultListModel.APICollectionParameters = apiCollectionParameters;
                pricebookEntryListScreenViewModel.SearchListModel.APICollectionParameters = apiCollectionParameters;
            }

	        pricebookEntryListScreenViewModel.SetFeatures(fullObjectType.ToPickerListScreenFeature(false, false, true));
	        var lookupSelectorPage = new LookupSelectorPage(pricebookEntryListScreenViewModel)
	        {
	            CanSearch = true
	        };

	        // The picker's selection event completes this source. TrySetResult keeps the first
	        // selection and ignores any later ones.
	        var tcs = new TaskCompletionSource<ListHeader>();
	        lookupSelectorPage.ListItemSelected += x =>
	        {
	            tcs.TrySetResult(x);
	        };

	        // The dialog is shown and then the selection is awaited. The line item editor opens
	        // only after an item has been picked.
	        await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(lookupSelectorPage);
		    var selectedItem = await tcs.Task;
		    if (selectedItem != null)
		    {
		        // The new line item is preloaded with the parent id and the chosen entry's id.
		        // RelatedQuotationLineItem is passed as reload data for this record.
		        await Navigation.NavigateToEdit(new NavigateToEditOptions
		        {
		            NavigateToObject = new RelatedObject(ObjectType.Quotation, lineItemObjectName, 0),
		            PreloadedFields = new List<EntityField>
		            {
		                new EntityField
		                {
                            FIELD_ID = parentIdFieldName,
		                    DECIMAL_VALUE = entityPricebook.PARENT_ID
		                },
		                new EntityField
		                {
		                    FIELD_ID = "PRICEBOOK_ENTRY_ID",
		                    DECIMAL_VALUE = selectedItem.ID
		                }
		            },
                    ReloadOptions = new ReloadOptions
                    {
                        FullObjectType = FullObjectType,
                        ObjectId = ObjectId,
                        Data = new RelatedQuotationLineItem()
                    }
                });
		    }

        }

		/// <summary>
		/// Null data deletes the avatar, and anything else uploads it under the given file name. On
		/// Android, uploads wait 300 ms first. The returned IMAGE_URL is written into the header,
		/// and a reload for this record is posted on the main thread.
		/// </summary>
		private async Task ModifyAvatar(byte[] data, string fileName)
		{
			if (Device.RuntimePlatform == "Android" && data != null)
			{
				await Task.Delay(300);//Some droids overlap spinner actions, so we delay just a bit
			}

			await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
			{
				IEntityWithAvatar entityImage;
				if (data == null)
				{
					entityImage = API.DeleteImage(AlrivanServices.UserSettings.ApiKey, FullObjectType, ObjectId);
				}
				else
				{
					entityImage = API.UploadImage(AlrivanServices.UserSettings.ApiKey, FullObjectType,
						ObjectId, data, fileName);
				}

				Model.HEADER_INFO.IMAGE_URL = entityImage?.IMAGE_URL;

				Device.BeginInvokeOnMainThread(() =>
				{
					MessagingCenter.Send(ReloadOptions.Create(FullObjectType, ObjectId), Constants.Messaging_ScreenChanged);
				});
			});
		}

		/// <summary>
		/// Returns the API's result. The analytics delete event is posted once DeleteRecord
		/// returns, whatever its boolean result.
		/// </summary>
		public bool Delete()
		{
			var success = API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, FullObjectType.TableType, ObjectId, FullObjectType.ObjectName);
			AlrivanServices.UserAnalytics.PostCrudAction(FullObjectType, CrudType.Delete);
			return success;
		}

		private void FollowUpdated(bool isFollowing)
		{
			// The isFollowing argument is not read. The header is simply redrawn from
			// Model.HEADER_INFO, if the base header view exists.
			if (detailsHeaderView != null)
			{
				detailsHeaderView.RenderDetailHeaderInfo(Model.HEADER_INFO);
			}
		}

		/// <summary>
		/// Acts only when the header enables avatars. The picked image's bytes and file name go to
		/// ModifyAvatar, and any exception from picking or uploading is swallowed.
		/// </summary>
		protected override async void OnAvatarTapped(DetailsHeaderView detailHeaderView)
		{
			try
			{
				if (Model?.HEADER_INFO.ENABLE_AVATAR == true)
				{
					var (image, imageData) = await avatarFileAttachmentHelper.GetFileAttachment();
					await ModifyAvatar(imageData, image.FileName);
				}
			}
			catch (Exception)
			{
			}
		}
		public bool CanCompleteTask
		{
		    // True only for an editable record whose COMPLETED field is not true.
		    get { return Model?.HEADER_INFO?.CAN_EDIT == true && !IsTaskComplete; }
		}

        /// <summary>
        /// Needs both a MarkTask item in the server's action menu and edit rights. The label is
        /// taken from that item even when edit rights are missing.
        /// </summary>
        public bool CanMarkTaskStatus(out string label)
		{
			var markActionItem = Model?.HEADER_INFO?.ACTION_MENU_ITEMS?.FirstOrDefault(x => x.ActionType == AlrivanAction.MarkTask);
			label = markActionItem?.ACTION_LABEL;

			return markActionItem != null && Model?.HEADER_INFO?.CAN_EDIT == true;
		}

		private bool IsTaskComplete
		{
			// Only a COMPLETED field whose BOOLEAN_VALUE is exactly true counts. A missing field
			// or a null value reads as not complete.
			get { return Model?.HEADER_INFO?.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "COMPLETED"))?.BOOLEAN_VALUE == true; }
		}

		private bool IsLeadConverted
		{
			// Compares the LEAD_STATUS_ID field's string value with CONVERTED, ignoring case.
			get { return string.Equals(Model?.HEADER_INFO?.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "LEAD_STATUS_ID"))?.STRING_VALUE, "CONVERTED", StringComparison.OrdinalIgnoreCase); }
		}

	    public bool CanConvertOpportunity
	    {
            get { return Model?.HEADER_INFO?.CAN_EDIT == true && PermissionsManager.CanCreateProjects; }
        }

        public bool CanSetPricebook
		{
			get
			{
				// Any non-null permissions object for Product is enough. Edit rights on the record
				// and an Opportunity object name are also required.
				var productPermissions = PermissionsManager.GetObjectPermissions("Product");
				return productPermissions != null && Model?.HEADER_INFO?.CAN_EDIT == true && string.Equals(FullObjectType.ObjectName, "Opportunity", StringComparison.InvariantCultureIgnoreCase);
			}
		}

        public bool CanSendEmail
        {
            get
            {
                // Needs email creation permission, sending enabled in user settings, and a Lead,
                // Contact or Email record.
                return PermissionsManager.CanCreateEmails && AlrivanServices.UserSettings.IsSendEmailEnabled &&
                       IsLeadOrContactOrEmail;
            }
        }

		public bool CanChangeOwner
		{
			get { return Model?.HEADER_INFO?.CanChangeOwner() == true; }
		}

		public bool CanGenerateMergeDocument
		{
			get { return Model?.HEADER_INFO?.HasMergeDocumentMenuAction() == true; }
		}
		public bool CanClone
		{
			get { return Model?.HEADER_INFO?.HasCloneMenuAction() == true; }
		}

		public bool CanSendEmailDocumentMerge(out string label)
		{
			// Same pattern as the checks below: find the action menu item of one action type and
			// return its label. The result is true only when such an item exists.
			var fileMenuItem = Model?.HEADER_INFO?.ACTION_MENU_ITEMS?.FirstOrDefault(x => x.ActionType == AlrivanAction.ManageDocumentEmail);
			label = fileMenuItem?.ACTION_LABEL;

			return fileMenuItem != null;
		}

		public bool CanChangeToLead(out string label)
		{
			var changeToLeadMenuItem = Model?.HEADER_INFO?.ACTION_MENU_ITEMS?.FirstOrDefault(x => x.ActionType == AlrivanAction.ChangeTo_Lead);
			label = changeToLeadMenuItem?.ACTION_LABEL;

			return changeToLeadMenuItem != null;
		}

		public bool CanChangeToContact(out string label)
		{
			var changeToContactMenuItem = Model?.HEADER_INFO?.ACTION_MENU_ITEMS?.FirstOrDefault(x => x.ActionType == AlrivanAction.ChangeTo_Contact);
			label = changeToContactMenuItem?.ACTION_LABEL;

			return changeToContactMenuItem != null;
		}

		public bool CanAddOpportunity(out string label)
		{
			// The label is preset because the null-conditional call may be skipped, and an out
			// parameter must be assigned on every path.
			label = null;
			return Model?.HEADER_INFO?.CanPerformAlrivanActionType(AlrivanAction.AddNew_Opportunity, out label) == true;
		}

		public bool CanAddProject(out string label)
		{
			label = null;
			return Model?.HEADER_INFO?.CanPerformAlrivanActionType(AlrivanAction.AddNew_Project, out label) == true;
		}

		public bool CanAddContact(out string label)
		{
			label = null;
			return Model?.HEADER_INFO?.CanPerformAlrivanActionType(AlrivanAction.AddNew_Contact, out label) == true;
		}

		public bool CanAddTicket(out string label)
		{
			label = null;
			return Model?.HEADER_INFO?.CanPerformAlrivanActionType(AlrivanAction.AddNew_Ticket, out label) == true;
		}

		public bool CanConvertLead(out string label)
		{
			label = null;
			return Model?.HEADER_INFO?.CanPerformAlrivanActionType(AlrivanAction.ConvertLead, out label) == true;
		}

        public bool CanAddRelated
        {
            get
	        {
	            // True when any related section allows adding. It is false before the related tab
	            // info has been fetched.
	            return Model?.RELATED_TAB_INFO?.SECTIONS?.Any(x => x.CAN_ADD) == true;
	        }
        }

        private bool IsLeadOrContactOrEmail
		{
			// The object name comparisons below ignore case.
			get { return IsContact || IsLead || IsEmail; }
		}

		private bool IsLead =>
			string.Equals(FullObjectType.ObjectName, "Lead", StringComparison.InvariantCultureIgnoreCase);

		private bool IsContact =>
			string.Equals(FullObjectType.ObjectName, "Contact", StringComparison.InvariantCultureIgnoreCase);

		private bool IsEmail =>
			string.Equals(FullObjectType.ObjectName, "Email", StringComparison.InvariantCultureIgnoreCase);

		private bool IsQuotation =>
			string.Equals(FullObjectType.ObjectName, "Quotation", StringComparison.InvariantCultureIgnoreCase);

		/// <summary>
		/// Quotations use the print document wording, and every other type uses the generic merge
		/// document label.
		/// </summary>
		public string GenerateMergeDocumentLabel => IsQuotation
			? ResourceName.Details_Generate_Print_Document.ToLocalized()
			: ResourceName.Alrivan_GenerateMergeDocument.ToLocalized();

		public string CloneLabel =>
			string.Format(ResourceName.CloneTemplate.ToLocalized(), FullObjectType.ToSingularLabel());

		public bool HasCustomButtons => Model?.HEADER_INFO?.CUSTOM_BUTTONS?.Any() == true;

		/// <summary>
		/// DISPLAY_NAME is the page Title. EMAIL is null for Email records and whenever the details
		/// tab has not been loaded.
		/// </summary>
		public EmailRecipient GetEmailRecipientForRecord() =>
			new EmailRecipient
			{
				ID = ObjectId,
				OBJECT_NAME = FullObjectType.ObjectName,
				DISPLAY_NAME = Title,
				EMAIL = GetEmailAddressForRecord()
			};

	    private string GetEmailAddressForRecord()
	    {
	        string emailAddress = null;

		    if (IsLead)
		        emailAddress = GetFieldById(LEAD_EMAIL_FIELD_ID)?.STRING_VALUE;
	        else if (IsContact)
		        emailAddress = GetFieldById(CONTACT_EMAIL_FIELD_ID)?.STRING_VALUE;

		    return emailAddress;
	    }

		/// <summary>
		/// Searches the details tab sections rather than the header. Sections or render items with
		/// null lists are skipped, and field ids are matched ignoring case. It returns null until
		/// DETAIL_TAB_INFO has been fetched.
		/// </summary>
		private EntityField GetFieldById(string fieldId)
		{
			return Model?.DETAIL_TAB_INFO?.SECTIONS
				?.Where(x => x.RENDER_ITEMS != null)
				?.SelectMany(x => x.RENDER_ITEMS)
				?.Where(x => x.FIELDS != null)
				?.SelectMany(x => x.FIELDS)
				?.FirstOrDefault(x => string.Equals(x.FIELD_ID, fieldId, StringComparison.OrdinalIgnoreCase));
		}

		public void ChangeRecordOwner()
		{
			EntityActionHelper.ChangeRecordOwner(AlrivanServices.DialogPresenter, Model?.HEADER_INFO, new RelatedObject(FullObjectType, ObjectId));
		}

		/// <summary>
		/// The completion flag is saved for taskId. On success, the reload message names this
		/// page's own record, and the returned flag comes from ExecuteWithRetry.
		/// </summary>
		public async Task<bool> SetTaskCompletion(long taskId, bool completed)
		{
			var isSuccess = await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
			{
				TaskRecordEditor.SetTaskCompletedOnline(taskId, completed);
			});
			if (isSuccess)
			{
				MessagingCenter.Send(ReloadOptions.Create(FullObjectType, ObjectId), Constants.Messaging_ScreenChanged);
			}
			return isSuccess;
		}

		/// <summary>
		/// Reruns LoadModel for the currently selected segment inside the retry dialog wrapper.
		/// When no segment is selected, LoadModel receives null and loads the details data.
		/// </summary>
		public async Task<bool> ReloadModel()
		{
			return await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
			{
				LoadModel(SegmentsView?.SelectedSegment);
			});
		}

		/// <summary>
		/// Clears the related, activity and details tab info on the main thread, then re-renders.
		/// The visible tab therefore refetches its data, while milestone info is kept.
		/// </summary>
		public void ResetTabContents()
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				if (Model != null)
				{
					Model.RELATED_TAB_INFO = null;
					Model.ACTIVITY_TAB_INFO = null;
					Model.DETAIL_TAB_INFO = null;

					RenderContents();
				}
			});
		}

		/// <summary>
		/// Only Project records get a milestone editor. On any other type the add button does
		/// nothing.
		/// </summary>
		public async void ShowAddNewMilestone()
		{
			if (FullObjectType.ObjectType == ObjectType.Project)
			{
				await Navigation.NavigateToEditMilestone(MilestoneEditViewModel.Create(ObjectId));
			}
		}

		private async void OnEdit()
		{
			// Edits this record in place. NavigateToDetailsWhenDone is false.
			await Navigation.NavigateToEdit(new NavigateToEditOptions
			{
				NavigateToObject = new RelatedObject(FullObjectType, ObjectId),
				NavigateToDetailsWhenDone = false
			});
		}

		/// <summary>
		/// The base handler runs first, then the branch is chosen by record type and item type. A
		/// quotation status saves QUOTE_STATUS. A lead status marked Converted starts the
		/// conversion flow instead of saving. A closing pipeline stage opens the opportunity state
		/// editor.
		/// </summary>
		protected override async void StagesView_ItemSelected(object item)
		{
			base.StagesView_ItemSelected(item);

		    if (string.Equals(FullObjectType.ObjectName, "Quotation", StringComparison.OrdinalIgnoreCase) &&
		        item is DropdownOption opt)
		    {
                await SaveQuotationStatus(opt.OPTION_VALUE);
            }
		    else if (string.Equals(FullObjectType.ObjectName, "Lead", StringComparison.OrdinalIgnoreCase) &&
				item is LeadStatus selectedStatus)
			{
				if (selectedStatus.STATUS_TYPE == (int)LeadStatusType.Converted)
				{
				    await NavigateToConvertLead();
                }
				else
				{
					await SaveLeadStatus(selectedStatus.LEAD_STATUS_ID);
				}
			}
			else if (item is PipelineStageDetailViewModel pipelineStageDetailViewModel)
			{
				if (pipelineStageDetailViewModel.IsClose)
				{
					await Navigation.NavigateToEditOpportunityState(new OpportunityStateEditViewModel
					{
						OpportunityId = pipelineStageDetailViewModel.ParentId,
						ReasonIsVisibleOnLoad = false
					});
				}
				else
				{
					// The current stage is read from the header's STAGE_ID lookup. Picking the
					// stage that is already set does nothing.
					var currentStageId = Model?.HEADER_INFO.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "STAGE_ID"))?.RECORD_VALUE?.RECORD_ID;
					if (pipelineStageDetailViewModel.StageId != currentStageId)
					{
						var viewModel = new ActivitySetApplyViewModel
						{
							Title = ResourceName.Activity_PipelineMenuItem.ToLocalized(),
							PipelineId = pipelineStageDetailViewModel.PipelineId,
							StageId = pipelineStageDetailViewModel.StageId,
							StageNameWithActivitiesCount = pipelineStageDetailViewModel.StageNameWithActivitiesCount,
							CanEditPipelineStage = true
						};
						// Inside the retry wrapper, the stage's activity set is looked up when it
						// has one, and its default activities are loaded. Users and teams are
						// fetched for the assignee picker. The apply page opens only when all of
						// this succeeds.
						if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
						{
							if (pipelineStageDetailViewModel.ActivitySetId.HasValue)
							{
								var activitySetViewResult = AlrivanServices.DataRing.GetAll<ActivitySet>(true).GetAwaiter().GetResult();
								if (activitySetViewResult.Success)
								{
									viewModel.SelectedActivitySet = activitySetViewResult.Data.FirstOrDefault(x => x.ACTIVITYSET_ID == pipelineStageDetailViewModel.ActivitySetId.Value);
									viewModel.LoadDefaultActivities();
								}
							}

							//There is a picker (assigned to) that will need this done, but doesn't require an offline set, so no caching should be done
							AlrivanServices.DataRing.GetAll<UserLite>(true).GetAwaiter().GetResult();
							AlrivanServices.DataRing.GetAll<TeamLite>(true).GetAwaiter().GetResult();
						}))
						{
							try
							{
								// Item2 is awaited first, then Item1's ConfigurePipelineAsync
								// result. The stage is saved only when the result has a StageId.
								// Any exception in this flow is swallowed.
								var page = Navigation.NavigateToActivitySetApply(FullObjectType, ObjectId, viewModel);
								await page.Item2;

								var model = await page.Item1.ConfigurePipelineAsync();
								if (model != null && model.StageId.HasValue)
								{
									await SavePipelineStage(model);
								}
							}
							catch (Exception)
							{
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sends a PUT with RECORD_ID and the new LEAD_STATUS_ID as a string. The returned Detail
		/// rides in the reload message, so ShouldReload replaces Model without a new fetch.
		/// </summary>
		private async Task SaveLeadStatus(long leadStatusId)
		{
			Detail detail = null;

			if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.Alrivan_Progress_UpdatingText.ToLocalized(), () =>
			{
				detail = API.SaveEdit(AlrivanServices.UserSettings.ApiKey, FullObjectType, HttpMethod.Put,
					new List<EditField>
					{
						new EditField { FIELD_ID = "RECORD_ID", DECIMAL_VALUE = ObjectId },
						new EditField { FIELD_ID = "LEAD_STATUS_ID", STRING_VALUE = leadStatusId.ToString() }
					});
			}))
			{
				MessagingCenter.Send(ReloadOptions.Create(FullObjectType, ObjectId, detail), Constants.Messaging_ScreenChanged);
			}
		}

		/// <summary>
		/// Same as SaveLeadStatus, but it sets QUOTE_STATUS to the chosen dropdown option value.
		/// </summary>
		private async Task SaveQuotationStatus(string statusValue)
		{
			Detail detail = null;

			if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.Alrivan_Progress_UpdatingText.ToLocalized(), () =>
			{
				detail = API.SaveEdit(AlrivanServices.UserSettings.ApiKey, FullObjectType, HttpMethod.Put,
					new List<EditField>
					{
						new EditField { FIELD_ID = "RECORD_ID", DECIMAL_VALUE = ObjectId },
						new EditField { FIELD_ID = "QUOTE_STATUS", STRING_VALUE = statusValue }
					});
			}))
			{
                MessagingCenter.Send(ReloadOptions.Create(FullObjectType, ObjectId, detail), Constants.Messaging_ScreenChanged);
			}
		}

		/// <summary>
		/// Two retry-wrapped steps. The stage is saved first, then the activity set is applied only
		/// when it has at least one activity. The reload message is sent only when every step that
		/// ran succeeded.
		/// </summary>
		private async Task SavePipelineStage(ActivitySetApplyViewModel activitySetApplyViewModel)
		{
			Detail detail = null;
			var succeeded = await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.Alrivan_Progress_UpdatingText.ToLocalized(), () =>
			{
				detail = API.SaveEdit(AlrivanServices.UserSettings.ApiKey, FullObjectType, HttpMethod.Put,
					new List<EditField>
					{
						new EditField { FIELD_ID = "RECORD_ID", DECIMAL_VALUE = ObjectId },
						new EditField { FIELD_ID = "STAGE_ID", STRING_VALUE = activitySetApplyViewModel.StageId.Value.ToString() }
					});
			});

			if (succeeded)
			{
				if (activitySetApplyViewModel.SelectedActivitySet?.ACTIVITIES?.Count > 0)
				{
					succeeded = await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.Alrivan_Progress_ActivitySetApplyText.ToLocalized(), () =>
					{
						API.ActivitySetApply(AlrivanServices.UserSettings.ApiKey, FullObjectType, ObjectId,
							activitySetApplyViewModel.CreateAssignmentModel());
					});
				}
			}

			if (succeeded)
			{
				MessagingCenter.Send(ReloadOptions.Create(FullObjectType, ObjectId, detail), Constants.Messaging_ScreenChanged);
			}
		}

		/// <summary>
		/// Checks run in order, and the first match wins. For this record, a Detail replaces Model,
		/// an ActivityTabInfo replaces the activity tab, and ActivityItem or RelatedItem clears
		/// that tab for a later refetch. Matched branches re-render on the main thread and return
		/// false. A message with no type, or for this record with other data, is left to the base
		/// class.
		/// </summary>
		public override bool ShouldReload(ReloadOptions reloadOptions)
		{
			var isUpdate = false;
			var isSameRecord = reloadOptions.FullObjectType == FullObjectType && reloadOptions.ObjectId == ObjectId;

			if (isSameRecord && reloadOptions.Data is Detail detail)
			{
				Model = detail;
				isUpdate = true;
			}
			else if (isSameRecord && reloadOptions.Data is ActivityTabInfo activityTabInfo)
			{
				Model.ACTIVITY_TAB_INFO = activityTabInfo;
				isUpdate = true;
			}
			else if (isSameRecord && reloadOptions.Data is ActivityItem)
			{
				Model.ACTIVITY_TAB_INFO = null;
				isUpdate = true;
			}
			else if (isSameRecord && reloadOptions.Data is RelatedItem)
			{
				Model.RELATED_TAB_INFO = null;
				isUpdate = true;
			}
			else if (reloadOptions.Data is FileAttachmentViewModel)
			{
				Model.RELATED_TAB_INFO = null;
				isUpdate = true;
			}
			else if (reloadOptions.FullObjectType?.ObjectType == ObjectType.Milestone && FullObjectType.ObjectType == ObjectType.Project && Model != null)
			{
				Model.MILESTONE_TAB_INFO = null;
				isUpdate = true;
			}
			else if (reloadOptions.FullObjectType == null || (reloadOptions.FullObjectType == FullObjectType && ObjectId == reloadOptions.ObjectId))
			{
				return base.ShouldReload(reloadOptions);
			}

			if (isUpdate)
			{
				Device.BeginInvokeOnMainThread(RenderContents);
			}

			return false;
		}

		/// <summary>
		/// Offers one entry per addable related section, as built by CreateAddRelatedOptions. The
		/// chosen entry decides the flow. Lookup sections preload the lookup field with this
		/// record. Notes and comments can be text or audio. Files are picked and uploaded.
		/// Quotations and products from an opportunity have their own paths. Anything else becomes
		/// a plain link.
		/// </summary>
		public async void ShowAddRelatedOptions()
		{
			var sections = Model.RELATED_TAB_INFO?.SECTIONS;
			if (sections != null && sections.Any())
			{
				var options = CreateAddRelatedOptions(sections);
				await
					AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(
						new SelectorPage<KeyValuePair<RelatedAddOption, string>>(ResourceName.Alrivan_ActivityAdd.ToLocalized(), async x =>
						{
							await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

						    var fullObjectType = StringExtensions.ToFullObjectType(x.Key.ObjectName);
                            // The lookup field named by the section is preloaded with this
                            // record's id, type and Title, so the new record points back here.
                            if (x.Key.IsLookupRelationship)
                            {
                                await Navigation.NavigateToEdit(new NavigateToEditOptions {
                                    NavigateToObject = new RelatedObject(fullObjectType, 0),
                                    PreloadedFields = new List<EntityField>
                                    {
                                        new EntityField
                                        {
                                            FIELD_ID = x.Key.LookupFieldName,
                                            RECORD_VALUE = new CompositeRecordKey
                                            {
                                                RECORD_ID = ObjectId,
                                                RECORD_TYPE = FullObjectType.ObjectName
                                            },
                                            STRING_VALUE = Title,
                                            DECIMAL_VALUE = ObjectId
                                        }
                                    },
                                    ReloadOptions = new ReloadOptions
                                    {
                                        FullObjectType = FullObjectType,
                                        ObjectId = ObjectId,
                                        Data = new RelatedLink()
                                    }
                                });
                            }
                            else if(fullObjectType.ObjectType == ObjectType.Note)
						    {
						        if (x.Key.IsAudioNote)
						        {
						            await Navigation.AddAudioRecording(fullObjectType, new RelatedObject(FullObjectType, ObjectId));
						        }
						        else
						        {
						            // A text note is tied to this record through LINK_SUBJECT_ID
						            // and LINK_SUBJECT_TYPE.
						            await Navigation.NavigateToEdit(new NavigateToEditOptions
						            {
						                NavigateToObject = new RelatedObject(fullObjectType, 0),
						                PreloadedFields = new List<EntityField>
						                {
						                    new EntityField
						                    {
						                        FIELD_ID = "LINK_SUBJECT_ID",
						                        DECIMAL_VALUE = ObjectId
						                    },
						                    new EntityField
						                    {
						                        FIELD_ID = "LINK_SUBJECT_TYPE",
						                        STRING_VALUE = FullObjectType.ObjectName
						                    }
						                },
						                ReloadOptions = new ReloadOptions
						                {
						                    FullObjectType = FullObjectType,
						                    ObjectId = ObjectId,
						                    Data = new RelatedNote()
						                }
						            });
						        }
						    }
						    else if(fullObjectType.ObjectType == ObjectType.Comment)
						    {
						        if (x.Key.IsAudioNote)
						        {
						            await Navigation.AddAudioRecording(fullObjectType, new RelatedObject(FullObjectType, ObjectId));
						        }
						        else
						        {
						            var preloadedFields = new List<EntityField>();

						            // Only Note, Task and Email parents get a parent id field. A
						            // comment on any other type opens with no preloads.
						            switch (FullObjectType.ObjectType)
						            {
						                case ObjectType.Note:
						                    preloadedFields.Add(new EntityField {FIELD_ID = "NOTE_ID", DECIMAL_VALUE = ObjectId});
						                    break;
						                case ObjectType.Task:
						                    preloadedFields.Add(new EntityField {FIELD_ID = "TASK_ID", DECIMAL_VALUE = ObjectId});
						                    break;
						                case ObjectType.Email:
						                    preloadedFields.Add(new EntityField {FIELD_ID = "EMAIL_ID", DECIMAL_VALUE = ObjectId});
						                    break;
						            }

						            await Navigation.NavigateToEdit(new NavigateToEditOptions
						            {
						                NavigateToObject = new RelatedObject(fullObjectType, 0),
						                PreloadedFields = preloadedFields,
						                ReloadOptions = new ReloadOptions
						                {
						                    FullObjectType = FullObjectType,
						                    ObjectId = ObjectId,
						                    Data = new RelatedComment()
						                }
						            });
						        }
						    }
                            else if (fullObjectType.ObjectType == ObjectType.File)
                            {
                                try
                                {
                                    // The picked file is uploaded against this record only when
                                    // both the file info and its bytes are present. Any exception
                                    // from picking or uploading is swallowed.
                                    var fileResult = await fileAttachmentHelper.GetFileAttachment();
                                    if (fileResult.Item1 != null && fileResult.Item2 != null)
                                    {
                                        AlrivanServices.FileAttachmentUploader.Upload(new RelatedObject(FullObjectType, ObjectId),
                                            fileResult.Item2, null,
                                            fileResult.Item1.FileName,
                                            fileResult.Item1.ContentType);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else if (FullObjectType.ObjectType == ObjectType.Opportunity && string.Equals(fullObjectType.ObjectName, "Quotation", StringComparison.OrdinalIgnoreCase))
                            {
                                // The new quotation is preloaded with this opportunity as a
                                // lookup, using its RECORD_NAME header field as display text.
                                var preloadedFields = new List<EntityField>
                                {
                                    new EntityField
                                    {
                                        FIELD_ID = "OPPORTUNITY_ID",
                                        RECORD_VALUE = new CompositeRecordKey
                                        {
                                            RECORD_ID = ObjectId,
                                            RECORD_TYPE = "Opportunity"
                                        },
                                        STRING_VALUE = Model.HEADER_INFO?.FIELDS?.FirstOrDefault(h => h.FIELD_ID == "RECORD_NAME")?.STRING_VALUE
                                    }
                                };
                                var pricebookId = GetPricebookId;
                                // Pricebook and related entity fields are added only when the
                                // opportunity already has a pricebook.
                                if (pricebookId != 0)
                                {
                                    preloadedFields.Add(new EntityField
                                    {
                                        FIELD_ID = "PRICEBOOK_ID",
                                        DECIMAL_VALUE = pricebookId
                                    });
                                    preloadedFields.Add(new EntityField
                                    {
                                        FIELD_ID = "RELATED_ENTITY_ID",
                                        DECIMAL_VALUE = ObjectId,
                                        STRING_VALUE = "Opportunity"
                                    });
                                }

                                await Navigation.NavigateToEdit(new NavigateToEditOptions
                                {
                                    NavigateToObject = new RelatedObject(fullObjectType, 0),
                                    PreloadedFields = preloadedFields,
                                    ReloadOptions = new ReloadOptions
                                    {
                                        FullObjectType = FullObjectType,
                                        ObjectId = ObjectId,
                                        Data = new RelatedOpportunityLineItem()
                                    }
                                });
                            }
                            else if (string.Equals(fullObjectType.ObjectName, "Product", StringComparison.OrdinalIgnoreCase) &&
                                        (FullObjectType.ObjectType == ObjectType.Opportunity ||
                                           string.Equals(FullObjectType.ObjectName, "Quotation", StringComparison.OrdinalIgnoreCase)))
                            {
                                // Products on an Opportunity or a Quotation go through the line
                                // item flow, which may ask for a pricebook first.
                                AddNewLineItem();
                            }
                            else
                            {
                                // The fallback links a new record of the chosen type to this
                                // record, using the type and id stored in Model.
                                await Navigation.AddLink(new RelatedObject(Model.RECORD_TYPE, Model.RECORD_ID), new RelatedObject(fullObjectType, 0));
                            }
                        }) {ItemTemplate = new DataTemplate(typeof(SelectorViewCell)), ItemsSource = options});
			}
		}

		/// <summary>
		/// Walks the sections in order and skips any without CAN_ADD. Lookup sections append their
		/// label in parentheses, such as "Contact (Billing)", so two sections with the same record
		/// type stay distinguishable.
		/// </summary>
		private List<KeyValuePair<RelatedAddOption, string>> CreateAddRelatedOptions(List<RelatedTabSection> sections)
		{
            var options = new List<KeyValuePair<RelatedAddOption, string>>();

		    foreach (var x in sections)
		    {
                if (x.CAN_ADD)
                {
                    string sectionName;
                    var objectType = StringExtensions.ToFullObjectType(x.RECORD_TYPE);
                    if (x.IS_LOOKUP_RELATIONSHIP)
                    {
                        sectionName = objectType.ToSingularLabel() + " (" + x.SECTION_LABEL + ")";
                    }
                    else
                    {
                        sectionName = objectType.ToSingularLabel();
                    }
                    //Normal option
                    options.Add(new KeyValuePair<RelatedAddOption, string>(new RelatedAddOption
                    {
                        ObjectName = x.RECORD_TYPE,
                        IsLookupRelationship = x.IS_LOOKUP_RELATIONSHIP,
                        LookupFieldName = x.LOOKUP_FIELD_NAME,
                    }, sectionName));

                    // Non-lookup Note sections, and Comment sections except on a Note page, get a
                    // second, voice entry when the user may create file attachments. For example,
                    // one addable Note section yields two entries.
                    if (!x.IS_LOOKUP_RELATIONSHIP)
                    {
                        if (objectType.ObjectType == ObjectType.Note || (objectType.ObjectType == ObjectType.Comment && FullObjectType.ObjectType != ObjectType.Note))
                        {
                            if (PermissionsManager.CanCreateFileAttachments)
                            {
                                options.Add(new KeyValuePair<RelatedAddOption, string>(
                                    new RelatedAddOption
                                    {
                                        ObjectName = x.RECORD_TYPE,
                                        IsLookupRelationship = x.IS_LOOKUP_RELATIONSHIP,
                                        LookupFieldName = x.LOOKUP_FIELD_NAME,
                                        IsAudioNote = true
                                    },
                                    string.Format(ResourceName.Additem_Voicenotetemplate.ToLocalized(), objectType.ToSingularLabel())
                                ));
                            }
                        }
                    }
				}

			}

			return options;
		}
    }
}
