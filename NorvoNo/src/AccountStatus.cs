/*
 * Holds account status string constants; here only the trial-expired value.
 */
namespace NorvoNo
{
    public static class AccountStatus
    {
        public const string TRIAL_EXPIRED = "trial_expired";
    }
}
