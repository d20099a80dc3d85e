/*
 * Loads and saves a view model's object, reporting whether it changed since change tracking was
 * reset.
 */
using NorvoNo.BL.Contracts;

namespace NorvoNo.ViewModels
{
    public interface ISaveableViewModel
    {
        RelatedObject RelatedObject { set; get; }
        RelatedObject CurrentObject { get; }
        bool LoadObject();
        void Save();
        bool IsModified { get; }
        void ResetChangeTracking();
    }
}
