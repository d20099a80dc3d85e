/*
 * Build-number comparison rules; AlwaysExpire is an alias with LessThan's value.
 */
namespace NorvoNo.Utility
{
    public enum BuildNumberCheck
    {
        AllBuilds,
        LessEqualThan,
        LessThan,
        AlwaysExpire = LessThan
    }
}
