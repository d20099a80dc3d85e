/*
 * Builds the settings for a titled "load more" list: a title plus a related-list view model whose
 * item type depends on the relationship and the listed object type. Create always uses
 * RelatedLookup for lookup relationships. Otherwise it switches on ObjectType and, for Insights
 * and Entity, on ObjectName. CreateForActivityList always uses ActivityItem. Both factories pass
 * the parent type, parent ID, list type and section render ID to the view model, then call
 * CheckProperties, which rejects a missing title or list model.
 */
using System;
using NorvoNo.BL;

namespace NorvoNo.ViewModels
{
    [Serializable]
    public class TitleCardLoadMoreConfig
    {
        // Make Title mandatory
        public string Title { get; set; }

        /// <summary>
        /// It is typed as the interface so that one property can hold any of the generic
        /// RelatedListViewModel variants.
        /// </summary>
        public IRelatedListViewModel ListModel { get; set; }

        /// <summary>
        /// The parameterless constructor leaves both properties null; the static factories fill
        /// them in and validate them.
        /// </summary>
        public TitleCardLoadMoreConfig()
        {
        }

        public static TitleCardLoadMoreConfig Create
            (RelatedObject currentObject, FullObjectType listType, string sectionRenderId, bool isLookupRelationship, string title)
        {
            var config = new TitleCardLoadMoreConfig();

            // 1. Work out what type of list ViewModel we need to create
            var currentType = currentObject.ToFullObjectType();
            // The title is stored as given. A null or empty title only fails in CheckProperties,
            // after the list model has been built.
            config.Title = title;

            // A lookup relationship takes precedence and listType is not inspected, so even object
            // types the switch would reject still get a RelatedLookup list.
            if (isLookupRelationship)
            {
                config.ListModel = new RelatedListViewModel<RelatedLookup>(currentType, currentObject.ObjectId, listType, sectionRenderId);
            }
            else
            {
                switch (listType.ObjectType)
                {
                    // Opportunity, Organisation, Contact and Project all share the RelatedLink
                    // item type.
                    case Reference.ObjectType.Opportunity:
                    case Reference.ObjectType.Organisation:
                    case Reference.ObjectType.Contact:
                    case Reference.ObjectType.Project:
                        config.ListModel = new RelatedListViewModel<RelatedLink>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        break;

                    case Reference.ObjectType.Lead:
                        config.ListModel = new RelatedListViewModel<RelatedLead>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        break;

                    case Reference.ObjectType.Email:
                        config.ListModel = new RelatedListViewModel<RelatedEmail>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        break;

                    case Reference.ObjectType.Task:
                        config.ListModel = new RelatedListViewModel<RelatedTask>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        break;

                    case Reference.ObjectType.Event:
                        config.ListModel = new RelatedListViewModel<RelatedEvent>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        break;

                    case Reference.ObjectType.Note:
                        config.ListModel = new RelatedListViewModel<RelatedNote>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        break;

                    case Reference.ObjectType.File:
                        config.ListModel = new RelatedListViewModel<RelatedFileAttachment>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        break;

                    case Reference.ObjectType.Comment:
                        config.ListModel = new RelatedListViewModel<RelatedComment>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        break;

                    // For Insights and Entity the item type depends on ObjectName, compared
                    // ignoring case, so "quotationlineitem" matches "QuotationLineItem".
                    case Reference.ObjectType.Insights:
                    case Reference.ObjectType.Entity:
                        if (string.Equals(listType.ObjectName, "QuotationLineItem", StringComparison.OrdinalIgnoreCase))
                        {
                            config.ListModel = new RelatedListViewModel<RelatedQuotationLineItem>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        }
                        else if (string.Equals(listType.ObjectName, "OpportunityLineItem", StringComparison.OrdinalIgnoreCase))
                        {
                            config.ListModel = new RelatedListViewModel<RelatedOpportunityLineItem>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        }
                        else if (string.Equals(listType.ObjectName, "QuotationDocument", StringComparison.OrdinalIgnoreCase))
                        {
                            // QuotationDocument reuses the RelatedFileAttachment item type that
                            // the File case uses.
                            config.ListModel = new RelatedListViewModel<RelatedFileAttachment>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        }
                        else if (string.Equals(listType.ObjectName, "Quotation", StringComparison.OrdinalIgnoreCase))
                        {
                            // Quotation, Product and Pricebook use RelatedLookup, the same item
                            // type a lookup relationship gets.
                            config.ListModel = new RelatedListViewModel<RelatedLookup>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        }
                        else if (string.Equals(listType.ObjectName, "Product", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(listType.ObjectName, "Pricebook", StringComparison.OrdinalIgnoreCase))
                        {
                            config.ListModel = new RelatedListViewModel<RelatedLookup>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        }
                        else if (string.Equals(listType.ObjectName, "OpportunityHistory", StringComparison.OrdinalIgnoreCase))
                        {
                            // Opportunity history and stage duration each have their own item
                            // types, RelatedStageHistory and RelatedStageDuration.
                            config.ListModel = new RelatedListViewModel<RelatedStageHistory>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        }
                        else if (string.Equals(listType.ObjectName, "OpportunityStageDuration", StringComparison.OrdinalIgnoreCase))
                        {
                            config.ListModel = new RelatedListViewModel<RelatedStageDuration>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        }
                        else if (string.Equals(listType.ObjectName, "SystemAuditLog", StringComparison.OrdinalIgnoreCase))
                        {
                            config.ListModel = new RelatedListViewModel<RelatedSystemAuditLog>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        }
                        else if (string.Equals(listType.ObjectName, "Ticket", StringComparison.OrdinalIgnoreCase))
                        {
                            config.ListModel = new RelatedListViewModel<RelatedTicket>(currentType, currentObject.ObjectId, listType, sectionRenderId);
                        }
                        else
                        {
                            // Any other object name under Insights or Entity throws
                            // NotImplementedException, so no config is returned.
                            throw new NotImplementedException();
                        }
                        break;

                    default:
                        // Object types not handled above throw here, unless isLookupRelationship
                        // was true.
                        throw new NotImplementedException();
                }
            }

            // Lastly, do sanity check on options
            CheckProperties(config);

            // A config is returned only after both checks in CheckProperties have passed.
            return config;
        }

        public static TitleCardLoadMoreConfig CreateForActivityList(RelatedObject currentObject, FullObjectType childFullObjectType, string sectionRenderId, string title)
        {
            var config = new TitleCardLoadMoreConfig();

            // 1. Work out what type of list ViewModel we need to create
            var currentType = currentObject.ToFullObjectType();
            config.Title = title;

            // There is no switch here. The child type is only passed on to the view model, whose
            // item type is always ActivityItem.
            config.ListModel = new RelatedListViewModel<ActivityItem>(currentType, currentObject.ObjectId, childFullObjectType, sectionRenderId);

            // Lastly, do sanity check on options
            CheckProperties(config);

            return config;
        }

        /// <summary>
        /// Throws NotImplementedException when Title is null or empty, or when ListModel is null.
        /// Both factories call it last, so any config they return has both properties set.
        /// </summary>
        private static void CheckProperties(TitleCardLoadMoreConfig config)
        {
            if (string.IsNullOrEmpty(config.Title))
                throw new NotImplementedException("TitleCardLoadMoreConfig: Title not set.");

            // The ListModel check runs after the Title check, so a config missing both reports the
            // missing title.
            if (config.ListModel == null)
                throw new NotImplementedException("TitleCardLoadMoreConfig: ListModel not set.");
        }
    }
}
