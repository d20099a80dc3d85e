/*
 * Runs a server calendar search for the current query and turns each returned event into an entry,
 * judged against the date given when the model was constructed.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;

namespace NorvoNo.ViewModels
{
    /// <summary>
    /// List view model used for event panel search
    /// </summary>
    public class CalendarSearchListViewModel : SearchListViewModel<CalendarEntryViewModel>
    {
        public DateTime SelectedDate { get; set; }

        public CalendarSearchListViewModel(DateTime selectedDate)
            : base(FullObjectType.Empty)
        {
            SelectedDate = selectedDate;
        }

        protected override IList<CalendarEntryViewModel> GetItems(APICollectionParameters collectionParameters, APIResponseHeaders responseHeaders)
        {
            // Sets the query and the default page size and turns off total counting before the
            // call; only the EVENTS list of the result is read.
            collectionParameters.SearchQuery = SearchQuery;
            collectionParameters.Top = DefaultPageSize;
            collectionParameters.CountTotal = false;

            var result = API.GetCalendarSearch(AlrivanServices.UserSettings.ApiKey, collectionParameters);

            return result.EVENTS.ConvertAll(eventHeader => new CalendarEntryViewModel(eventHeader, SelectedDate.Date));
        }
    }
}
