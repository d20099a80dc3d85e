/*
 * Fills reusable row views for records related to one parent record, whose type and id are fixed
 * by the constructor. Each Get…View method takes an existing view or makes a new one when given
 * null, then copies fields only when the related record is not null, picks an icon, wires a tap
 * command that navigates through the stored INavigation, and for most row kinds attaches overflow
 * options scoped to the parent type and id. Because views are passed in and returned, one view can
 * be refilled for another record. Cleanup tears down registered cleanables and drops the
 * navigation reference.
 */
namespace NorvoNo
{
    using System;
    using System.Collections.Generic;
    using Xamarin.Forms;
    using CSharpForMarkup;

    using BL;

    public class TitleCardProcessor : ICleanable
    {
        /// <summary>
        /// Type and id of the parent record the rows belong to; they are passed to the
        /// overflow-options calls, so overflow actions act relative to this parent, not the row's
        /// own record.
        /// </summary>
        protected FullObjectType fullObjectType;
        protected long objectId;
        /// <summary>
        /// Read by the tap commands when they run, not when they are built, so it must still be set
        /// at tap time; Cleanup sets it to null.
        /// </summary>
        protected INavigation navigation;
        /// <summary>
        /// Protected and not added to by any method here; both Cleanup and ClearCleanables call
        /// Cleanup on every entry.
        /// </summary>
        protected List<ICleanable> cleanables = new List<ICleanable>();

        public TitleCardProcessor(FullObjectType fullObjectType, long objectID, INavigation navigation)
        {
            this.fullObjectType = fullObjectType;
            this.objectId = objectID;
            this.navigation = navigation;
        }

        /// <summary>
        /// Cleans each entry but leaves it in the list, unlike ClearCleanables, so calling Cleanup
        /// twice cleans the same entries twice.
        /// </summary>
        public void Cleanup()
        {
            cleanables.ForEach(x => x.Cleanup());
            navigation = null;
        }

        /// <summary>
        /// Cleans and then empties the list while keeping navigation, so the processor stays usable
        /// and new cleanables can be registered for the next fill.
        /// </summary>
        protected void ClearCleanables()
        {
            cleanables.ForEach(x => x.Cleanup());
            cleanables.Clear();
        }

        /// <summary>
        /// Uppercases with the invariant culture and appends the count only when it is not zero:
        /// ("Notes", 3) gives "NOTES (3)", ("Notes", 0) gives "NOTES". A negative count is still
        /// appended.
        /// </summary>
        protected string CreateSectionText(string sectionLabel, int totalCount)
        {
            if (totalCount == 0)
                return sectionLabel.ToUpperInvariant();
            return String.Format("{0} ({1})", sectionLabel.ToUpperInvariant(), totalCount);
        }

        /// <summary>
        /// With a null link the view is returned untouched, so a reused view keeps the previous
        /// record's title, value, image and tap. The icon comes from the caller's record type, not
        /// the parent's.
        /// </summary>
        public TitleValueImageMoreView GetRelatedLinkView(TitleValueImageMoreView view, FullObjectType recordFullObjectType, RelatedLink link)
        {
            if (view == null)
                view = new TitleValueImageMoreView();
            if (link != null)
            {
                view.Title = link.TITLE;
                // A link with no relationship shows its role instead; if both are null, Value is
                // null.
                view.Value = link.LINK_RELATIONSHIP ?? link.ROLE;
                view.ImageSource = recordFullObjectType.ToIconImageSource(PresentationTheme.CustomAppTheme.ContentBackgroundColor); 

                // Set only while empty, so a reused view keeps the id it got first.
                if (view.AutomationId == null)
                    view.AutomationId = Reference.AutomationIds.RelatedField(recordFullObjectType.ObjectName);

                ApplyNavigateToDetailsOnTap(view, recordFullObjectType, link.RECORD_ID);
                
                OverflowHelper.ApplyOverflowOptions(navigation, this.fullObjectType, this.objectId, view, recordFullObjectType, link);
            }
            return view;
        }

        /// <summary>
        /// Comments always use the Comment type for icon and navigation, and no Value or
        /// AutomationId is set.
        /// </summary>
        public TitleValueImageMoreView GetRelatedCommentView(TitleValueImageMoreView view, RelatedComment comment)
        {
            if (view == null)
                view = new TitleValueImageMoreView();
            if (comment != null)
            {
                var recordFullObjectType = new FullObjectType(Reference.ObjectType.Comment);

                // HTML is stripped from the body; a null BODY leaves Title null through the
                // null-conditional instead of calling StripHTML.
                view.Title = comment.BODY?.StripHTML();
                view.ImageSource = recordFullObjectType.ToIconImageSource(PresentationTheme.CustomAppTheme.ContentBackgroundColor); 

                ApplyNavigateToDetailsOnTap(view, recordFullObjectType, comment.RECORD_ID);
                
                // This overflow call receives no navigation argument, unlike the other rows.
                OverflowHelper.ApplyOverflowOptions(this.fullObjectType, this.objectId, view, comment);
            }
            return view;
        }

        public TitleValueImageMoreView GetRelatedFileAttachmentView(TitleValueImageMoreView view, RelatedFileAttachment fileAttachment)
        {
            if (view == null)
                view = new TitleValueImageMoreView();
            if (fileAttachment != null)
            {
                var recordFullObjectType = new FullObjectType(Reference.ObjectType.FileAttachment);
                // The PROVIDER string picks both the icon and which of the two tap paths below is
                // used.
                var provider = ModelStringExtensions.ToFileCloudProvider(fileAttachment.PROVIDER);
                var fileIcon = provider.ToImageSource(PresentationTheme.CustomAppTheme.ContentBackgroundColor); 

                view.Title = fileAttachment.FILE_NAME;
                view.ImageSource = fileIcon;
                // Only Alrivan files open as in-app detail records. Files from any other provider
                // open through the cloud-file navigation by record id.
                if (provider == FileCloudProvider.Alrivan)
                {
                    ApplyNavigateToDetailsOnTap(view, recordFullObjectType, fileAttachment.RECORD_ID);
                }
                else
                {
                    // The lambda captures fileAttachment and provider, so a tap opens the record
                    // from this fill even after the view is refilled.
                    view.TapArea.Tap(new Command(async () =>
                    {
                        await navigation.NavigateToCloudFile(provider, fileAttachment.RECORD_ID);
                    }));
                }
                OverflowHelper.ApplyOverflowOptions(navigation, this.fullObjectType, this.objectId, view, fileAttachment);
            }

            return view;
        }

        public TitleValueImageMoreView GetRelatedNoteView(TitleValueImageMoreView view, RelatedNote note)
        {
            if (view == null)
                view = new TitleValueImageMoreView { AutomationId = Reference.AutomationIds.RelatedField(new FullObjectType(Reference.ObjectType.Note).ObjectName) };
            if (note != null)
            {
                var recordFullObjectType = new FullObjectType(Reference.ObjectType.Note);

                view.Title = note.TITLE;
                view.Value = note.AUTHOR;
                ImageSource noteImageSource;
                // Parses PROVIDER by enum member name (Enum.TryParse also accepts numeric
                // strings); null or unknown text falls back to the generic note icon.
                if (Enum.TryParse<ViewModels.NoteProvider>(note.PROVIDER, out var noteProvider))
                    noteImageSource = noteProvider.ToImageResource();
                else
                    noteImageSource = recordFullObjectType.ToIconImageSource(PresentationTheme.CustomAppTheme.ContentBackgroundColor);
                view.ImageSource = noteImageSource;

                ApplyNavigateToDetailsOnTap(view, recordFullObjectType, note.RECORD_ID);
                OverflowHelper.ApplyOverflowOptions(navigation, this.fullObjectType, objectId, view, note);
            }

            return view;
        }

        public TitleValueImageMoreView GetRelatedLookupView(TitleValueImageMoreView view, FullObjectType recordFullObjectType, RelatedLookup lookup)
        {
            if (view == null)
                view = new TitleValueImageMoreView();
            if (lookup != null)
            {
                view.Title = lookup.TITLE;
                view.ImageSource = recordFullObjectType.ToIconImageSource(PresentationTheme.CustomAppTheme.ContentBackgroundColor); 

                ApplyNavigateToDetailsOnTap(view, recordFullObjectType, lookup.RECORD_ID);
                
                OverflowHelper.ApplyOverflowOptions(navigation, this.fullObjectType, this.objectId, view, recordFullObjectType, lookup);
            }

            return view;
        }

        /// <summary>
        /// The item's RECORD_TYPE string, not the caller, supplies the type used for date handling,
        /// icon, AutomationId and navigation.
        /// </summary>
        public ActivityItemView GetActivityItemView(ActivityItemView view, ActivityItem activityItem)
        {
            if (view == null)
                view = new ActivityItemView();
            if (activityItem != null)
            {
                view.Title = activityItem.TITLE;
                view.Value = activityItem.SUBTITLE;
                view.AssignedTo = activityItem.USER_OR_TEAM;
                        
                DateTime? activityDate = activityItem.ACTIVITY_DATE_UTC;
                FullObjectType recordFullObjectType = activityItem.RECORD_TYPE.ToFullObjectType();
                   
                // The stored UTC value is shifted to local time unless the item is all-day or a
                // workflow; those show the stored calendar day, since a midnight-UTC value shifted
                // into a zone behind UTC would display the previous day. ALL_DAY is tested with !=
                // true, so any value but true converts.
                if (activityDate.HasValue && activityItem.ALL_DAY != true && recordFullObjectType.ObjectType != Reference.ObjectType.Workflow)
                    activityDate = activityDate.Value.ToLocalTime();

                // Only the short date is shown, so the time of day matters only through which day
                // it lands on after conversion.
                view.ActivityDate = activityDate.HasValue ? activityDate.Value.ToShortDateString() : null;                

                // Incomplete workflow items get an unchecked-box image whose file name depends on
                // the runtime platform; completed workflows and every other type use the type's
                // own icon.
                if (recordFullObjectType.ObjectType == Reference.ObjectType.Workflow)
                {
                    // ACTIVITY_COMPLETED is used directly as a bool, unlike the milestone check
                    // below.
                    if (!activityItem.ACTIVITY_COMPLETED)
                    {
                        view.ImageSource = TintedImageSource.FromFile(Device.RuntimePlatform == Device.Android ? "btn_check_off_holo_light" : "TaskblueIncomplete.png", PresentationTheme.CustomAppTheme.ContentBackgroundColor);
                    }
                    else
                    {
                        view.ImageSource = recordFullObjectType.ToIconImageSource(PresentationTheme.CustomAppTheme.ContentBackgroundColor);
                    }
                }
                else
                {
                    view.ImageSource = recordFullObjectType.ToIconImageSource(PresentationTheme.CustomAppTheme.ContentBackgroundColor);
                }
                if (view.AutomationId == null)
                    view.AutomationId = Reference.AutomationIds.ActivityField(recordFullObjectType.ObjectName);

                ApplyNavigateToDetailsOnTap(view, recordFullObjectType, activityItem.RECORD_ID);
                
                OverflowHelper.ApplyOverflowOptions(navigation, this.fullObjectType, this.objectId, view, recordFullObjectType, activityItem);
            }
            return view;
        }

        public MilestoneItemView GetMilestoneItemView(MilestoneItemView view, MilestoneItem milestoneItem)
        {
            if (view == null)
                view = new MilestoneItemView();
            if (milestoneItem != null)
            {
                view.Title = milestoneItem.TITLE;
                view.Value = milestoneItem.SUBTITLE;
                // The due date is formatted as stored, with no local-time conversion, unlike
                // activity dates.
                view.DateDue = milestoneItem.DATE_DUE.HasValue ? milestoneItem.DATE_DUE.Value.ToShortDateString() : null;
                FullObjectType recordFullObjectType = milestoneItem.RECORD_TYPE.ToFullObjectType();

                if (recordFullObjectType.ObjectType == Reference.ObjectType.Workflow)
                {
                    // Compared with == false, so only an explicit false shows the unchecked box;
                    // any other value takes the type icon.
                    if(milestoneItem.COMPLETED == false)
                    {
                        view.ImageSource = TintedImageSource.FromFile(Device.RuntimePlatform == Device.Android ? "btn_check_off_holo_light" : "TaskblueIncomplete.png", PresentationTheme.CustomAppTheme.ContentBackgroundColor);
                    }
                    else
                    {
                        view.ImageSource = recordFullObjectType.ToIconImageSource(PresentationTheme.CustomAppTheme.ContentBackgroundColor);
                    }
                }
                else
                {                 
                    // Every non-workflow milestone gets the same 24×24 calendar icon, whatever its
                    // type.
                    view.ImageSource = SvgImageSource.FromSvgIcon("calendar-plus", new Size(24,24), false, null, PresentationTheme.CustomAppTheme.ContentBackgroundColor);
                }
                if (view.AutomationId == null)
                    view.AutomationId = Reference.AutomationIds.MilestoneField(recordFullObjectType.ObjectName);

                // Only workflow milestones navigate on tap; other milestones get no tap command
                // here but still receive overflow options.
                if (recordFullObjectType.ObjectType == Reference.ObjectType.Workflow)
                {
                    ApplyNavigateToDetailsOnTap(view, recordFullObjectType, milestoneItem.RECORD_ID);
                }

                OverflowHelper.ApplyOverflowOptions(navigation, this.fullObjectType, this.objectId, view, recordFullObjectType, milestoneItem);
            }
            return view;
        }

        /// <summary>
        /// Tapping a quotation line opens its product by PRODUCT_ID under the "Product" type, not
        /// the line item itself.
        /// </summary>
        public RelatedQuotationLineItemView GetRelatedQuotationLineItemView(RelatedQuotationLineItemView view, RelatedQuotationLineItem relatedQuotationLineItem)
        {
            if (view == null)
                view = new RelatedQuotationLineItemView();
            if (relatedQuotationLineItem != null)
            {
                view.ProductName = relatedQuotationLineItem.PRODUCT_NAME;
                // Takes the four preformatted strings as given; the opportunity row below passes
                // only quantity and unit price.
                view.SetValues(relatedQuotationLineItem.QUANTITY_FORMATTED, relatedQuotationLineItem.UNIT_PRICE_FORMATTED, relatedQuotationLineItem.DISCOUNT_FORMATTED, relatedQuotationLineItem.TOTAL_PRICE_FORMATTED);

                view.TapArea.Tap(new Command(async () =>
                {
                    await navigation.NavigateToDetails(new FullObjectType("Product"), relatedQuotationLineItem.PRODUCT_ID);
                }));

                OverflowHelper.ApplyOverflowOptions(navigation, this.fullObjectType, this.objectId, view, relatedQuotationLineItem);
            }

            return view;
        }

        public RelatedOpportunityLineItemView GetRelatedOpportunityLineItemView(RelatedOpportunityLineItemView view, RelatedOpportunityLineItem relatedOpportunityLineItem)
        {
            if (view == null)
                view = new RelatedOpportunityLineItemView();
            if (relatedOpportunityLineItem != null)
            {
                view.ProductName = relatedOpportunityLineItem.PRODUCT_NAME;
                view.SetValues(relatedOpportunityLineItem.QUANTITY_FORMATTED, relatedOpportunityLineItem.UNIT_PRICE_FORMATTED);

                view.TapArea.Tap(new Command(async () =>
                {
                    await navigation.NavigateToDetails(new FullObjectType("Product"), relatedOpportunityLineItem.PRODUCT_ID);
                }));

                OverflowHelper.ApplyOverflowOptions(navigation, this.fullObjectType, this.objectId, view, relatedOpportunityLineItem);
            }

            return view;
        }

        /// <summary>
        /// A read-only grid row with no tap and no overflow. The height is set only when the view
        /// is created here, so a passed-in view keeps its own height.
        /// </summary>
        public GridItemView GetRelatedStageHistoryItemView(GridItemView view, RelatedStageHistory relatedHistory)
        {
            if (view == null)
                view = new GridItemView { HeightRequest = FormThemes.TitleCardHeightStageHistory }; 

            // Data is replaced only for a non-null record; the pairs keep the order written, and
            // each label is localized on every fill.
            if (relatedHistory != null)
                view.Data = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(ResourceName.Pipeline.ToLocalized(), relatedHistory.PIPELINE_NAME),
                    new KeyValuePair<string, string>(ResourceName.Amount.ToLocalized(), relatedHistory.AMOUNT_FORMATTED),
                    new KeyValuePair<string, string>(ResourceName.Probability.ToLocalized(), relatedHistory.PROBABILITY == null ? null:String.Format("{0}%", relatedHistory.PROBABILITY)),
                    new KeyValuePair<string, string>(ResourceName.ExpectedRevenue.ToLocalized(), relatedHistory.EXPECTED_REVENUE_FORMATTED),
                    new KeyValuePair<string, string>(ResourceName.ForecastCloseDate.ToLocalized(), relatedHistory.FORECAST_CLOSE_DATE?.ToDetailDateTimeString()),
                    new KeyValuePair<string, string>(ResourceName.DateLastModified.ToLocalized(), relatedHistory.LAST_MODIFIED_DATE.ToDetailDateTimeString()),
                    new KeyValuePair<string, string>(ResourceName.PipelineStage.ToLocalized(), relatedHistory.PIPELINE_STAGE_NAME),
                    new KeyValuePair<string, string>(ResourceName.ModifiedBy.ToLocalized(), relatedHistory.LAST_MODIFIED_USER),
                };
            return view;
        }

        public GridItemView GetRelatedStageDurationItemView(GridItemView view, RelatedStageDuration relatedStageDuration)
        {
            if (view == null)
                view = new GridItemView { HeightRequest = FormThemes.TitleCardHeightStageDuration };

            if (relatedStageDuration != null)
                view.Data = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(ResourceName.PipelineName.ToLocalized(), relatedStageDuration.PIPELINE_NAME),
                    new KeyValuePair<string, string>(ResourceName.Stage.ToLocalized(), relatedStageDuration.STAGE_NAME),
                    new KeyValuePair<string, string>(ResourceName.DaysInStage.ToLocalized(), relatedStageDuration.DAYS_IN_STAGE.ToString()),
                    new KeyValuePair<string, string>(ResourceName.StageStartDate.ToLocalized(), relatedStageDuration.STAGE_START_DATE.ToDetailDateTimeString()),
                    new KeyValuePair<string, string>(ResourceName.ModifiedBy.ToLocalized(), relatedStageDuration.LAST_MODIFIED_USER),
                };

            return view;
        }

        public GridItemView GetRelatedSystemAuditLogItemView(GridItemView view, RelatedSystemAuditLog relatedSystemAuditLog)
        {
            if (view == null)
                view = new GridItemView { HeightRequest = FormThemes.TitleCardHeightAuditLog };

            if (relatedSystemAuditLog != null)
            {
                // Tapping opens the audit-log detail screen by RECORD_ID rather than the generic
                // details navigation.
                view.TapArea.Tap(new Command(async () =>
                {
                    await navigation.NavigateToSystemAuditLogDetail(relatedSystemAuditLog.RECORD_ID);
                }));

                view.Data = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(ResourceName.ChangeDate.ToLocalized(), relatedSystemAuditLog.DATE_CREATED_UTC.ToLocalTime().ToDetailDateTimeString()),
                    new KeyValuePair<string, string>(ResourceName.User.ToLocalized(), relatedSystemAuditLog.USER_NAME),
                    new KeyValuePair<string, string>(ResourceName.Changes.ToLocalized(), relatedSystemAuditLog.CHANGESET_VALUE),
                    new KeyValuePair<string, string>(ResourceName.Application.ToLocalized(), relatedSystemAuditLog.APPLICATION),
                    new KeyValuePair<string, string>(ResourceName.Operation.ToLocalized(), relatedSystemAuditLog.OPERATION),
                };
            }
            return view;
        }

        public RelatedTicketItemView GetRelatedTicketItemView(RelatedTicketItemView view, RelatedTicket relatedTicket)
        {
            if (view == null)
                view = new RelatedTicketItemView();
            if (relatedTicket != null)
            {
                // The ticket number is shown through ToString, and the creation time is converted
                // to local time in list format.
                view.TicketNumber = relatedTicket.TICKET_NUMBER.ToString();
                view.Subject = relatedTicket.SUBJECT;
                view.DateCreated = relatedTicket.DATE_CREATED_UTC.ToLocalTime().ToListDateTimeString();
                view.Status = relatedTicket.STATUS;

                view.TapArea.Tap(new Command(async () =>
                {
                    // Navigates by TICKET_ID, not a RECORD_ID, and builds the header info from the
                    // view when the tap runs, so it reflects the view's fields at that moment.
                    await navigation.NavigateToDetails(new FullObjectType("Ticket"), relatedTicket.TICKET_ID, Reference.DetailTabType.Details, view.ToDetailHeaderInfo());
                }));

                OverflowHelper.ApplyOverflowOptions(navigation, this.fullObjectType, this.objectId, view, relatedTicket);
            }

            return view;
        }

        public Xamarin.Forms.ContentView CreateLoadMoreView(ITabSection tabSection)
        {
            var contentView = new Xamarin.Forms.ContentView { AutomationId = Reference.AutomationIds.TitleCard_LoadAll };
            // The localized LoadAllItems format gets the total count as {0} and the section label
            // as {1}; the view has no tap of its own.
            contentView.Content = new Xamarin.Forms.Label { TextColor = PresentationTheme.CustomAppTheme.AccentColor, Text = String.Format(ResourceName.LoadAllItems.ToLocalized(), tabSection.TOTAL_COUNT, tabSection.SECTION_LABEL) }.Margins(40, 8, 10, 8).Font(14);
            return contentView;
        }

        /// <summary>
        /// Shared tap wiring for title/value rows: the command captures the record type and id, and
        /// calls ToDetailHeaderInfo on the view only when tapped, so the header uses the view's
        /// state at tap time.
        /// </summary>
        protected void ApplyNavigateToDetailsOnTap(TitleValueImageMoreView view, FullObjectType recordFullObjectType, long recordId)
        {
            view.TapArea.Tap(new Command(async () =>
            {
                await navigation.NavigateToDetails(recordFullObjectType, recordId, Reference.DetailTabType.Details, view.ToDetailHeaderInfo());
            }));            
        }
    }
}
