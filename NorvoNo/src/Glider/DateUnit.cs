/*
 * Calendar granularities ordered from Day to Year, with Day as zero.
 */
namespace NorvoNo.Glider
{
    public enum DateUnit
    {
        Day,
        Week,
        Month,
        Quarter,
        Year
    }
}
