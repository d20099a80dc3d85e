/*
 * Holds LinkedIn, Facebook and Twitter profile strings for a record.
 */
namespace NorvoNo
{
    public interface ISocialProfileParent
    {
        string SOCIAL_LINKEDIN { get; set; }
        string SOCIAL_FACEBOOK { get; set; }
        string SOCIAL_TWITTER { get; set; }
    }
}
