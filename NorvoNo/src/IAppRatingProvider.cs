using System;
using NorvoNo.BL;

namespace NorvoNo
{
    public interface IAppRatingProvider
    {
        DateTime? LastTimePrompted { get; set; }

        bool FeedbackGiven { get; set; }

        /// <summary>
        /// Launches the feedback screen which results in either the user dismissing the dialog or sending 
        /// a rating to the store.
        /// </summary>
        void LaunchFeedback();

        /// <summary>
        /// Create the application feedback for the current device.
        /// </summary>
        Feedback CreateFeedback();

        bool NeedsShowRating { get; set; }

        string ShowFromDetails { get; set; }

    }
}
