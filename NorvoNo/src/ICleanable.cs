/*
 * Contract for objects that offer a parameterless Cleanup call.
 */
namespace NorvoNo
{
    public interface ICleanable
    {
        void Cleanup();
    }
}
