/*
 * Lets callers mark an object as running under unit tests; write-only.
 */
namespace NorvoNo.Testing
{
    public interface IPartTimeTestable
    {
        bool IsUnitTest { set; }
    }
}
