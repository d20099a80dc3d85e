/*
 * Presents a ticket satisfaction rating for display: badge colour and value, the requester's name,
 * initial, avatar and id, the comment, and a creation date relative to CurrentDateTime. Create
 * must be given a non-null rating, since most properties read Model without a null check.
 */
using NorvoNo.BL;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NorvoNo
{
    public class TicketCsatViewModel
    {
        TicketCsat Model { get; set; }

        public static TicketCsatViewModel Create(TicketCsat ticketCsat)
        {
            return new TicketCsatViewModel { Model = ticketCsat };
        }

        public string BadgeColor => Model.BADGE_COLOR;
        public string BadgeValue => Model.BADGE_VALUE;
        public string RequesterAvatarUrl => Model.REQUESTER_CONTACT_AVATAR_URL;
        public string RequesterContactName => Model.REQUESTER_CONTACT_NAME;
        /// <summary>
        /// Null when the name is null, otherwise the first character of the upper-cased name.
        /// </summary>
        public char? RequesterContactLetter => RequesterContactName?.ToUpper()?.FirstOrDefault();
        public long RequesterContactId => Model.REQUESTER_CONTACT_ID;

        public virtual DateTime CurrentDateTime => DateTime.Now;
        public string DateCreated => Utility.RelativeDateHelper.GetRelativeDateTimeString(CurrentDateTime, Model?.DATE_CREATED_UTC);
        public string Comment => Model.COMMENT;
    }
}
