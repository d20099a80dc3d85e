/*
 * Helpers for lead statuses: a localized open/closed summary string and open or converted checks.
 */
using NorvoNo.BL;

namespace NorvoNo {
    public static class LeadStatusExtensions {
        public static string ToFullLeadStatus(this LeadStatus leadStatus) {
            var key = leadStatus.IsOpen() ? ResourceName.Open : ResourceName.Closed;
            // Fills the localized summary template with the localized Open or Closed word and the
            // raw status name.
            return string.Format(ResourceName.LeadSummaryStatus.ToLocalized(), key.ToLocalized(), leadStatus.LEAD_STATUS);
        }

        public static bool IsOpen(this LeadStatus leadStatus) {
            return leadStatus?.STATUS_TYPE == (short)LeadStatusType.Open;
        }

        public static bool IsConverted(this LeadStatus leadStatus) {
            return leadStatus?.LEAD_STATUS.ToLower() == "converted";
        }
    }
}
