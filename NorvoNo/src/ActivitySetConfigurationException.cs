/*
 * Exception whose message fills the localized configuration-error format with the localized text
 * of the reason resource passed in.
 */
using System;
using NorvoNo.Reference;

namespace NorvoNo
{
    public class ActivitySetConfigurationException : Exception
    {
        public ActivitySetConfigurationException(ResourceName reason)
            : base(GetMessage(reason))
        {
        }

        private static string GetMessage(ResourceName reason) => string.Format(ResourceName.ActivitySetConfigurationError.ToLocalized(), reason.ToLocalized());
    }
}
