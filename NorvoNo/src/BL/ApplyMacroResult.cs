/*
 * Protobuf result of applying a macro to a ticket, with an updated flag, the ticket detail, reply
 * HTML, an optional public-reply flag and attachments.
 */
using NorvoNo.Glider;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class ApplyMacroResult
    {
        [ProtoMember(1)]
        public bool TICKET_UPDATED { get; set; }

        [ProtoMember(2)]
        public TicketDetail TICKET_DETAIL { get; set; }

        [ProtoMember(3)]
        public string REPLY_MESSAGE_HTML { get; set; }

        /// <summary>
        /// Nullable, so a result can leave the reply's visibility unstated.
        /// </summary>
        [ProtoMember(4)]
        public bool? IS_PUBLIC_REPLY { get; set; }

        [ProtoMember(5)]
        public List<FileAttachment> FILE_ATTACHMENTS { get; set; }
    }
}
