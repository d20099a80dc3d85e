/*
 * Reload contract: an async Reload, a NeedsReload flag, and an options-based ShouldReload check.
 */
using System.Threading.Tasks;

namespace NorvoNo
{
    public interface IReloadable
    {
        Task Reload();

        bool NeedsReload { get; set; }

        bool ShouldReload(ReloadOptions reloadOptions);
    }
}
