/*
 * Three social info kinds, the first member being zero and the default.
 */
namespace NorvoNo
{
    public enum SocialInfoType
    {
        LinkedIn,
        Facebook,
        Twitter
    }
}
