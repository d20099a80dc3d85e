/*
 * A cleanable object that also accepts other cleanables through RegisterCleanable.
 */
using NorvoNo.BL;
using NorvoNo.Glider;

namespace NorvoNo
{
    public interface ICleanableList : ICleanable
    {
        void RegisterCleanable(ICleanable item);
    }
}
