using System.Collections.Generic;
using System.Linq;

namespace NorvoNo
{
    /// <summary>
    /// Shows the what's new pages once per app version: the version last shown is kept in the
    /// settings and compared with the running one.
    /// </summary>
    public static class WhatsNewManager
    {
        const string LastShownVersionSetting = "WhatsNew.LastShownVersion";

        static List<WhatsNewSummary> summaries = new List<WhatsNewSummary>();

        static string CurrentVersion => AlrivanServices.PlatformResolver.VersionInfo.ToApiClientVersionCode();

        public static string LastShownVersion
        {
            get => AlrivanServices.Settings.Get(LastShownVersionSetting);
            set => AlrivanServices.Settings.PutAndSave(LastShownVersionSetting, value);
        }

        /// <summary>
        /// Builds the pages of this version; the resources must be registered first.
        /// </summary>
        public static void Initialize()
        {
            summaries = new List<WhatsNewSummary>
            {
                new WhatsNewSummary
                {
                    Variant = WhatsNewVariant.Notifications,
                    Title = ResourceName.WhatsNew_GetNotified.ToLocalized(),
                    Summary = ResourceName.WhatsNew_GetNotified_Description.ToLocalized(),
                },
            };
        }

        /// <summary>
        /// True when there are pages and they have not been shown for the running version.
        /// </summary>
        public static bool CheckWhatsNew()
        {
            return summaries.Any() && LastShownVersion != CurrentVersion;
        }

        public static IEnumerable<WhatsNewSummary> GetWhatsNewSummaries()
        {
            return summaries;
        }

        public static void UpdateLastShownVersion()
        {
            LastShownVersion = CurrentVersion;
        }
    }
}
