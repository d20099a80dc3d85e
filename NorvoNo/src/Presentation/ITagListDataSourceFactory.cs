/*
 * Declares a factory for string option lists, with a settable NeedsRefresh flag.
 */
using NorvoNo.Presentation;

namespace NorvoNo.Presentation
{
    public interface ITagListDataSourceFactory
    {
        IOptionListDataSource<string> Create();
        bool NeedsRefresh { set; get; }
    }
}
