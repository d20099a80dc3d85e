/*
 * Builds the Xamarin.Forms view for a record's related tab from a RelatedTabInfo model. CreateView
 * turns each section into a collapsible ToggleStateView whose body comes from CreateSectionItems,
 * or shows a help message and link when there are no sections. Inside a section, each Create*
 * method maps one typed collection (contacts, notes, line items, audit logs and so on) to card
 * views through the base class's GetRelated*View helpers. The matching AppendIfAny* method then
 * adds those cards and, when the section holds more than was sent, a load-more row. Tapping that
 * row builds a TitleCardLoadMoreConfig from the owning object and the section, then navigates to
 * the full list.
 */
namespace NorvoNo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CSharpForMarkup;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    using BusinessLogic = NorvoNo.BL;
    using BusinessModels = NorvoNo.BL;

    /// <summary>
    /// Holds no state of its own. The load-more commands read the inherited fullObjectType,
    /// objectId and navigation members, so they always describe the object handed to the
    /// constructor.
    /// </summary>
    public class RelatedTabInfoProcessor : TitleCardProcessor
    {
        /// <summary>
        /// Opened in the system browser when the link under the empty-tab message is tapped.
        /// </summary>
        private const string NoRelatedItems_LinkUrl = "https://support.example/hc/en-us/articles/360007816233";
        /// <summary>
        /// Margins for the empty-tab labels: 42 above the message and 36 on each side of both
        /// labels.
        /// </summary>
        private const double NoRelatedItems_TopMargin = 42;
        private const double NoRelatedItems_HorizontalMargin = 36;
        /// <summary>
        /// CreateView only checks for iOS, so every other platform gets the Android size of 14, not
        /// only Android.
        /// </summary>
        private const double NoRelatedItems_FontSizeIos = 12d;
        private const double NoRelatedItems_FontSizeAndroid = 14d;

        /// <summary>
        /// Passes the owning object's type, id and navigation straight to the base class and does
        /// nothing else.
        /// </summary>
        public RelatedTabInfoProcessor(FullObjectType fullObjectType, long objectID, INavigation navigation)
            : base(fullObjectType, objectID, navigation)
        {
        }

        /// <summary>
        /// A null relatedTabInfo is handled like null SECTIONS and shows the empty message. A
        /// non-null but empty SECTIONS list instead returns an empty layout with no message.
        /// </summary>
        public View CreateView(BusinessModels.RelatedTabInfo relatedTabInfo)
        {
            var stackLayout = new StackLayout();

            if (relatedTabInfo?.SECTIONS != null)
            {
                foreach (var section in relatedTabInfo.SECTIONS)
                {
                    // The header comes from the base CreateSectionText with the label and total
                    // count. Content may be null when CreateSectionItems finds nothing to show,
                    // leaving only the header.
                    stackLayout.Children.Add(new ToggleStateView
                    {
                        Padding = 0,
                        Header = CreateSectionText(section.SECTION_LABEL, section.TOTAL_COUNT),
                        Content = CreateSectionItems(section)
                    });
                }
            }
            else
            {
                // Both empty-tab labels share this size so the message and link match.
                var fontSize = Device.RuntimePlatform == Device.iOS ? NoRelatedItems_FontSizeIos : NoRelatedItems_FontSizeAndroid;

                // The message is centred and wraps inside the side margins. The AutomationId lets
                // UI tests find it.
                stackLayout.Children.Add(new Label
                {
                    AutomationId = Reference.AutomationIds.RelatedTab_NoItemsMessage,
                    Text = ResourceName.NoRelatedItems.ToLocalized(),
                    LineBreakMode = LineBreakMode.WordWrap,
                    HorizontalTextAlignment = TextAlignment.Center
                }.Margins(NoRelatedItems_HorizontalMargin, NoRelatedItems_TopMargin, NoRelatedItems_HorizontalMargin, 0)
                    .Font(fontSize));

                // A zero top margin keeps the link directly under the message. The accent colour
                // marks it as tappable. The Task from Browser.OpenAsync is not awaited, so the
                // command returns at once.
                stackLayout.Children.Add(new Label
                {
                    AutomationId = Reference.AutomationIds.RelatedTab_NoItemsLink,
                    Text = ResourceName.RelatedItemsLink.ToLocalized(),
                    LineBreakMode = LineBreakMode.WordWrap,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = PresentationTheme.CustomAppTheme.AccentColor
                }.Margins(NoRelatedItems_HorizontalMargin, 0, NoRelatedItems_HorizontalMargin, 0)
                    .Font(fontSize)
                    .Tap(new Command(() => Browser.OpenAsync(NoRelatedItems_LinkUrl))));
            }

            return stackLayout;
        }

        /// <summary>
        /// Returns the section body, or null for an empty section. The order of the Append calls
        /// below is the display order. Each Create* method returns an empty list when its
        /// collection is null or empty, so a section shows only the collections it actually
        /// carries.
        /// </summary>
        private View CreateSectionItems(BusinessModels.RelatedTabSection section)
        {
            // A pending-attachment section is kept even at zero count, because its
            // PendingFileAttachmentsSectionView is added whatever the count. For example,
            // TOTAL_COUNT 0 with a contact record type gives null. TOTAL_COUNT 0 with a
            // pending-attachment type still builds the layout.
            if (section.TOTAL_COUNT == 0 && section.RECORD_TYPE.ToObjectType() != Reference.ObjectType.PendingFileAttachment)
            {
                return null;
            }

            // Zero spacing stacks cards and load-more rows with no gaps between them.
            var stackLayout = new StackLayout
            {
                Spacing = 0
            };

            AppendIfAnyRelatedItems(section, stackLayout, CreateRelatedContacts(section));
            AppendIfAnyRelatedItems(section, stackLayout, CreateRelatedOrganisation(section));
            AppendIfAnyRelatedItems(section, stackLayout, CreateRelatedOpportunities(section));
            AppendIfAnyRelatedItems(section, stackLayout, CreateRelatedProjects(section));
            AppendIfAnyRelatedItems(section, stackLayout, CreateRelatedNotes(section));
            AppendIfAnyRelatedItems(section, stackLayout, CreateRelatedComments(section));
            // This call takes no list, because it may first add the pending-attachment view before
            // it builds the attachment cards.
            AppendIfAnyRelatedFileAttachments(section, stackLayout);
            AppendIfAnyRelatedItems(section, stackLayout, CreateRelatedLeads(section));
            AppendIfAnyRelatedItems(section, stackLayout, CreateRelatedEntities(section));
            // Line items, history, stage durations, audit logs and tickets each have their own
            // appender, because their load-more target type differs from the plain RECORD_TYPE
            // path.
            AppendIfAnyRelatedQuotationLineItems(section, stackLayout, CreateQuotationLineItems(section));
            AppendIfAnyRelatedOpportunityLineItems(section, stackLayout, CreateOpportunityLineItems(section));
            AppendIfAnyRelatedHistoryItems(section, stackLayout, CreateRelatedHistoryItems(section));
            AppendIfAnyRelatedStageDurationItems(section, stackLayout, CreateRelatedStageDurationItems(section));
            AppendIfAnyRelatedSystemAuditLogItems(section, stackLayout, CreateRelatedSystemAuditLogItems(section));
            AppendIfAnyRelatedTicketItems(section, stackLayout, CreateRelatedTicketItems(section));

            return stackLayout;
        }

        /// <summary>
        /// Adds every card, then a load-more row if the section reports more records than cards.
        /// With TOTAL_COUNT 12 and 5 cards, the 5 cards and one load-more row are added. With 5 and
        /// 5, only the cards are added. A null or empty list adds nothing, not even the row.
        /// </summary>
        private void AppendIfAny(BusinessModels.RelatedTabSection section, StackLayout stackLayout, List<EntityRenderItemView> entityRenderItemViews, Command loadMoreCommand)
        {
            if (entityRenderItemViews != null && entityRenderItemViews.Any())
            {
                foreach (var entityRenderItem in entityRenderItemViews)
                {
                    stackLayout.Children.Add(entityRenderItem);
                }

                // The comparison is against this one list, not the sum of all lists in the
                // section.
                if (section.TOTAL_COUNT > entityRenderItemViews.Count)
                {
                    // CreateLoadMoreView comes from the base class. Tap attaches the command given
                    // by the caller.
                    stackLayout.Children.Add(CreateLoadMoreView(section).Tap(loadMoreCommand));
                }
            }
        }

        /// <summary>
        /// The command's lambda runs only when the row is tapped, and it reads section then. The
        /// list opens on the section's own RECORD_TYPE, the same type as the cards, and is scoped
        /// to this object by name and id.
        /// </summary>
        private void AppendIfAnyRelatedItems(BusinessModels.RelatedTabSection section, StackLayout stackLayout, List<EntityRenderItemView> entityRenderItemViews)
        {
            AppendIfAny(section, stackLayout, entityRenderItemViews, new Command(async () =>
            {
                var config = ViewModels.TitleCardLoadMoreConfig.Create(new RelatedObject(fullObjectType.ObjectName, objectId), new FullObjectType(section.RECORD_TYPE), section.SECTION_RENDER_ID, section.IS_LOOKUP_RELATIONSHIP, section.SECTION_LABEL);
                await navigation.NavigateToTitleCardList(config);
            }));
        }

        /// <summary>
        /// The pending view is added first whenever the record type maps to PendingFileAttachment,
        /// even if FILE_ATTACHMENTS is empty. Unlike the load-more configs, its RelatedObject also
        /// carries the owning ObjectType. Ordinary attachment cards follow through the shared
        /// appender.
        /// </summary>
        private void AppendIfAnyRelatedFileAttachments(BusinessModels.RelatedTabSection section, StackLayout stackLayout)
        {
            if (section.RECORD_TYPE.ToObjectType() == Reference.ObjectType.PendingFileAttachment)
            {
                stackLayout.Children.Add(new PendingFileAttachmentsSectionView(new RelatedObject(fullObjectType.ObjectType, fullObjectType.ObjectName, objectId)));
            }

            AppendIfAnyRelatedItems(section, stackLayout, CreateRelatedFileAttachments(section));
        }

        /// <summary>
        /// The load-more list is fixed to QuotationLineItem instead of the section's RECORD_TYPE.
        /// </summary>
        private void AppendIfAnyRelatedQuotationLineItems(BusinessModels.RelatedTabSection section, StackLayout stackLayout, List<EntityRenderItemView> entityRenderItemViews)
        {
            AppendIfAny(section, stackLayout, entityRenderItemViews, new Command(async () =>
            {
                var config = ViewModels.TitleCardLoadMoreConfig.Create(new RelatedObject(fullObjectType.ObjectName, objectId), new FullObjectType("QuotationLineItem"), section.SECTION_RENDER_ID, section.IS_LOOKUP_RELATIONSHIP, section.SECTION_LABEL);
                await navigation.NavigateToTitleCardList(config);
            }));
        }

        /// <summary>
        /// The load-more list is fixed to OpportunityLineItem instead of the section's RECORD_TYPE.
        /// </summary>
        private void AppendIfAnyRelatedOpportunityLineItems(BusinessModels.RelatedTabSection section, StackLayout stackLayout, List<EntityRenderItemView> entityRenderItemViews)
        {
            AppendIfAny(section, stackLayout, entityRenderItemViews, new Command(async () =>
            {
                var config = ViewModels.TitleCardLoadMoreConfig.Create(new RelatedObject(fullObjectType.ObjectName, objectId), new FullObjectType("OpportunityLineItem"), section.SECTION_RENDER_ID, section.IS_LOOKUP_RELATIONSHIP, section.SECTION_LABEL);
                await navigation.NavigateToTitleCardList(config);
            }));
        }

        /// <summary>
        /// The load-more list opens the Insights object type with the OpportunityHistory name.
        /// </summary>
        private void AppendIfAnyRelatedHistoryItems(BusinessModels.RelatedTabSection section, StackLayout stackLayout, List<EntityRenderItemView> entityRenderItemViews)
        {
            AppendIfAny(section, stackLayout, entityRenderItemViews, new Command(async () =>
            {
                var config = ViewModels.TitleCardLoadMoreConfig.Create(new RelatedObject(fullObjectType.ObjectName, objectId), new FullObjectType(Reference.ObjectType.Insights, "OpportunityHistory"), section.SECTION_RENDER_ID, section.IS_LOOKUP_RELATIONSHIP, section.SECTION_LABEL);
                await navigation.NavigateToTitleCardList(config);
            }));
        }

        /// <summary>
        /// The load-more list opens the Insights object type with the OpportunityStageDuration
        /// name.
        /// </summary>
        private void AppendIfAnyRelatedStageDurationItems(BusinessModels.RelatedTabSection section, StackLayout stackLayout, List<EntityRenderItemView> entityRenderItemViews)
        {
            AppendIfAny(section, stackLayout, entityRenderItemViews, new Command(async () =>
            {
                var config = ViewModels.TitleCardLoadMoreConfig.Create(new RelatedObject(fullObjectType.ObjectName, objectId), new FullObjectType(Reference.ObjectType.Insights, "OpportunityStageDuration"), section.SECTION_RENDER_ID, section.IS_LOOKUP_RELATIONSHIP, section.SECTION_LABEL);
                await navigation.NavigateToTitleCardList(config);
            }));
        }

        /// <summary>
        /// The load-more list opens the Insights object type with the SystemAuditLog name.
        /// </summary>
        private void AppendIfAnyRelatedSystemAuditLogItems(BusinessModels.RelatedTabSection section, StackLayout stackLayout, List<EntityRenderItemView> entityRenderItemViews)
        {
            AppendIfAny(section, stackLayout, entityRenderItemViews, new Command(async () =>
            {
                var config = ViewModels.TitleCardLoadMoreConfig.Create(new RelatedObject(fullObjectType.ObjectName, objectId), new FullObjectType(Reference.ObjectType.Insights, "SystemAuditLog"), section.SECTION_RENDER_ID, section.IS_LOOKUP_RELATIONSHIP, section.SECTION_LABEL);
                await navigation.NavigateToTitleCardList(config);
            }));
        }

        /// <summary>
        /// Builds the same config as AppendIfAnyRelatedItems, keyed on the section's RECORD_TYPE.
        /// </summary>
        private void AppendIfAnyRelatedTicketItems(BusinessModels.RelatedTabSection section, StackLayout stackLayout, List<EntityRenderItemView> entityRenderItemViews)
        {
            AppendIfAny(section, stackLayout, entityRenderItemViews, new Command(async () =>
            {
                var config = ViewModels.TitleCardLoadMoreConfig.Create(new RelatedObject(fullObjectType.ObjectName, objectId), new FullObjectType(section.RECORD_TYPE), section.SECTION_RENDER_ID, section.IS_LOOKUP_RELATIONSHIP, section.SECTION_LABEL);
                await navigation.NavigateToTitleCardList(config);
            }));
        }

        /// <summary>
        /// Shared by the contact, organisation, opportunity, project and lead sections. All of them
        /// use the link card typed by the section's record type. Returns an empty list, never null,
        /// so AppendIfAny can skip it.
        /// </summary>
        private List<EntityRenderItemView> CreateRelatedLinks(string recordType, List<BusinessModels.RelatedLink> relatedLinks)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (relatedLinks != null && relatedLinks.Any())
            {
                // Converted once per list, not per item. This local hides the inherited
                // fullObjectType field, so the cards carry the section's record type rather than
                // the tab owner's type.
                var fullObjectType = recordType.ToFullObjectType();

                foreach (var relatedItem in relatedLinks)
                {
                    // Items keep the order of relatedLinks.
                    entityRenderItemViews.Add(GetRelatedLinkView(null,
                        fullObjectType, // Set the object type for the EntityRenderItemView Card
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }

        private List<EntityRenderItemView> CreateRelatedContacts(BusinessModels.RelatedTabSection section)
        {
            return CreateRelatedLinks(section.RECORD_TYPE, section.CONTACTS);
        }

        private List<EntityRenderItemView> CreateRelatedOrganisation(BusinessModels.RelatedTabSection section)
        {
            return CreateRelatedLinks(section.RECORD_TYPE, section.ORGANISATIONS);
        }

        private List<EntityRenderItemView> CreateRelatedOpportunities(BusinessModels.RelatedTabSection section)
        {
            return CreateRelatedLinks(section.RECORD_TYPE, section.OPPORTUNITIES);
        }

        private List<EntityRenderItemView> CreateRelatedProjects(BusinessModels.RelatedTabSection section)
        {
            return CreateRelatedLinks(section.RECORD_TYPE, section.PROJECTS);
        }

        /// <summary>
        /// `?.Any() == true` is false for both a null and an empty collection, so either case
        /// yields an empty list. The other typed Create* methods below follow the same rule.
        /// </summary>
        private List<EntityRenderItemView> CreateRelatedNotes(BusinessModels.RelatedTabSection section)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (section.NOTES?.Any() == true)
            {
                foreach (var relatedItem in section.NOTES)
                {
                    entityRenderItemViews.Add(GetRelatedNoteView(null,
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }

        private List<EntityRenderItemView> CreateRelatedComments(BusinessModels.RelatedTabSection section)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (section.COMMENTS?.Any() == true)
            {
                foreach (var relatedItem in section.COMMENTS)
                {
                    entityRenderItemViews.Add(GetRelatedCommentView(null,
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }

        /// <summary>
        /// Builds only the uploaded-attachment cards. The pending-attachment view is added
        /// separately by AppendIfAnyRelatedFileAttachments.
        /// </summary>
        private List<EntityRenderItemView> CreateRelatedFileAttachments(BusinessModels.RelatedTabSection section)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (section.FILE_ATTACHMENTS?.Any() == true)
            {
                foreach (var relatedItem in section.FILE_ATTACHMENTS)
                {
                    entityRenderItemViews.Add(GetRelatedFileAttachmentView(null,
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }

        private List<EntityRenderItemView> CreateRelatedLeads(BusinessModels.RelatedTabSection section)
        {
            return CreateRelatedLinks(section.RECORD_TYPE, section.LEADS);
        }

        /// <summary>
        /// Entities use the lookup card, not the link card. As in CreateRelatedLinks, the local
        /// fullObjectType hides the inherited field and holds the section's record type.
        /// </summary>
        private List<EntityRenderItemView> CreateRelatedEntities(BusinessModels.RelatedTabSection section)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (section.ENTITIES?.Any() == true)
            {
                // Resolved once for all entities in the section.
                var fullObjectType = section.RECORD_TYPE.ToFullObjectType();

                foreach (var relatedItem in section.ENTITIES)
                {
                    entityRenderItemViews.Add(GetRelatedLookupView(null,
                        fullObjectType, // Set the object type for the EntityRenderItemView Card
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }

        /// <summary>
        /// Feeds AppendIfAnyRelatedQuotationLineItems, whose load-more opens QuotationLineItem.
        /// </summary>
        private List<EntityRenderItemView> CreateQuotationLineItems(BusinessModels.RelatedTabSection section)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (section.QUOTE_LINE_ITEMS?.Any() == true)
            {
                foreach (var relatedItem in section.QUOTE_LINE_ITEMS)
                {
                    entityRenderItemViews.Add(GetRelatedQuotationLineItemView(null,
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }

        /// <summary>
        /// Feeds AppendIfAnyRelatedOpportunityLineItems, whose load-more opens OpportunityLineItem.
        /// </summary>
        private List<EntityRenderItemView> CreateOpportunityLineItems(BusinessModels.RelatedTabSection section)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (section.OPPORTUNITY_LINE_ITEMS?.Any() == true)
            {
                foreach (var relatedItem in section.OPPORTUNITY_LINE_ITEMS)
                {
                    entityRenderItemViews.Add(GetRelatedOpportunityLineItemView(null,
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }

        /// <summary>
        /// Reads STAGE_HISTORY_ITEMS. Its load-more opens the OpportunityHistory list under
        /// Insights.
        /// </summary>
        private List<EntityRenderItemView> CreateRelatedHistoryItems(BusinessModels.RelatedTabSection section)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (section.STAGE_HISTORY_ITEMS?.Any() == true)
            {
                foreach (var relatedItem in section.STAGE_HISTORY_ITEMS)
                {
                    entityRenderItemViews.Add(GetRelatedStageHistoryItemView(null,
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }

        /// <summary>
        /// Reads STAGE_DURATION_ITEMS. Its load-more opens the OpportunityStageDuration list under
        /// Insights.
        /// </summary>
        private List<EntityRenderItemView> CreateRelatedStageDurationItems(BusinessModels.RelatedTabSection section)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (section.STAGE_DURATION_ITEMS?.Any() == true)
            {
                foreach (var relatedItem in section.STAGE_DURATION_ITEMS)
                {
                    entityRenderItemViews.Add(GetRelatedStageDurationItemView(null,
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }

        /// <summary>
        /// Reads AUDIT_LOGS. Its load-more opens the SystemAuditLog list under Insights.
        /// </summary>
        private List<EntityRenderItemView> CreateRelatedSystemAuditLogItems(BusinessModels.RelatedTabSection section)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (section.AUDIT_LOGS?.Any() == true)
            {
                foreach (var relatedItem in section.AUDIT_LOGS)
                {
                    entityRenderItemViews.Add(GetRelatedSystemAuditLogItemView(null,
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }

        /// <summary>
        /// Reads TICKETS. Its load-more keeps the section's RECORD_TYPE, like the plain
        /// related-item sections.
        /// </summary>
        private List<EntityRenderItemView> CreateRelatedTicketItems(BusinessModels.RelatedTabSection section)
        {
            var entityRenderItemViews = new List<EntityRenderItemView>();

            if (section.TICKETS?.Any() == true)
            {
                foreach (var relatedItem in section.TICKETS)
                {
                    entityRenderItemViews.Add(GetRelatedTicketItemView(null,
                        relatedItem));
                }
            }

            return entityRenderItemViews;
        }
    }
}
