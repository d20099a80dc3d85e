/*
 * Cell contract with a settable flag saying whether it is being viewed.
 */
namespace NorvoNo
{
    public interface IWhoIsViewingCell
    {
        bool IsBeingViewed { get; set; }
    }
}
