/*
 * Shows an entity's UTC creation time as formatted local time, or an empty string for a null
 * entity.
 */
using NorvoNo.BL;

namespace NorvoNo {
    public static class IVersionedEntityExtensions {
        public static string ToDateCreatedString(this IVersionedEntity dateCreated) {
            return dateCreated?.DATE_CREATED_UTC.ToLocalTime().FormatDateTime() ?? string.Empty;
        }
    }
}
