/*
 * Protobuf list of ticket status dropdown options for bulk macro application.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [ProtoContract]
    public class BulkApplyMacro
    {
        [ProtoMember(1)]
        public List<DropdownOption> TICKET_STATUS_OPTIONS { get; set; }
    }
}
