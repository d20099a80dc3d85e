/*
 * Service contract with a single Resume operation that takes no inputs and returns nothing.
 */
namespace NorvoNo.Backgrounding
{
    public interface IBackgroundActionService
    {
        void Resume();
    }
}
