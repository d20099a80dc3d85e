/*
 * Exposes a ticket comment's author, body, visibility, bounce-back messages and attachments for
 * display, and each property tolerates a null Model. The creation date is shown relative to
 * CurrentDateTime. RefreshDateTimes announces DateCreated so that text can be recomputed as time
 * passes.
 */
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.SAL;
using NorvoNo.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NorvoNo
{
    public class TicketCommentDetailViewModel : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;

        public static TicketCommentDetailViewModel Create(TicketCommentDetail ticketCommentDetail)
        {
            return new TicketCommentDetailViewModel { Model = ticketCommentDetail };
        }

        public TicketCommentDetail Model { get; set; }

        public string AuthorContactName => Model?.AUTHOR_CONTACT_NAME;
        public long AuthorContactId => Model?.AUTHOR_CONTACT_ID ?? 0;
        /// <summary>
        /// The upper-cased first character of the name, such as 'D' for "delta"; null when there is
        /// no name.
        /// </summary>
        public char? AuthorContactLetter => AuthorContactName?.ToUpper()?.FirstOrDefault();
        public string AuthorAvatarUrl => Model?.AUTHOR_AVATAR_URL;
        public string BodyHtml => Model?.BODY_HTML;

        /// <summary>
        /// With no model, the comment counts as public and as not written by an agent.
        /// </summary>
        public bool IsPublic => Model?.PUBLIC_COMMENT ?? true;
        public bool IsPrivate => !IsPublic;

        public bool IsAgent => Model?.AUTHOR_IS_AGENT ?? false;
        public List<string> BounceBackMessages => Model?.BOUNCE_BACK_MESSAGES;

        /// <summary>
        /// Virtual so a subclass can fix the reference time used by DateCreated.
        /// </summary>
        public virtual DateTime CurrentDateTime => DateTime.Now;
        public string DateCreated => RelativeDateHelper.GetRelativeDateTimeString(CurrentDateTime, Model?.DATE_CREATED_UTC);

        public void RefreshDateTimes()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DateCreated)));
        }

        public List<RelatedFileAttachment> FileAttachments => Model?.FILE_ATTACHMENTS;

        public bool HasCommentHistory => !string.IsNullOrEmpty(CommentHistory);
        public string CommentHistory => null;
    }
}
