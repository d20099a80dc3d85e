/*
 * Supplies a calendar with the number of events falling on a date.
 */
using System;

namespace NorvoNo.UI
{
    public interface ICalendarEventsDataSource
    {
        int CountEventsForDate(DateTime date);
    }
}
