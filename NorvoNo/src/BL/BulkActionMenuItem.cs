/*
 * Protobuf menu entry pairing a label with a bulk action. The action is sent as text and exposed
 * as a BulkAction value.
 */
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class BulkActionMenuItem
    {
        [ProtoMember(1)]
        public string ACTION_TYPE { get; set; }

        public BulkAction ActionType
        {
            get
            {
                BulkAction result;
                // The parse is case-sensitive. Null or unknown text falls back to NotAvailable,
                // while numeric text such as "3" parses even when no member has that value.
                bool hasParsed = Enum.TryParse<BulkAction>(ACTION_TYPE, out result);
                if( ! hasParsed )
                {
                    return BulkAction.NotAvailable;
                }
                return result;
            }
        }

        [ProtoMember(2)]
        public string ACTION_LABEL { get; set; }
    }
}
