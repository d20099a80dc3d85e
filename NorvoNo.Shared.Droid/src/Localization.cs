/*
 * Helpers for DateTime kinds and for formatting dates in the device's order. SetLocal only changes
 * the Kind label. ToLocalDate and ToUtcDate convert only when the Kind calls for it.
 * ToLocalDateString maps Android's date-field order to a numeric pattern.
 */
using System;
using Android.Text.Format;
using Android.Content;

namespace NorvoNo.Shared.Droid
{
    public static class Localization
    {
        /// <summary>
        /// The ticks are kept, so for example 10:00 UTC becomes 10:00 Local without any shift.
        /// </summary>
        public static DateTime SetLocal(DateTime date) => new DateTime(date.Ticks, DateTimeKind.Local);

        public static DateTime ToLocalDate(DateTime date)
        {
            // Unspecified is treated like UTC here, because ToLocalTime treats it as UTC.
            if (date.Kind == DateTimeKind.Utc || date.Kind == DateTimeKind.Unspecified)
            {
                date = date.ToLocalTime();
            }

            return date;
        }

        public static DateTime ToUtcDate(DateTime date)
        {
            // Only Local values are converted. Unspecified values are returned unchanged, unlike
            // in ToLocalDate.
            if (date.Kind == DateTimeKind.Local)
                date = date.ToUniversalTime();

            return date;
        }

        public static string ToLocalDateString(DateTime date, Context context)
        {
            // By default we assume US order is default ("Mdy")
            var order = "Mdy";

            try
            {
                // Android returns the order as characters such as d, M and y, and these are joined
                // into the key for the switch below.
                order = new String(DateFormat.GetDateFormatOrder(context));
            }
            catch (Exception)
            {
                // Something is terribly wrong here, just assume US based order
            }

            switch (order)
            {
                // Europe
                case "dMy":
                    // In .NET custom formats, '/' is replaced by the current culture's date
                    // separator, so the output may use '.' or '-'.
                    return date.ToString("dd/MM/yyyy");

                // US
                case "Mdy":
                    return date.ToString("MM/dd/yyyy");

                // Asia
                case "yMd":
                    return date.ToString("yyyy/MM/dd");
            }

            // Any order not listed above also falls back to the US pattern.
            return date.ToString("MM/dd/yyyy");
        }
    }
}
