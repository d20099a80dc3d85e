namespace NorvoNo.BL
{
    public static class AccountInfoExtensions
    {
        /// <summary>
        /// Returns false when account info or its feature set is missing, so leads stay off until
        /// features are known.
        /// </summary>
        public static bool IsLeadsFeatureEnabled(this AccountInfo accountInfo)
        {
            var flag = false;

            if (accountInfo != null && accountInfo.FEATURES != null)
            {
                flag = accountInfo.FEATURES.LEADS;
            }

            return flag;
        }
    }
}
