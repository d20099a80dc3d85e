/*
 * Contract for parameter objects that carry a settable long action identifier.
 */
namespace NorvoNo.Backgrounding
{
    public interface IBackgroundActionParameters
    {
        long ActionId { get; set; }
    }
}
