/*
 * Reports whether the leads feature is on for an account; a null account or a null FEATURES object
 * counts as off.
 */
namespace NorvoNo.BL
{
    public static class AccountInfoExtensions
    {
        public static bool IsLeadsFeatureEnabled(this AccountInfo accountInfo)
        {
            var leadsEnabled = false;

            if (accountInfo != null && accountInfo.FEATURES != null)
            {
                leadsEnabled = accountInfo.FEATURES.LEADS;
            }

            return leadsEnabled;
        }
    }
}
