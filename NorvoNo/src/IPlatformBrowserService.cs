/*
 * Closes a platform browser asynchronously through a single CloseBrowser task.
 */
using System.Threading.Tasks;

namespace NorvoNo
{
    public interface IPlatformBrowserService
    {
        Task CloseBrowser();
    }
}
