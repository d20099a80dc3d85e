/*
 * Reachability states; NotReachable is zero, so the default means no connection.
 */
namespace NorvoNo
{
    public enum NetworkStatus
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaWiFiNetwork
    }
}
