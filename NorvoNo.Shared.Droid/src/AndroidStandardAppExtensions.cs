/*
 * Maps each StandardApp value to the Android authority strings for its service provider and for
 * its file provider. Only CRM and Service are mapped.
 */
namespace NorvoNo.Shared.Droid
{
    using static NorvoNo.AlrivanServices;

    public static class AndroidStandardAppExtensions
    {
        /// <summary>
        /// Any StandardApp other than CRM or Service throws NotImplementedException, so a new app
        /// value needs a case here and in ToFileProviderIdentifier.
        /// </summary>
        public static string ToServiceProviderIdentifier(this StandardApp standardApp) 
        {
            switch (standardApp) 
            {
                case StandardApp.CRM:
                    return "com.alrivan.droid.provider";
                case StandardApp.Service:
                    return "com.alrivan.droid.service.provider";
                default:
                    throw new System.NotImplementedException();
            }
        }

        public static string ToFileProviderIdentifier(this StandardApp standardApp) 
        {
            switch (standardApp) 
            {
                case StandardApp.CRM:
                    return "com.alrivan.fileprovider";
                case StandardApp.Service:
                    return "com.alrivan.service.fileprovider";
                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
