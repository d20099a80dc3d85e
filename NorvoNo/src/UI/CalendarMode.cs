/*
 * Calendar display span: a single week or a whole month.
 */
namespace NorvoNo.UI
{
    public enum CalendarMode
    {
        Week,
        Month
    } 
}
