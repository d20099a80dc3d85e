/*
 * Two-state result telling whether something is included or excluded.
 */
namespace NorvoNo
{
    public enum BlacklistStatus
    {
        OkToInclude,
        ShouldExclude
    }
}
