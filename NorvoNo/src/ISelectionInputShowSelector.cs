/*
 * Shows a selector asynchronously, returning a Task that callers can await.
 */
using System.Threading.Tasks;

namespace NorvoNo
{
    public interface ISelectionInputShowSelector
    {
        Task ShowSelector();
    }
}
