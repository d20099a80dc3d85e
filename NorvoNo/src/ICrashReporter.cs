/*
 * Crash reporting contract: initialise, set or clear the user identifier, and report warnings or
 * errors.
 */
using System;
using System.Collections.Generic;

namespace NorvoNo
{
    public interface ICrashReporter
    {
        void Initialize();

        void ClearUserIdentifyingInformation();
        void SetUserIdentifyingInformation(string userId);

        /// <summary>
        /// The warning overloads differ only in attached context: none, a message, a dictionary, or
        /// one key-value pair.
        /// </summary>
        void ReportWarning(Exception error);
        void ReportWarning(Exception error, string message);
        void ReportWarning(Exception error, Dictionary<string, string> parameters);
        void ReportWarning(Exception error, string key, string value);

        void ReportError(Exception exception);
    }
}
