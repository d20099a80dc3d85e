/*
 * Call URL prefix choices; Tel is zero, the default.
 */
namespace NorvoNo
{
    public enum NSUrlCallPrefix
    {
        Tel,
        Skype,
        Facetime
    }
}
