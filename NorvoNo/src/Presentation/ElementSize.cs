/*
 * Size presets for elements, from layout modes to list, button and edit item sizes; Default is
 * zero.
 */
namespace NorvoNo.Presentation
{
    public enum ElementSize
    {
        Default,
        WrapContent,
        MatchParent,
        Weighted,
        ListItem,
        ListItemLarge,
        ListItem2Line,
        ListItem3Line,
        CalendarEntryListItem,
        ListGroup,
        Button,
        EditItem,
    }
}
