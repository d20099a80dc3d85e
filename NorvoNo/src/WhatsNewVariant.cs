/*
 * Variants of a what's new presentation; Default is zero.
 */
namespace NorvoNo
{
    public enum WhatsNewVariant
    {
        Default,
        Notifications,
        LearnMore
    }
}
