/*
 * Event name strings for analytics tracking; the navigation names are composite format strings
 * that AppCenterHelper fills with an object type through string.Format.
 */
using NorvoNo.Reference;

namespace NorvoNo
{
    /// <summary>
    /// Event name strings used when tracking analytics events.
    /// </summary>
    public static class AppCenterEvents
    {
        public static string GSuiteNonLogin = "GSuite login unsuccessful";
        public static string Office365NonLogin = "Office 365 login unsuccessful";

        public static string SystemTableSyncCompleted = "System table sync finished";

        /// <summary>
        /// {0} receives the ObjectType, formatted by its enum name.
        /// </summary>
        public static string NavigateToXList = "Nav to {0} list";
        /// <summary>
        /// Needs two arguments, the object type and the detail tab type; formatting it with only
        /// one throws FormatException.
        /// </summary>
        public static string NavigateToXDetail = "Nav to {0} {1}";
        public static string NavigateToXEdit = "Nav to {0} edit";
        public static string NavigateToXNew = "Nav to {0} new";
        public static string NavigateToXConversion = "Nav to {0} conversion";
        public static string NavigateDismissXDetail = "Nav dismiss {0} detail";
        public static string NavigateDismissXEdit = "Nav dismiss {0} edit";
        public static string NavigateDismissXNew = "Nav dismiss {0} new";

        public static string SchemaUpdateNeeded = "Schema update needed";
    }
}
