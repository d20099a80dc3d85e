/*
 * Explicit values 0 to 2 keep each provider's number fixed if members are reordered.
 */
namespace NorvoNo.Reference
{
    public enum AuthProvider
    {
        GoogleApps = 0,
        Office365 = 1,
        Apple = 2
    }
}
