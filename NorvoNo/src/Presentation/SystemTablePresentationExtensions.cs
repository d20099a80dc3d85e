/*
 * Turns opportunity state reasons into a flat option list for one opportunity state.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;

namespace NorvoNo.Presentation
{
    public static class SystemTablePresentationExtensions
    {
        public static ElementListDataSource<long, string> ToElementListDataSource(
            this Dictionary<long, OpportunityStateReason> opportunityStateReasons,
            string forOpportunityState)
        {
            // Keeps the reasons whose FOR_OPPORTUNITY_STATE matches, ignoring case, and sorts them
            // by reason text.
            var values = opportunityStateReasons
                .Where(x => x.Value.FOR_OPPORTUNITY_STATE.Equals(forOpportunityState, System.StringComparison.OrdinalIgnoreCase))
                .Select(x => new KeyValuePair<long, string>(x.Key, x.Value.STATE_REASON))
                .OrderBy(x => x.Value)
                .ToList();
            // Adds a blank entry with key 0 at the top unless a reason already uses key 0, which
            // provides a no-reason choice.
            if (!values.Any(x => x.Key == 0))
            {
                values.Insert(0, new KeyValuePair<long, string>(0, string.Empty));
            }
            return new ElementListDataSource<long, string>(values);
        }
    }
}
