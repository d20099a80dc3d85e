/*
 * Provides a list cell whose content view is chosen by the name of the model type given at
 * construction. The TitleCardProcessor fills that view for each bound RelatedItem. The constructor
 * builds the view once with a null item, and each later binding-context change passes the existing
 * view back to the matching processor method. A view obtained while the cell has none gets a
 * separator and becomes the cell's View. For most types later calls leave View in place, but the
 * activity and ticket cases reassign View on every call.
 */
using System;
using Xamarin.Forms;

namespace NorvoNo
{
    public class  MoreTitleCardItemsViewCell : ViewCell
    {
        TitleCardProcessor  titleCardProcessor;
        FullObjectType      fullObjectType;
        /// <summary>
        /// modelType.Name selects the switch case in SetViewProperties.
        /// </summary>
        Type                modelType;
        public MoreTitleCardItemsViewCell(TitleCardProcessor titleCardProcessor,
                                          FullObjectType fullObjectType,
                                          Type modelType) : base()
        {
            this.titleCardProcessor = titleCardProcessor;
            this.fullObjectType = fullObjectType;
            this.modelType = modelType;
            // Runs before any binding so the cell has a view from the start. The processor methods
            // receive a null item here.
            SetViewProperties(null);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // A null binding context casts to null. Any other object that is not a RelatedItem
            // throws InvalidCastException.
            SetViewProperties((RelatedItem)BindingContext);
        }

        void    SetViewProperties(RelatedItem item)
        {
            // This is null when the cell has no view yet or holds a view of another type. The
            // first five cases pass it to the processor and keep what comes back.
            TitleValueImageMoreView titleValueImageView = View as TitleValueImageMoreView;

            switch (modelType.Name)
            {
                case nameof(BL.RelatedComment):
                    titleValueImageView = titleCardProcessor.GetRelatedCommentView(titleValueImageView, (BL.RelatedComment)item);
                break;

                case nameof(BL.RelatedFileAttachment):
                    titleValueImageView = titleCardProcessor.GetRelatedFileAttachmentView(titleValueImageView, (BL.RelatedFileAttachment)item);
                break;

                case nameof(BL.RelatedLink):
                    titleValueImageView = titleCardProcessor.GetRelatedLinkView(titleValueImageView, fullObjectType, (BL.RelatedLink)item);
                break;

                case nameof(BL.RelatedLookup):
                    titleValueImageView = titleCardProcessor.GetRelatedLookupView(titleValueImageView, fullObjectType, (BL.RelatedLookup)item);
                break;

                case nameof(BL.RelatedNote):
                    titleValueImageView = titleCardProcessor.GetRelatedNoteView(titleValueImageView, (BL.RelatedNote)item);
                break;

                // Assigned straight to View. After the break, View is already set, so the
                // separator block below is skipped unless the processor returned null.
                case nameof(BL.ActivityItem):
                    View = titleCardProcessor.GetActivityItemView(View as ActivityItemView, (BL.ActivityItem)item);
                break;

                case nameof(BL.RelatedQuotationLineItem):
                    // The returned view is installed only when the cell is empty. On later
                    // bindings the current view is passed in and the return value is not assigned.
                    // The next four cases follow the same pattern, and they return early so the
                    // block below never runs for them.
                    var relatedQuotationLineItemView = titleCardProcessor.GetRelatedQuotationLineItemView(View as RelatedQuotationLineItemView,
                                                                         (BL.RelatedQuotationLineItem)item);
                    if (View == null)
                    {
                        relatedQuotationLineItemView.ShowSeparator = true;
                        View = relatedQuotationLineItemView;
                    }
                return;

                case nameof(BL.RelatedOpportunityLineItem):
                    var relatedOpportunityLineItemView = titleCardProcessor.GetRelatedOpportunityLineItemView(View as RelatedOpportunityLineItemView,
                                                                         (BL.RelatedOpportunityLineItem)item);
                    if (View == null)
                    {
                        relatedOpportunityLineItemView.ShowSeparator = true;
                        View = relatedOpportunityLineItemView;
                    }
                return;

                case nameof(BL.RelatedStageHistory):
                    var relatedStageHistoryItemView = titleCardProcessor.GetRelatedStageHistoryItemView(View as GridItemView,
                                                                        (BL.RelatedStageHistory)item);
                    if (View == null)
                    {
                        relatedStageHistoryItemView.ShowSeparator = true;
                        View = relatedStageHistoryItemView;
                    }
                    return;

                case nameof(BL.RelatedStageDuration):
                    var relatedStageDurationItemView = titleCardProcessor.GetRelatedStageDurationItemView(View as GridItemView,
                                                                       (BL.RelatedStageDuration)item);
                    if (View == null)
                    {
                        relatedStageDurationItemView.ShowSeparator = true;
                        View = relatedStageDurationItemView;
                    }
                    return;

                case nameof(BL.RelatedSystemAuditLog):
                    var relatedSystemAuditLogItemView = titleCardProcessor.GetRelatedSystemAuditLogItemView(View as GridItemView,
                                                                     (BL.RelatedSystemAuditLog)item);
                    if (View == null)
                    {
                        relatedSystemAuditLogItemView.ShowSeparator = true;
                        View = relatedSystemAuditLogItemView;
                    }
                return;

                case nameof(BL.RelatedTicket):
                    // Assigned on every call, with no separator set.
                    var relatedTicketItemView = titleCardProcessor.GetRelatedTicketItemView(View as RelatedTicketItemView,
                                                                     (BL.RelatedTicket)item);
                    View = relatedTicketItemView;

                return;
            }

            // Reached by the five title/value cases and the activity case. Only a view obtained
            // while the cell is empty gets ShowSeparator and becomes View. Example: for
            // BL.RelatedNote, the constructor's call installs the new view, and a later binding
            // passes that same view to GetRelatedNoteView without reassigning View.
            if (View == null)
            {
                titleValueImageView.ShowSeparator = true;
                View = titleValueImageView;
            }

            return;
        }
    }
}
