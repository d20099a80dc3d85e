/*
 * Interprets Xamarin.Essentials NetworkAccess values, treating every value other than None as
 * connected, including Local and Unknown.
 */
using Xamarin.Essentials;

namespace NorvoNo
{
    public static class NetworkAccessExtensions
    {
        public static bool HasNetworkAccess(this NetworkAccess networkAccess) => networkAccess != NetworkAccess.None;
        /// <summary>
        /// Shows a short localized no-network toast before returning false.
        /// </summary>
        public static bool CheckHasNetworkAccess(this NetworkAccess networkAccess)
        {
            if (networkAccess == NetworkAccess.None)
            {
                AlrivanServices.ToastProvider.ShowToast(ResourceName.No_Network_Access.ToLocalized(), CustomToastDuration.Short);
                return false;
            }
            return true;
        }

    }
}
