namespace NorvoNo
{
    /// <summary>
    /// Represents a ticket that can be created
    /// </summary>
    public class Ticket
    {
        /// <summary>
        /// These properties are get-only with no setter or initializer here, so they hold null on
        /// every instance built in this code.
        /// </summary>
        public object TICKET_NAME { get; }
        public object TICKET_TYPE { get; }
        public object TICKET_NUMBER { get; }
        /// <summary>
        /// Gets/sets the ticket status.  This is settable to avoid issues with
        /// the serializer.  This is a contrived field and only exists here for the purpose of creating the
        /// ticket (this field superceded by <see cref="TicketCommentBodyHtml"/>).
        /// </summary>
        public object TICKET_STATUS { get; set; }
        /// <summary>
        /// Get-only like the name, type and number properties; only TICKET_STATUS and
        /// TicketCommentBodyHtml can be assigned.
        /// </summary>
        public object DATE_CREATED_UTC { get; }
        /// <summary>
        /// The comment in the ticket which for our purposes is just a type of description.  This is the
        /// actual content field for the <see cref="Ticket"/> type where <see cref="TICKET_STATUS"/> is
        /// a contrived phantom field which was used to make the API machinery work.  Appears that a ticket
        /// is just a special type of comment in the engine itself.   Since this is the field that actually
        /// captures the body/description this field is the one to set.
        /// </summary>
        public object TicketCommentBodyHtml { get; set; }
    }
}
