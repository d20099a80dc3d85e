/*
 * An item carrying the FieldValue it is grouped by.
 */
using NorvoNo.BL;

namespace NorvoNo
{
    public interface IGroupedByItem
    {
        FieldValue GROUP_BY { get; set; }
    }
}
