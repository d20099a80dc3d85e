/*
 * Options for a list screen: sortable fields, grouped saved views, whether tag filtering is
 * offered, and bulk action menu items.
 */
#region

using ProtoBuf;
using System.Collections.Generic;

#endregion

namespace NorvoNo.BL
{
    [ProtoContract]
    public class FilterViewOptions
    {
        [ProtoMember(1)]
        public List<SortField> SORT_FIELDS { get; set; }

        [ProtoMember(2)]
        public List<FilterViewGroup> FILTER_VIEW_GROUPS { get; set; }

        [ProtoMember(3)]
        public bool CAN_FILTER_BY_TAGS { get; set; }

        [ProtoMember(4)]
        public List<BulkActionMenuItem> BULK_OPTIONS { get; set; }
    }
}
