/*
 * Wraps one ticket's detail record for display and editing. It fetches the record through
 * Glider.API, by record id or by ticket number, and keeps it in Model. Every display property
 * (status, priority, contact, tags, date, icon, counts) is recomputed from Model's render items
 * each time it is read. LoadModel is the one place that replaces Model, rebuilds Comments and
 * trims the status dropdown, and the preload, download, reply and macro paths all end in it.
 * ObjectId is passed to every server call, and a ticket-number lookup rewrites it to the record id
 * after the first download.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL = NorvoNo.BL;
using NorvoNo.BL;
using NorvoNo.ViewModels;

namespace NorvoNo
{
    public class TicketDetailsViewModel
    {
        /// <summary>
        /// Placeholder returned by TicketStatus and TicketType when no value exists.
        /// </summary>
        private const string EmptyValue = "--";
        /// <summary>
        /// Set by PreloadModel so that the next DownloadTicketDetails skips its fetch exactly once.
        /// </summary>
        private bool isPreloaded;

        public static TicketDetailsViewModel Create(long id)
        {
            return new TicketDetailsViewModel { ObjectId = id };
        }

        /// <summary>
        /// ObjectId temporarily holds the ticket number. Until the first download swaps in
        /// RECORD_ID, Delete, SaveReply and the other calls pass that number unchanged.
        /// </summary>
        public static TicketDetailsViewModel CreateUsingTicketNumber(long ticketNumber)
        {
            return new TicketDetailsViewModel { DownloadUsingTicketNumber = true, ObjectId = ticketNumber };
        }

        public bool DownloadUsingTicketNumber { get; set; }

        public BL.TicketDetail Model { get; set; }

        public virtual void Delete()
        {
            // Analytics are posted only when DeleteRecord reports success.
            if (Glider.API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, FullObjectType.TableType, ObjectId, FullObjectType.ObjectName))
                AlrivanServices.UserAnalytics.PostCrudAction(FullObjectType, CrudType.Delete);
        }

        public void LoadModel(BL.TicketDetail ticketDetail)
        {
            // A null detail is accepted: Model and Comments both become null, and the dropdown
            // trim below is skipped.
            Model = ticketDetail;

            Comments = ticketDetail?.TICKET_COMMENTS
                ?.Select(x => TicketCommentDetailViewModel.Create(x))
                .ToList();

            var firstTicketStatusField = TicketStatusRenderItem?.FIELDS?.FirstOrDefault();
            if (firstTicketStatusField != null && CanEdit)
            {
                // When the user can edit, the "Closed" and "New" options (case-insensitive) are
                // removed from the first status field's definition. The list inside the model is
                // replaced in place, and repeating the filter on an already filtered list changes
                // nothing.
                var filteredDropdownOptions = firstTicketStatusField
                    .FIELD_DEFINITION.DROPDOWN_OPTIONS
                    .Where(x => !string.Equals(x.OPTION_VALUE, "Closed", StringComparison.OrdinalIgnoreCase)
                        && !string.Equals(x.OPTION_VALUE, "New", StringComparison.OrdinalIgnoreCase));
                firstTicketStatusField.FIELD_DEFINITION.DROPDOWN_OPTIONS = filteredDropdownOptions.ToList();
            }
        }

        public bool IsClosed
        {
            get
            {
                // Compares the stored OPTION_VALUE, not the OPTION_DISPLAY text that TicketStatus
                // shows.
                return string.Equals(TicketStatusDropDownOption?.OPTION_VALUE, "Closed", StringComparison.OrdinalIgnoreCase);
            }
        }

        public bool CanEdit
        {
            get => Model?.HEADER_INFO?.CAN_EDIT == true;
        }

        public bool CanFollow
        {
            get => Model?.HEADER_INFO?.CAN_FOLLOW == true;
        }

        public bool IsFollowing
        {
            // A null FOLLOW_ID compares as false, so a missing header counts as not following.
            get => Model?.HEADER_INFO?.FOLLOW_ID > 0;
        }

        public long ObjectId { get; set; }

        public virtual void DownloadTicketDetails()
        {
            // The preload is consumed once: the first call returns without fetching and clears the
            // flag, and the next call fetches. If the preload left Model null, the fetch runs and
            // the flag stays set.
            if (isPreloaded && Model != null)
            {
                isPreloaded = false;
                return;
            }

            var ticketDetail = Glider.API.GetTicketDetails(AlrivanServices.UserSettings.ApiKey, FullObjectType, ObjectId, DownloadUsingTicketNumber);
            // After a ticket-number lookup, ObjectId becomes the real record id and the flag is
            // cleared, so later downloads use the record id.
            if (DownloadUsingTicketNumber)
            {
                ObjectId = ticketDetail.RECORD_ID;
                DownloadUsingTicketNumber = false;
            }

            LoadModel(ticketDetail);
        }

        public void PreloadModel(BL.TicketDetail ticketDetail)
        {
            isPreloaded = true;
            LoadModel(ticketDetail);
        }

        public string IconName
        {
            get
            {
                // Only the first comment's channel icon is used. A missing or null name falls back
                // to "heart-half-outline".
                var iconName = Model?.TICKET_COMMENTS?.FirstOrDefault()?.CHANNEL_ICON_NAME;
                return SanitizeChannelIconName(iconName) ?? "heart-half-outline";
            }
        }

        /// <summary>
        /// Returns the text after the first "mdi-" match, otherwise after "mdi5-", otherwise the
        /// name unchanged. For example, "x mdi-email" becomes "email".
        /// </summary>
        private string SanitizeChannelIconName(string iconName)
        {
            if (!string.IsNullOrEmpty(iconName))
            {
                var materialDesignIconsPrefixIndex = iconName.IndexOf("mdi-", StringComparison.OrdinalIgnoreCase);
                if (materialDesignIconsPrefixIndex > -1)
                {
                    return iconName.Substring(materialDesignIconsPrefixIndex + "mdi-".Length);
                }

                var v7materialDesignIconsPrefixIndex = iconName.IndexOf("mdi5-", StringComparison.OrdinalIgnoreCase);
                if (v7materialDesignIconsPrefixIndex > -1)
                {
                    return iconName.Substring(v7materialDesignIconsPrefixIndex + "mdi5-".Length);
                }
            }

            return iconName;
        }

        public virtual DateTime CurrentDateTime
        {
            get { return DateTime.Now; }
        }

        public string TicketDate
        {
            get
            {
                // Converted from UTC to local time before the year check.
                var date = Model?.DATE_CREATED_UTC.ToLocalTime();
                if (date != null)
                {
                    // The year is compared against the virtual CurrentDateTime, so a subclass can
                    // supply "now". A date in the current year shows only month and day, while one
                    // from another year also shows the year.
                    if (date.Value.Year != CurrentDateTime.Year)
                    {
                        return date.Value.ToString("MMM d, yyyy");
                    }
                    else
                    {
                        return date.Value.ToString("MMM d");
                    }
                }

                return null;
            }
        }

        public BL.DetailHeaderInfo HeaderInfo
        {
            get
            {
                return this.Model?.HEADER_INFO;
            }
        }

        public BL.EntityRenderItem PriorityRenderItem
        {
            get
            {
                return this.Model?.PRIORITY;
            }
        }

        public string Priority
        {
            get
            {
                return this.PriorityRenderItem?.FIELDS.FirstOrDefault()?.STRING_VALUE;
            }
        }

        public bool HasPriorityValue
        {
            get
            {
                return !string.IsNullOrEmpty(Priority);
            }
        }

        public string TicketName
        {
            get
            {
                return this.HeaderInfo?.FIELDS.FirstOrDefault(x => string.Equals(x.FIELD_ID, "RECORD_NAME", StringComparison.OrdinalIgnoreCase))?.STRING_VALUE;
            }
        }

        public BL.EntityRenderItem ContactRenderItem
        {
            get
            {
                return this.Model?.CONTACT;
            }
        }

        public string ContactName
        {
            get
            {
                return this.ContactRenderItem?.FIELDS.FirstOrDefault()?.STRING_VALUE;
            }
        }

        public char? ContactNameLetter
        {
            get
            {
                // An empty contact name yields the default char rather than null, because
                // FirstOrDefault runs on an empty string.
                return this.ContactRenderItem?.FIELDS.FirstOrDefault()?.STRING_VALUE?.ToUpper().FirstOrDefault();
            }
        }

        public bool DisplayOwner
        {
            get
            {
                return !string.IsNullOrEmpty(this.ContactName);
            }
        }

        public bool CanNavigateToContact
        {
            get
            {
                // A null ContactId compares as false.
                return this.ContactId > 0;
            }
        }

        public long? ContactId
        {
            get
            {
                return this.ContactRenderItem?.FIELDS.FirstOrDefault()?.RECORD_VALUE?.RECORD_ID;
            }
        }

        public string ContactAvatarUrl
        {
            get
            {
                return null;
            }
        }

        public BL.EntityRenderItem TicketStatusRenderItem
        {
            get
            {
                return this.Model?.TICKET_STATUS;
            }
        }

        public string TicketStatus
        {
            get
            {
                // Falls back to "--" when there is no option, so HasTicketStatusValue is false
                // only when OPTION_DISPLAY is an empty string.
                return TicketStatusDropDownOption?.OPTION_DISPLAY ?? EmptyValue;
            }
        }

        BL.DropdownOption TicketStatusDropDownOption
        {
            get
            {
                return TicketStatusRenderItem?.FIELDS?.FirstOrDefault()?.DROPDOWN_OPTION_VALUE;
            }
        }

        public string TicketStatusLetter
        {
            get
            {
                return TicketStatusRenderItem?.FIELDS.FirstOrDefault()?.ToTicketStatus();
            }
        }

        public bool HasTicketStatusValue
        {
            get
            {
                return !string.IsNullOrEmpty(TicketStatus);
            }
        }

        public string TicketType
        {
            get
            {
                // As with TicketStatus, a missing type yields "--" and HasTicketTypeValue stays
                // true.
                return this.Model?.TICKET_TYPE?.FIELDS.FirstOrDefault()?.STRING_VALUE ?? EmptyValue;
            }
        }

        public bool HasTicketTypeValue
        {
            get
            {
                return !string.IsNullOrEmpty(TicketType);
            }
        }

        public BL.EntityRenderItem TagsRenderItem
        {
            get
            {
                return this.Model?.TAGS;
            }
        }

        public IEnumerable<string> Tags
        {
            get
            {
                // Never returns null, because a missing tag field falls back to an empty sequence.
                return this.TagsRenderItem?.FIELDS.FirstOrDefault()?.STRING_VALUES ?? Enumerable.Empty<string>();
            }
        }

        public bool HasTags
        {
            get
            {
                return this.Tags?.Any() ?? false;
            }
        }

        public int TotalComments
        {
            get { return Model?.TICKET_COMMENT_TOTAL_COUNT ?? 0; }
        }

        public bool HasCsat
        {
            get
            {
                return Model?.TICKET_CSAT != null;
            }
        }

        public string MoreConversationsText
        {
            get
            {
                // Assumes two comments are already shown. A total of 5 gives "+3" with the plural
                // word, and a total of 3 gives "+1" with the singular word.
                var moreConvos = TotalComments - 2;
                var convoNoun = moreConvos == 1 ? ResourceName.commentWord.ToLocalized() : ResourceName.commentsWord.ToLocalized();
                return $"+{moreConvos} {convoNoun}";
            }
        }

        public FullObjectType FullObjectType { get; } = new FullObjectType("Ticket");

        public List<TicketCommentDetailViewModel> Comments { get; set; }

        public virtual void DownloadAdditionalComments()
        {
            var comments = Glider.API.GetAdditionalTicketComments(AlrivanServices.UserSettings.ApiKey, FullObjectType, ObjectId);
            // Replaces Comments with the returned set rather than appending to it.
            this.Comments = comments?.Select(x => TicketCommentDetailViewModel.Create(x)).ToList();
        }

        public virtual void SaveEdit(List<BL.EditField> fields)
        {
            Glider.API.SaveEdit(AlrivanServices.UserSettings.ApiKey, this.FullObjectType, HttpMethod.Put, fields);
        }

        public ReplyViewModel Reply { get; set; }

        public static string GetTicketNumber(BL.DetailHeaderInfo detailHeaderInfo)
        {
            // Flattens the fields of all highlight items and picks the first TICKET_NUMBER field.
            // A value of "1234" becomes "#1234", and a missing or empty value returns null.
            var ticketNumber = detailHeaderInfo?.HIGHLIGHT_RENDER_ITEMS?.SelectMany(x => x.FIELDS)?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "TICKET_NUMBER", StringComparison.OrdinalIgnoreCase))?.STRING_VALUE;
            if (string.IsNullOrEmpty(ticketNumber))
                return null;
            return "#" + ticketNumber;
        }

        public bool HasContentItems
        {
            get
            {
                return Comments?.Any() == true;
            }
        }

        public int ContentItemsCount
        {
            get
            {
                // Counts a CSAT entry as one extra item. For example, 3 loaded comments plus a
                // CSAT gives 4.
                return (Comments?.Count() ?? 0) + IncrementForCsat();
            }
        }

        public int TotalContentItemsCount
        {
            get
            {
                return TotalComments + IncrementForCsat();
            }
        }

        public bool DefaultTicketCommentIsPublic
        {
            get
            {
                return !AlrivanServices.UserSettings.TicketDefaultCommentIsInternalNote;
            }
        }

        int IncrementForCsat()
        {
            if (!HasCsat)
                return 0;
            return 1;
        }

        public void SaveReply(string ticketStatus)
        {
            if (Reply != null)
            {
                // Attachments are uploaded before the comment is saved, so the comment can
                // reference them. An empty upload list is sent as null.
                var uploadedFileAttachments = Reply.UploadFileAttachments();
                var ticketDetail = Glider.API.SaveTicketComment(
                    AlrivanServices.UserSettings.ApiKey,
                    ObjectId,
                    new BL.TicketComment
                    {
                        BODY_HTML = Reply.HtmlBody,
                        AUTHOR_CONTACT_ID = AlrivanServices.UserSettings.User.CONTACT_ID,
                        PUBLIC_COMMENT = Reply.PublicComment,
                        TICKET_STATUS = ticketStatus,
                        FILE_ATTACHMENTS = uploadedFileAttachments.Any() ? uploadedFileAttachments : null
                    }
                );
                // On a null result, Model is left as it was and Reply is kept, so the user's draft
                // is not lost. On success, the returned detail is loaded and the draft is cleared.
                if (ticketDetail != null)
                {
                    LoadModel(ticketDetail);
                    Reply = null;
                }
            }
        }

        public virtual void ApplyMacroToTicket(long macroId)
        {
            var applyMacroResult = Glider.API.ApplyMacroToTicket(AlrivanServices.UserSettings.ApiKey, ObjectId, macroId);
            if (applyMacroResult != null)
            {
                LoadMacroResult(applyMacroResult);
            }
        }

        void LoadMacroResult(BL.ApplyMacroResult applyMacroResult)
        {
            if (applyMacroResult.TICKET_UPDATED)
            {
                // The model is reloaded only when the macro reports a ticket change.
                this.LoadModel(applyMacroResult.TICKET_DETAIL);
            }
            if (!string.IsNullOrEmpty(applyMacroResult.REPLY_MESSAGE_HTML))
            {
                // Replaces any existing Reply. Visibility defaults to public when the macro leaves
                // IS_PUBLIC_REPLY unset.
                Reply = new ReplyViewModel
                {
                    PublicComment = applyMacroResult.IS_PUBLIC_REPLY ?? true,
                    HtmlBody = applyMacroResult.REPLY_MESSAGE_HTML
                };
                if (applyMacroResult.FILE_ATTACHMENTS?.Any() == true) {
                    foreach (var file in applyMacroResult.FILE_ATTACHMENTS)
                    {
                        // Each macro attachment becomes a temp file with empty content that
                        // carries the already-uploaded key and presigned URL.
                        var tempFile = new TempFileAttachment(file.FILE_NAME, file.CONTENT_TYPE, new byte[0]);
                        tempFile.UploadedUrlKey = file.S3_URL.KEY;
                        tempFile.UploadedUrl = file.S3_URL.PRESIGNED_URL;
                        Reply.SelectedFileAttachments.Add(tempFile);
                    }
                }
            }
        }
    }
}
