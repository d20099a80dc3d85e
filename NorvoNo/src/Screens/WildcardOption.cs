/*
 * Whether a list offers a wildcard entry, and if so Any or None.
 */
namespace NorvoNo.Screens
{
    public enum WildcardOption
    {
        NoWildcard,
        Any,
        None
    }
}
