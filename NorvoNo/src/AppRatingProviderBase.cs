/*
 * Stores the rating-prompt state in the settings repository under fixed keys, and each setter
 * saves at once. Subclasses supply the platform feedback launch and the creation of the feedback
 * object.
 */
using System;

namespace NorvoNo
{
    public abstract class AppRatingProviderBase : IAppRatingProvider
    {
        /// <summary>
        /// Changing any of these key strings leaves values stored under the old keys unread.
        /// </summary>
        const string LastTimePromptedKey = "AppRatingProvider.LastTimePrompted";
        const string FeedbackGivenKey = "AppRatingProvider.FeedbackGiven";
        const string NeedsShowRatingKey = "AppRatingProvider.NeedsShowRating";
        /// <summary>
        /// ShowFromDetails is stored under this key.
        /// </summary>
        const string NeedsShowDetailsKey = "AppRatingProvider.NeedsShowDetails";

        protected const string Unknown = "Unknown";

        public abstract void LaunchFeedback();
        public abstract BL.Feedback CreateFeedback();

        ISettingsRepository Settings => ServiceContainer.Resolve<ISettingsRepository>();

        public bool NeedsShowRating
        {
            get => Settings.GetAsBoolean(NeedsShowRatingKey);
            set => Settings.PutAndSave(NeedsShowRatingKey, value);
        }

        public string ShowFromDetails
        {
            get => Settings.Get(NeedsShowDetailsKey);
            set => Settings.PutAndSave(NeedsShowDetailsKey, value);
        }

        public bool FeedbackGiven
        {
            get => Settings.GetAsBoolean(FeedbackGivenKey);
            set => Settings.PutAndSave(FeedbackGivenKey, value);
        }

        public DateTime? LastTimePrompted
        {
            // Read back through GetDateTimeUTC, so a key never written gives null, which
            // AppRatingManager.Initialize checks.
            get => Settings.GetDateTimeUTC(LastTimePromptedKey);
            set => Settings.PutAndSave(LastTimePromptedKey, value);
        }
    }
}
